// Stand-in for the platform's battery levels of a fitting device.
namespace ZalleRo.AppFramework
{
	public enum BatteryLevel
	{
		NotSet,
		Empty,
		VeryLow,
		Medium,
		Full,
		FDRechargeable50,
		TextExtLow,
		TextLow,
		TextHigh,
		TextFull,
		Level01,
		Level02,
		Level03,
		Level04,
		Level05,
		Level06,
		Level07,
		Level08,
		Level09,
		Level10,
		Level11,
		Level12,
	}
}
