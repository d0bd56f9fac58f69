// Stand-in for DevExpress.XtraTreeList.TreeListHitInfo: what of a tree list is at a point: node, column and part.
using System.Drawing;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
	public class TreeListHitInfo
	{
		public TreeListHitInfo(Point point, HitInfoType hitInfoType, TreeListNode node, TreeListColumn column, Rectangle bounds)
		{
			Bounds = bounds;
			MousePoint = point;
			HitInfoType = hitInfoType;
			Node = node;
			Column = column;
		}

		public Point MousePoint { get; private set; }
		public HitInfoType HitInfoType { get; private set; }
		public TreeListNode Node { get; private set; }
		public TreeListColumn Column { get; private set; }

		/// <summary>The bounds of the cell, header or row that was hit, in client coordinates.</summary>
		public Rectangle Bounds { get; private set; }
	}
}
