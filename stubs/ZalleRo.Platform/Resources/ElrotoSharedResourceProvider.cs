// Stand-in for the platform's shared string resources. There is no string table: a lookup answers its key.
namespace ZalleRo.Resources
{
	public class ElrotoSharedResourceProvider
	{
		private static readonly ElrotoSharedResourceProvider _instance = new ElrotoSharedResourceProvider();

		protected ElrotoSharedResourceProvider()
		{
		}

		public static ElrotoSharedResourceProvider Instance
		{
			get { return _instance; }
		}

		public string GetString(string key)
		{
			return key;
		}
	}
}
