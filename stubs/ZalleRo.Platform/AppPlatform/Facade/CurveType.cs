// Stand-in for the platform's kinds of curves of a program.
namespace ZalleRo.AppPlatform.Facade
{
	public enum CurveType
	{
		AirConduction,
		AC,
		BC,
		HTL,
		UCL,
		Ucl,
		SrtUnaided,
		FInHL,
		FInHL95,
		AidedIndex,
		UnaidedIndex,
		DetectedToneCurve,
		FeedbackThresholdCurve,
		DataLoggingSoundScape,
	}
}
