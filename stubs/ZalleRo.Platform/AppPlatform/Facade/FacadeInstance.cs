// Stand-in for the platform's facade component: it hands out the facade root by interface name.
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.Utils.ComponentManagement;

namespace ZalleRo.AppPlatform.Facade
{
	public class FacadeInstance : IComponent
	{
		private const string RootInterfaceName = "ZalleRo.AppPlatform.Facade.IFacadeRoot";

		private FacadeRoot _root;

		public string[] GetInterfaceNames()
		{
			return new[] { RootInterfaceName };
		}

		public object GetInterface(string interfaceName)
		{
			if (interfaceName == RootInterfaceName || interfaceName == typeof(IFacadeRoot).Name)
			{
				if (_root == null)
					Init();
				return _root;
			}
			throw new ChinookBaseException("Invalid interface \"{0}\".", interfaceName);
		}

		public void Init()
		{
			_root = new FacadeRoot();
		}

		public void Clear()
		{
			_root = null;
		}
	}
}
