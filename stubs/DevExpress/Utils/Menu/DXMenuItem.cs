// Stand-in for DevExpress.Utils.Menu.DXMenuItem: an entry of a context menu, its caption, state and click.
using System;

namespace DevExpress.Utils.Menu
{
	public class DXMenuItem
	{
		public event EventHandler Click;

		public DXMenuItem(string caption) : this(caption, null)
		{
		}

		public DXMenuItem(string caption, EventHandler click)
		{
			Caption = caption;
			Visible = true;
			Enabled = true;
			if (click != null)
				Click += click;
		}

		public string Caption { get; set; }
		public bool Visible { get; set; }
		public bool Enabled { get; set; }
		public bool BeginGroup { get; set; }
		public object Tag { get; set; }

		public void PerformClick()
		{
			if (Enabled && Click != null)
				Click(this, EventArgs.Empty);
		}
	}
}
