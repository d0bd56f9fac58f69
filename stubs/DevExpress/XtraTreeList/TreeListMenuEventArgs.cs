// Stand-in for DevExpress.XtraTreeList.TreeListMenuEventArgs: the context menu a tree list is about to show; Allow false shows none.
using DevExpress.Utils.Menu;
using DevExpress.XtraTreeList.Columns;
using System;
using System.Drawing;

namespace DevExpress.XtraTreeList
{
	public class TreeListMenuEventArgs : EventArgs
	{
		public TreeListMenuEventArgs(DXPopupMenu menu, TreeListColumn column, Point point, bool allow)
		{
			Menu = menu;
			Column = column;
			Point = point;
			Allow = allow;
		}

		public DXPopupMenu Menu { get; private set; }

		public TreeListColumn Column { get; private set; }

		public Point Point { get; private set; }

		public bool Allow { get; set; }
	}
}
