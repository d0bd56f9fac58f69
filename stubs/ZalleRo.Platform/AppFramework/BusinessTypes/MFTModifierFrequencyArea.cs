// Stand-in for the platform's frequency areas of a fine tuning modifier.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public enum MFTModifierFrequencyArea
	{
		Broadband,
		LowMidHigh,
		Low,
		Mid,
		High,
		VeryHigh,
	}
}
