// Stand-in for the platform's in-situ audiometry node.
namespace ZalleRo.AppPlatform.Facade
{
	public interface IInSituNode
	{
	}
}
