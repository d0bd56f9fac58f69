// Stand-in for the platform's detection situations.
namespace ZalleRo.AppPlatform.Facade
{
	public enum DetectSituation
	{
		DetectNotSet,
		Success,
		DS_HIFittingOnly,
		EmulationNotEqual,
		IdenticalSerialNumber,
		StereoWithDifferentProductFamily,
		StereoWithDifferentSerNumbers,
		TooManyHIInRange,
	}
}
