// Stand-in for the platform's origin of a measured or computed data set.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public enum DataSource
	{
		Unknown,
		NotMeasured,
		Audiometer,
		Average,
		Buffer,
		DataLoggingHistory,
		Derived,
		Emulation,
		FittingSoftwareDb,
		GuiControl,
		InstrumentManual,
		Snapshot
	}
}
