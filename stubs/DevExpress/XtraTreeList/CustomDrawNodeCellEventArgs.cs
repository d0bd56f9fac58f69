// Stand-in for DevExpress.XtraTreeList.CustomDrawNodeCellEventArgs: a cell to paint; Handled skips the default painting.
using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Drawing;

namespace DevExpress.XtraTreeList
{
	public class CustomDrawNodeCellEventArgs : NodeEventArgs
	{
		public CustomDrawNodeCellEventArgs(TreeListNode node, Graphics graphics, GraphicsCache cache, Rectangle bounds, TreeListColumn column, AppearanceObject appearance, object cellValue, string cellText) : base(node)
		{
			Graphics = graphics;
			Cache = cache;
			Bounds = bounds;
			Column = column;
			Appearance = appearance;
			CellValue = cellValue;
			CellText = cellText;
		}

		public Graphics Graphics { get; private set; }

		public GraphicsCache Cache { get; private set; }

		public Rectangle Bounds { get; private set; }

		public TreeListColumn Column { get; private set; }

		public AppearanceObject Appearance { get; private set; }

		public object CellValue { get; private set; }

		public string CellText { get; set; }

		public bool Handled { get; set; }
	}
}
