// Stand-in for the platform's extended program manager.
namespace ZalleRo.AppPlatform.Facade
{
	public interface IProgramManagerNodeA
	{
	}
}
