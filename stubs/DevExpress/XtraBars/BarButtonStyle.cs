// Stand-in for DevExpress.XtraBars.BarButtonStyle: how a bar button behaves when clicked.
namespace DevExpress.XtraBars
{
	public enum BarButtonStyle
	{
		Default,
		Check,
		DropDown,
		CheckDropDown
	}
}
