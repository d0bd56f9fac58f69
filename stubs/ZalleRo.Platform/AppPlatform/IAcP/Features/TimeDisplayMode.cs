// Stand-in for the platform's time formats of a remote control display.
namespace ZalleRo.AppPlatform.IAcP.Features
{
	public enum TimeDisplayMode
	{
		H12,
		H24,
	}
}
