// Stand-in for DevExpress.XtraTreeList.HitInfoType: what part of a tree list is at a point.
namespace DevExpress.XtraTreeList
{
	public enum HitInfoType
	{
		None,
		Empty,
		Column,
		ColumnEdge,
		Button,
		StateImage,
		Cell,
		Row,
		RowIndicator,
		VScrollBar,
		HScrollBar
	}
}
