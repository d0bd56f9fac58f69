// Stand-in for DevExpress.XtraTreeList.ViewInfo.CellInfo: a painted cell of a tree list, its row and column.
using System.Drawing;
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList.ViewInfo
{
	public class CellInfo
	{
		public CellInfo(RowInfo rowInfo, TreeListColumn column, Rectangle bounds)
		{
			RowInfo = rowInfo;
			Column = column;
			Bounds = bounds;
		}

		public RowInfo RowInfo { get; private set; }
		public TreeListColumn Column { get; private set; }
		public Rectangle Bounds { get; private set; }
	}
}
