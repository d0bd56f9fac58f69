// Stand-in for the component that hands out the product catalog.
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.Utils.ComponentManagement;

namespace ZalleRo.AppPlatform.Facade
{
	public class CatalogComponent : IComponent
	{
		private Catalog _catalog;

		public string[] GetInterfaceNames()
		{
			return new[] { "ICatalog" };
		}

		public object GetInterface(string interfaceName)
		{
			if (interfaceName != "ICatalog" && interfaceName != typeof(ZalleRo.AppFramework.BusinessTypes.ICatalog).FullName)
				throw new ChinookBaseException("Invalid interface \"{0}\".", interfaceName);
			return _catalog;
		}

		public void Init()
		{
			_catalog = new Catalog();
		}

		public void Clear()
		{
			_catalog = null;
		}
	}
}
