// Stand-in for the platform's horizontal bar item: one row of a horizontal bar chart, its text in the middle,
// ValueLeft (percent) as a bar growing to the left and ValueRight as a bar growing to the right.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class HorizontalBarItem : Control
	{
		private readonly ToolTip _toolTip = new ToolTip();
		private float _valueLeft;
		private float _valueRight;
		private string _toolTipText = "";
		private bool _highlighted;

		public HorizontalBarItem()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
			BackColor = Color.Transparent;
		}

		/// <summary>Percent 0..100 drawn in the left panel.</summary>
		public float ValueLeft
		{
			get { return _valueLeft; }
			set { _valueLeft = value; Invalidate(); }
		}

		/// <summary>Percent 0..100 drawn in the right panel.</summary>
		public float ValueRight
		{
			get { return _valueRight; }
			set { _valueRight = value; Invalidate(); }
		}

		public string ToolTipText
		{
			get { return _toolTipText; }
			set
			{
				_toolTipText = value ?? "";
				_toolTip.SetToolTip(this, _toolTipText);
			}
		}

		internal bool Highlighted
		{
			get { return _highlighted; }
			set { _highlighted = value; Invalidate(); }
		}

		private HorizontalBarChart Chart
		{
			get { return Parent as HorizontalBarChart; }
		}

		internal Rectangle CenterRectangle
		{
			get
			{
				int width = Width / 3;
				return new Rectangle((Width - width) / 2, 0, width, Height - 1);
			}
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			HorizontalBarChart chart = Chart;
			int gap = chart != null ? chart.PanelGapWidth : 4;
			Rectangle center = CenterRectangle;
			Rectangle left = new Rectangle(0, 0, center.Left - gap, Height - 1);
			Rectangle right = new Rectangle(center.Right + gap, 0, Width - center.Right - gap - 1, Height - 1);
			Graphics g = e.Graphics;
			DrawPanel(g, left, chart != null ? chart.LeftPanelBackColor : Color.WhiteSmoke, chart != null ? chart.LeftPanelBorderColor : Color.Gray);
			DrawPanel(g, right, chart != null ? chart.RightPanelBackColor : Color.WhiteSmoke, chart != null ? chart.RightPanelBorderColor : Color.Gray);
			Color centerBack = chart != null ? chart.CenterPanelBackColor : Color.Silver;
			if (_highlighted) centerBack = ColorCalculator.AdjustLuminance(centerBack, 800, ColorCalculator.Mode.lighten);
			DrawPanel(g, center, centerBack, chart != null ? chart.CenterPanelBorderColor : Color.DimGray);
			int leftWidth = (int)(left.Width * Math.Max(0, Math.Min(100, _valueLeft)) / 100);
			int rightWidth = (int)(right.Width * Math.Max(0, Math.Min(100, _valueRight)) / 100);
			Rectangle leftBar = new Rectangle(left.Right - leftWidth, left.Top + 3, leftWidth, Math.Max(0, left.Height - 6));
			Rectangle rightBar = new Rectangle(right.Left, right.Top + 3, rightWidth, Math.Max(0, right.Height - 6));
			using (Brush b = new SolidBrush(chart != null ? chart.LeftPanelBorderColor : Color.Gray)) g.FillRectangle(b, leftBar);
			using (Brush b = new SolidBrush(chart != null ? chart.RightPanelBorderColor : Color.Gray)) g.FillRectangle(b, rightBar);
			TextRenderer.DrawText(g, _valueLeft.ToString("0") + " %", Font, new Rectangle(left.X + 2, left.Y, left.Width - 4, left.Height), ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
			TextRenderer.DrawText(g, _valueRight.ToString("0") + " %", Font, new Rectangle(right.X + 2, right.Y, right.Width - 4, right.Height), ForeColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
			TextRenderer.DrawText(g, Text, Font, center, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
		}

		private static void DrawPanel(Graphics g, Rectangle r, Color back, Color border)
		{
			if (r.Width <= 0 || r.Height <= 0) return;
			using (Brush b = new SolidBrush(back)) g.FillRectangle(b, r);
			using (Pen p = new Pen(border)) g.DrawRectangle(p, r);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) _toolTip.Dispose();
			base.Dispose(disposing);
		}
	}
}
