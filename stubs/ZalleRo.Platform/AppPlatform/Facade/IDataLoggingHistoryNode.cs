// Stand-in for the platform's data logging history node.
namespace ZalleRo.AppPlatform.Facade
{
	public interface IDataLoggingHistoryNode
	{
	}
}
