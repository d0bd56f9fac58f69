// Stand-in for the platform's origins of a feedback threshold.
namespace ZalleRo.AppPlatform.HIManager
{
	public enum FBThresholdType
	{
		Default,
		Estimated,
		Measured,
	}
}
