// Stand-in for the platform's reason for proposing another fitting mode.
namespace ZalleRo.AppPlatform
{
	public enum ModeSwitchReason
	{
		NoSwitch,
		AgeChanged,
		FittingChanged
	}
}
