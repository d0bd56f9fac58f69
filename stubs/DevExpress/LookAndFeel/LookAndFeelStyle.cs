// Stand-in for DevExpress.LookAndFeel.LookAndFeelStyle: the paint style of a control.
namespace DevExpress.LookAndFeel
{
	public enum LookAndFeelStyle
	{
		Flat,
		UltraFlat,
		Style3D,
		Office2003,
		Skin
	}
}
