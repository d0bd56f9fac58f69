// Stand-in for the platform's curves a curve display can show.
namespace ZalleRo.AppPlatform.Gui
{
	public enum DisplayCurveType
	{
		AC2,
		BC,
		UCL,
		UnaidedIndex50Percentile,
		UnaidedIndex90Percentile,
		AidedIndex50Percentile,
		AidedIndex90Percentile,
		FeedbackThresholdCurve,
		DetectedToneCurve,
		DataLoggingSoundScape,
	}
}
