// Stand-in for the platform's position of a label's separation line.
namespace ZalleRo.AppPlatform.Gui
{
	public enum SeparationLinePosition
	{
		None,
		Top,
		TopLine,
		Bottom,
		BottomLine,
		TopAndBottomLine,
		ControlButtonSeparation,
	}
}
