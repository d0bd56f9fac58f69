// Stand-in for the platform's kinds of animation files.
namespace ZalleRo.AppPlatform.Gui
{
	public enum AVIFileType
	{
		AVI,
		WmvFile,
	}
}
