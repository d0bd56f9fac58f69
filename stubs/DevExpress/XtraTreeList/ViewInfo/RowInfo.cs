// Stand-in for DevExpress.XtraTreeList.ViewInfo.RowInfo: a painted row of a tree list and its node.
using System.Drawing;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.ViewInfo
{
	public class RowInfo
	{
		public RowInfo(TreeListNode node, Rectangle bounds)
		{
			Node = node;
			Bounds = bounds;
		}

		public TreeListNode Node { get; private set; }
		public Rectangle Bounds { get; private set; }
	}
}
