// Stand-in for the platform's right output of an external audio device.
namespace ZalleRo.AppPlatform.MultiMediaUtils
{
	public enum OutputRightType
	{
		Right,
		Left,
		Both
	}
}
