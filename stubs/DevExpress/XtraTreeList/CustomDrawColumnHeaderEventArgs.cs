// Stand-in for DevExpress.XtraTreeList.CustomDrawColumnHeaderEventArgs: a column header to paint; Handled skips the default painting.
using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;
using System;
using System.Drawing;

namespace DevExpress.XtraTreeList
{
	public class CustomDrawColumnHeaderEventArgs : EventArgs
	{
		public CustomDrawColumnHeaderEventArgs(Graphics graphics, GraphicsCache cache, Rectangle bounds, TreeListColumn column, string caption, AppearanceObject appearance)
		{
			Graphics = graphics;
			Cache = cache;
			Bounds = bounds;
			Column = column;
			Caption = caption;
			Appearance = appearance;
		}

		public Graphics Graphics { get; private set; }

		public GraphicsCache Cache { get; private set; }

		public Rectangle Bounds { get; private set; }

		public TreeListColumn Column { get; private set; }

		public string Caption { get; private set; }

		public AppearanceObject Appearance { get; private set; }

		public bool Handled { get; set; }
	}
}
