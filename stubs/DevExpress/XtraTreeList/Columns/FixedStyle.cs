// Stand-in for DevExpress.XtraTreeList.Columns.FixedStyle: whether a column is fixed at an edge.
namespace DevExpress.XtraTreeList.Columns
{
	public enum FixedStyle
	{
		None,
		Left,
		Right
	}
}
