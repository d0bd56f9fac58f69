// Stand-in for the platform's hearing instrument id format: "<product id>/<firmware version>".
namespace ZalleRo.AppFramework.Utils
{
	public static class IdInterpreter
	{
		public const char Separator = '/';

		public static string ConstructId(string productId, string version)
		{
			return string.IsNullOrEmpty(version) ? productId : productId + Separator + version;
		}

		public static string GetBaseId(string id)
		{
			if (string.IsNullOrEmpty(id))
				return string.Empty;
			int i = id.IndexOf(Separator);
			return i < 0 ? id : id.Substring(0, i);
		}

		public static string GetVersion(string id)
		{
			if (string.IsNullOrEmpty(id))
				return string.Empty;
			int i = id.IndexOf(Separator);
			return i < 0 ? string.Empty : id.Substring(i + 1);
		}
	}
}
