// Stand-in for the platform's launcher kinds (standalone or under an office system).
namespace ZalleRo.AppFramework
{
	public enum ChinookLauncherType
	{
		Standalone,
		Noah2,
		Noah3,
		NoahAudiometry,
		NoahRealEarMeasurement,
		Finesse,
		Hipfit
	}
}
