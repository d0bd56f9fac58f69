// Stand-in for DevExpress.XtraTreeList.TreeListHitTest: the result of a hit test on the painted tree: node, column, part, bounds.
using System.Drawing;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
	public class TreeListHitTest
	{
		public TreeListHitTest(TreeListNode node, TreeListColumn column, HitInfoType hitInfoType, Rectangle bounds)
		{
			Node = node;
			Column = column;
			HitInfoType = hitInfoType;
			Bounds = bounds;
		}

		public TreeListNode Node { get; private set; }
		public TreeListColumn Column { get; private set; }
		public HitInfoType HitInfoType { get; private set; }
		public Rectangle Bounds { get; private set; }
	}
}
