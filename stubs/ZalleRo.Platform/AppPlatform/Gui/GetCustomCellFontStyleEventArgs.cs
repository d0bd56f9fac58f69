// Stand-in for the platform tree list's cell font style event data: the cell and the font style it is drawn in.
using System;
using System.Drawing;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace ZalleRo.AppPlatform.Gui
{
	public class GetCustomCellFontStyleEventArgs : EventArgs
	{
		public GetCustomCellFontStyleEventArgs(TreeListNode node, TreeListColumn column, FontStyle fontStyle)
		{
			Node = node;
			Column = column;
			FontStyle = fontStyle;
		}

		public TreeListNode Node { get; private set; }
		public TreeListColumn Column { get; private set; }
		public FontStyle FontStyle { get; set; }
	}
}
