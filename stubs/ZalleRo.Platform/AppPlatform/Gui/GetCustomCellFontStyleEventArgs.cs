// Stand-in for the platform's tree list cell font query: the cell and the font style to paint it with.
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
