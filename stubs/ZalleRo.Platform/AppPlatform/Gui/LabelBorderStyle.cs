// Stand-in for the platform's border styles of a label.
namespace ZalleRo.AppPlatform.Gui
{
	public enum LabelBorderStyle
	{
		None,
		Single,
		InlineLowered,
		LowArea,
	}
}
