// Stand-in for the platform's data logging history of the current client: one session per visit.
using ZalleRo.AppPlatform.DataLoggingManager;

namespace ZalleRo.AppPlatform.Facade
{
	public interface IDataLoggingHistoryNode
	{
		IDataLoggingSession[] Sessions { get; }
	}
}
