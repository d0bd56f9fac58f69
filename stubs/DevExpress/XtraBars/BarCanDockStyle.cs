// Stand-in for DevExpress.XtraBars.BarCanDockStyle: where a bar may be docked.
namespace DevExpress.XtraBars
{
	public enum BarCanDockStyle
	{
		None,
		Left,
		Top,
		Right,
		Bottom,
		Floating,
		Standalone,
		All
	}
}
