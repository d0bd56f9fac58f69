// Stand-in for the platform's panel: a WinForms panel with a rounded border.
using System.Drawing;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class Panel : System.Windows.Forms.Panel
	{
		private Color _borderColor = Color.Gray;
		private int _borderSize;
		private Size _edgeSize = new Size(8, 8);
		private RoundEdgeStyles _roundEdges = RoundEdgeStyles.None;

		public Panel()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);
		}

		public Color BorderColor
		{
			get { return _borderColor; }
			set
			{
				_borderColor = value;
				if (_borderSize == 0) _borderSize = 1;
				Invalidate();
			}
		}

		public virtual int BorderSize
		{
			get { return _borderSize; }
			set { _borderSize = value; Invalidate(); }
		}

		public Size EdgeSize
		{
			get { return _edgeSize; }
			set { _edgeSize = value; Invalidate(); }
		}

		public RoundEdgeStyles RoundEdges
		{
			get { return _roundEdges; }
			set { _roundEdges = value; Invalidate(); }
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			if (_roundEdges == RoundEdgeStyles.None)
			{
				base.OnPaintBackground(e);
				return;
			}
			Color parentBack = Parent != null ? Parent.BackColor : SystemColors.Control;
			// A see-through parent or panel shows what lies behind it, as WinForms paints a transparent back colour.
			if (parentBack.A < 255 || BackColor.A < 255)
				base.OnPaintBackground(e);
			else
				using (Brush b = new SolidBrush(parentBack)) e.Graphics.FillRectangle(b, ClientRectangle);
			PaintShapes.PaintFrame(e.Graphics, ClientRectangle, BackColor, Color.Transparent, 0, _edgeSize, _roundEdges);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (_borderSize > 0)
			{
				PaintShapes.PaintFrame(e.Graphics, ClientRectangle, Color.Transparent, _borderColor, _borderSize, _edgeSize, _roundEdges);
			}
		}
	}
}
