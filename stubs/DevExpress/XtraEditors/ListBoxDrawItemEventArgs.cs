// Stand-in for DevExpress.XtraEditors.ListBoxDrawItemEventArgs: an item of a list (e.g. a combo box popup) to draw; Handled skips the default drawing.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
	public class ListBoxDrawItemEventArgs : EventArgs
	{
		public ListBoxDrawItemEventArgs(Graphics graphics, AppearanceObject appearance, Rectangle bounds, object item, int index, DrawItemState state)
		{
			Graphics = graphics;
			Cache = new GraphicsCache(graphics);
			Appearance = appearance;
			Bounds = bounds;
			Item = item;
			Index = index;
			State = state;
		}

		public Graphics Graphics { get; private set; }
		public GraphicsCache Cache { get; private set; }
		public AppearanceObject Appearance { get; private set; }
		public Rectangle Bounds { get; private set; }
		public object Item { get; private set; }
		public int Index { get; private set; }
		public DrawItemState State { get; private set; }
		public bool Handled { get; set; }
	}
}
