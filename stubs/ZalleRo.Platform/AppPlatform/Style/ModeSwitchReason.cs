// Stand-in for the platform's reason for proposing another fitting mode (style).
namespace ZalleRo.AppPlatform.Style
{
	public enum ModeSwitchReason
	{
		NoSwitch,
		AgeChanged,
		FittingChanged
	}
}
