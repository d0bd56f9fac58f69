// Stand-in for the platform's data logging alert: the use of the manual programs changed much over the last three sessions.
namespace ZalleRo.AppPlatform.DataLoggingManager
{
	public interface IDeltaUsageManualProgramOver3Sessions : IDataLoggingAlert
	{
	}
}
