// Stand-in for the instrument side of the platform's facade root.
namespace ZalleRo.AppPlatform.Facade
{
	public partial interface IFacadeRoot
	{
		IHiNode GetHiNode();
		IHiDriverNode GetHiDriverNode();
		IAccessoryManagerNode GetAccessoryManagerNode();
	}
}
