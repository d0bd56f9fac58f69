// Stand-in for the platform's product database access layer.
using ZalleRo.AppFramework.Data.Main;

namespace ZalleRo.AppFramework.DAL
{
	public static class TheCatalogDAL
	{
		private static readonly DataFacade _hiProvider = new DataFacade();

		public static DataFacade HIProvider
		{
			get { return _hiProvider; }
		}
	}
}
