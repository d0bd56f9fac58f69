// Stand-in for DevExpress.Utils.Menu.DXMenuCheckItem: a context menu entry with a check mark.
using System;

namespace DevExpress.Utils.Menu
{
	public class DXMenuCheckItem : DXMenuItem
	{
		public DXMenuCheckItem(string caption, bool check, EventHandler click) : base(caption, click)
		{
			Checked = check;
		}

		public bool Checked { get; set; }
	}
}
