// Stand-in for the platform's ways a panel draws its image.
namespace ZalleRo.AppPlatform.Gui
{
	public enum ImageDrawMode
	{
		Centered,
		Scale,
		Stretched,
		Cover,
		DrawBottomRight,
	}
}
