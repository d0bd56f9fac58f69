// Stand-in for the platform's backlight durations (seconds) of a remote control.
namespace ZalleRo.AppPlatform.IAcP.Features
{
	public enum BacklightIntervalSetting
	{
		Seconds5 = 5,
		Seconds10 = 10,
		Seconds20 = 20,
		Seconds30 = 30,
	}
}
