// Stand-in for DevExpress.Utils.Menu.DXPopupMenu: a context menu shown as a WinForms ContextMenuStrip.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils.Menu
{
	/// <summary>
	/// Each Show builds a new ContextMenuStrip. Only visible entries and their check marks carry
	/// over. A menu with nothing to show is never displayed, and the strip is disposed once it
	/// closes.
	/// </summary>
	public class DXPopupMenu
	{
		private readonly DXMenuItemCollection _items = new DXMenuItemCollection();

		public DXMenuItemCollection Items
		{
			get { return _items; }
		}

		/// <summary>Shows the visible entries at a point of a control.</summary>
		public void Show(Control control, Point point)
		{
			ContextMenuStrip strip = new ContextMenuStrip();
			foreach (DXMenuItem item in _items)
			{
				if (!item.Visible)
					continue;
				if (item.BeginGroup && strip.Items.Count > 0)
					strip.Items.Add(new ToolStripSeparator());
				DXMenuItem current = item;
				ToolStripMenuItem entry = new ToolStripMenuItem(item.Caption);
				entry.Enabled = item.Enabled;
				DXMenuCheckItem checkItem = item as DXMenuCheckItem;
				if (checkItem != null)
					entry.Checked = checkItem.Checked;
				entry.Click += delegate { current.PerformClick(); };
				strip.Items.Add(entry);
			}
			if (strip.Items.Count == 0)
			{
				strip.Dispose();
				return;
			}
			strip.Closed += delegate { control.BeginInvoke(new MethodInvoker(strip.Dispose)); };
			strip.Show(control, point);
		}
	}
}
