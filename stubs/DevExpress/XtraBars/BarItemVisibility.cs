// Stand-in for DevExpress.XtraBars.BarItemVisibility: where a bar item shows.
namespace DevExpress.XtraBars
{
	public enum BarItemVisibility
	{
		Always,
		Never,
		OnlyInCustomizing,
		OnlyInRuntime
	}
}
