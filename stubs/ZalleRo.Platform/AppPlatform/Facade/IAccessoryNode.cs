// Stand-in for the platform's node of one accessory.
namespace ZalleRo.AppPlatform.Facade
{
	public interface IAccessoryNode
	{
	}
}
