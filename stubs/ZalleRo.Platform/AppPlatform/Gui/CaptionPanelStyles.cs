// Stand-in for the platform's styles of a caption panel.
namespace ZalleRo.AppPlatform.Gui
{
	public enum CaptionPanelStyles
	{
		Body,
		ReversedBackground,
	}
}
