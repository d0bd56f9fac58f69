// Stand-in for the platform's render styles of buttons.
namespace ZalleRo.AppPlatform.Gui
{
	public enum RenderStyle
	{
		Round,
		PlainDark,
	}
}
