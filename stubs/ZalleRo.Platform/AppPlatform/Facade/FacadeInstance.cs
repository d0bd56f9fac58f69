// Stand-in for the platform's facade component: it hands out the facade root by interface name.
using ZalleRo.AppFramework.Utils.ComponentManagement;

namespace ZalleRo.AppPlatform.Facade
{
	public class FacadeInstance : IComponent
	{
		private readonly FacadeRoot _root = new FacadeRoot();

		public string Name
		{
			get { return "Facade"; }
		}

		public object GetInterface(string interfaceName)
		{
			switch (interfaceName)
			{
				case "ZalleRo.AppPlatform.Facade.IFacadeRoot":
				case "IFacadeRoot":
					return _root;
				default:
					return null;
			}
		}
	}
}
