// Stand-in for the instrument side of the platform's facade root.
namespace ZalleRo.AppPlatform.Facade
{
	public partial class FacadeRoot
	{
		private readonly HiNode _hiNode = new HiNode();
		private readonly HiDriverNode _hiDriverNode = new HiDriverNode();
		private readonly AccessoryManagerNode _accessoryManagerNode = new AccessoryManagerNode();

		public IHiNode GetHiNode()
		{
			return _hiNode;
		}

		public IHiDriverNode GetHiDriverNode()
		{
			return _hiDriverNode;
		}

		public IAccessoryManagerNode GetAccessoryManagerNode()
		{
			return _accessoryManagerNode;
		}
	}
}
