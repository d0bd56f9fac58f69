// Stand-in for DevExpress.XtraTreeList.LineStyle: how the tree lines between nodes are drawn.
namespace DevExpress.XtraTreeList
{
	public enum LineStyle
	{
		None,
		Percent50,
		Dark,
		Light,
		Wide,
		Large,
		Solid,
		Dot
	}
}
