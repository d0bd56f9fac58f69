// Stand-in for the platform's severities of a recommendation to measure feedback.
namespace ZalleRo.AppPlatform.Facade
{
	public enum SeverityFBMeasureRecommendation
	{
		None,
		Recommended,
		TestRequired,
	}
}
