// Stand-in for the platform's resource string lookup. There is no string table: a lookup answers its key.
namespace ZalleRo.AppPlatform
{
	public static class ResTools
	{
		public static string GetString(string key)
		{
			return key;
		}
	}
}
