// Stand-in for the platform's ways a row or column takes its size.
namespace ZalleRo.AppPlatform.Gui
{
	public enum SizeType
	{
		Remainder = 0,
		Percentage = 1,
		Pixel = 2,
	}
}
