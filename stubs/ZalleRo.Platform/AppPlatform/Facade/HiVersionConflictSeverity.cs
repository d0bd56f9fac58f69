// Stand-in for the platform's severities of a conflict between a fitting and an instrument version.
namespace ZalleRo.AppPlatform.Facade
{
	public enum HiVersionConflictSeverity
	{
		None,
		Conflict,
		SideUpgradeRequired,
		Error,
	}
}
