// Stand-in for the platform's kinds of curve display.
namespace ZalleRo.AppPlatform.Gui
{
	public enum DisplayType
	{
		Responses,
		OutputDB,
		OutputDBSPL,
		OutputPressure,
		OutputStimulus,
		TargetGain,
		EarSimulator,
		SoundfieldCurve,
		Feedback,
		BTECompressionCurve,
		MPOWERCompressionCurve,
	}
}
