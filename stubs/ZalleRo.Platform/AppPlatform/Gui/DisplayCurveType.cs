// Stand-in for the curve display's optional curves.
namespace ZalleRo.AppPlatform.Gui
{
	public enum DisplayCurveType
	{
		AC,
		BC,
		UCL,
		AidedIndex,
		UnaidedIndex,
		DataLoggingSoundScape,
		FeedbackThresholdCurve,
		DetectedToneCurve
	}
}
