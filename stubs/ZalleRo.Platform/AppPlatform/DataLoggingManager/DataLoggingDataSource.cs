// Stand-in for the platform's sources of the data logging shown.
namespace ZalleRo.AppPlatform.DataLoggingManager
{
	public enum DataLoggingDataSource
	{
		Unknown,
		Buffer,
		DataLoggingHistory,
		Emulation,
		FittingSoftwareDb,
		Snapshot,
	}
}
