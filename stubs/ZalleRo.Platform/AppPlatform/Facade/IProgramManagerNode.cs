// Stand-in for the platform's program manager: which program sits on which slot.
namespace ZalleRo.AppPlatform.Facade
{
	public interface IProgramManagerNode
	{
	}
}
