// Stand-in for the platform's text lookup of the business layer: it asks the provider the GUI set.
namespace ZalleRo.FittingApp.Infrastructure
{
	public static class BusinessResourceLookUp
	{
		private static IBusinessResourceProvider _provider;

		public static void SetProvider(IBusinessResourceProvider provider)
		{
			_provider = provider;
		}

		/// <summary>The provider's text, or the key when no provider is set.</summary>
		public static string GetString(string key)
		{
			return _provider != null ? _provider.GetString(key) : key;
		}
	}
}
