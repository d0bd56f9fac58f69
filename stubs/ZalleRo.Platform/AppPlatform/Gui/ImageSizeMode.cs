// Stand-in for the platform's ways a button sizes its image.
namespace ZalleRo.AppPlatform.Gui
{
	public enum ImageSizeMode
	{
		Normal,
		Zoom,
	}
}
