// Stand-in for the platform's left output of an external audio device.
namespace ZalleRo.AppPlatform.MultiMediaUtils
{
	public enum OutputLeftType
	{
		Left,
		Right,
		Both
	}
}
