// Stand-in for the platform's fitting of one side: programs and features of the selected instrument.
namespace ZalleRo.AppPlatform.Facade
{
	public interface IFittingNode
	{
	}
}
