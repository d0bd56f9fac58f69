// Stand-in for the platform's recalculation node.
namespace ZalleRo.AppPlatform.Facade
{
	public interface IRecalcNode
	{
	}
}
