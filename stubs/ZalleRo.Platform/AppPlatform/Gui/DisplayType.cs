// Stand-in for the curve display's kinds of chart.
namespace ZalleRo.AppPlatform.Gui
{
	public enum DisplayType
	{
		TargetGain,
		Responses,
		OutputDB,
		OutputDBSPL,
		OutputPressure,
		OutputStimulus,
		EarSimulator,
		SoundfieldCurve,
		Feedback,
		MPOWERCompressionCurve,
		BTECompressionCurve
	}
}
