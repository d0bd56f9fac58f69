// Stand-in for the platform's tree list cell colour query: the cell and the colour to paint it with.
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
