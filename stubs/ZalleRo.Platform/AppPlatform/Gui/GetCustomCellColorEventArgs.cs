// Stand-in for the platform tree list's cell colour event data: the cell and the colour it is drawn in.
using System;
using System.Drawing;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace ZalleRo.AppPlatform.Gui
{
	public class GetCustomCellColorEventArgs : EventArgs
	{
		public GetCustomCellColorEventArgs(TreeListNode node, TreeListColumn column, Color color)
		{
			Node = node;
			Column = column;
			Color = color;
		}

		public TreeListNode Node { get; private set; }
		public TreeListColumn Column { get; private set; }
		public Color Color { get; set; }
	}
}
