// Stand-in for the platform's accessory manager node.
namespace ZalleRo.AppPlatform.Facade
{
	public interface IAccessoryManagerNode
	{
	}
}
