// Stand-in for DevExpress.XtraTreeList.ScrollVisibility: when a tree list shows a scroll bar.
namespace DevExpress.XtraTreeList
{
	public enum ScrollVisibility
	{
		Never,
		Always,
		Auto
	}
}
