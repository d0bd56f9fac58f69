// Stand-in for the platform's data logging alert: a manual program is hardly used.
namespace ZalleRo.AppPlatform.DataLoggingManager
{
	public interface ILowUsageManualProgram : IDataLoggingAlert
	{
	}
}
