// Stand-in for DevExpress.XtraBars.BarDockControl: the strip along one side of a form that holds the docked bars.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars
{
	public class BarDockControl : Panel
	{
		private readonly AppearanceObject _appearance = new AppearanceObject();
		private BarDockStyle _dockStyle = BarDockStyle.None;

		public BarDockControl()
		{
			Size = Size.Empty;
			TabStop = false;
		}

		public AppearanceObject Appearance
		{
			get { return _appearance; }
		}

		public BarManager Manager { get; internal set; }

		/// <summary>The side of the form this dock control covers.</summary>
		public BarDockStyle DockStyle
		{
			get { return _dockStyle; }
			set
			{
				_dockStyle = value;
				switch (value)
				{
					case BarDockStyle.Top: Dock = System.Windows.Forms.DockStyle.Top; break;
					case BarDockStyle.Bottom: Dock = System.Windows.Forms.DockStyle.Bottom; break;
					case BarDockStyle.Left: Dock = System.Windows.Forms.DockStyle.Left; break;
					case BarDockStyle.Right: Dock = System.Windows.Forms.DockStyle.Right; break;
					default: Dock = System.Windows.Forms.DockStyle.None; break;
				}
				FitToBars();
			}
		}

		/// <summary>Sizes the dock control to the visible bars it holds (none: zero).</summary>
		internal void FitToBars()
		{
			int extent = 0;
			foreach (Control child in Controls)
			{
				Bar bar = child.Tag as Bar;
				if (bar != null && !bar.Visible)
					continue;
				Size preferred = child.GetPreferredSize(Size.Empty);
				extent += _dockStyle == BarDockStyle.Left || _dockStyle == BarDockStyle.Right ? preferred.Width : preferred.Height;
			}
			if (_dockStyle == BarDockStyle.Left || _dockStyle == BarDockStyle.Right)
				Width = extent;
			else
				Height = extent;
		}

		/// <summary>Paints with the dock colour of the appearance or of the manager's controller, as it is now.</summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			Color back = _appearance.GetBackColor(Manager != null ? Manager.GetController().AppearancesBar.Dock.GetBackColor(Color.Empty) : Color.Empty);
			if (back.IsEmpty || back == Color.Transparent)
			{
				base.OnPaintBackground(e);
				return;
			}
			using (Brush brush = new SolidBrush(back))
				e.Graphics.FillRectangle(brush, ClientRectangle);
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			if (_dockStyle != BarDockStyle.None)
				FitToBars();
		}
	}
}
