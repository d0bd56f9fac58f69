// Stand-in for the platform's kinds of fitting values exported for inspection.
namespace ZalleRo.AppPlatform.Facade
{
	public enum ExportType
	{
		PROGRAM_SPECIFIC,
		SYSTEM_PROGRAM,
	}
}
