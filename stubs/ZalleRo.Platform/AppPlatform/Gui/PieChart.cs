// Stand-in for the platform's pie chart: draws its items as equal slices of a circle, with labels and percentages if asked.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class PieChart : Control
	{
		private readonly List<PieChartItem> _pies = new List<PieChartItem>();

		public PieChart()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
		}

		public List<PieChartItem> Pies
		{
			get { return _pies; }
		}

		/// <summary>Space around the pie, in pixels.</summary>
		public int BorderSize { get; set; } = 5;

		public bool DisplayLabels { get; set; } = true;

		public bool DisplayPercentages { get; set; } = true;

		/// <summary>The slice drawn highlighted; -1 for none.</summary>
		public int HoverIndex { get; set; } = -1;

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (_pies.Count == 0) return;
			Graphics g = e.Graphics;
			g.SmoothingMode = SmoothingMode.AntiAlias;
			int size = Math.Min(Width, Height) - 2 * BorderSize;
			if (size <= 0) return;
			Rectangle pie = new Rectangle((Width - size) / 2, (Height - size) / 2, size, size);
			float sweep = 360f / _pies.Count;
			for (int i = 0; i < _pies.Count; i++)
			{
				PieChartItem item = _pies[i];
				float start = -90 + i * sweep;
				Rectangle r = pie;
				if (item.Exploded)
				{
					double middle = (start + sweep / 2) * Math.PI / 180;
					int shift = Math.Max(1, BorderSize / 3);
					r.Offset((int)(Math.Cos(middle) * shift), (int)(Math.Sin(middle) * shift));
				}
				Color fill = i == HoverIndex ? ColorCalculator.AdjustLuminance(item.FillColor, 800, ColorCalculator.Mode.lighten) : item.FillColor;
				using (Brush b = new SolidBrush(fill)) g.FillPie(b, r, start, sweep);
				g.DrawPie(Pens.DimGray, r, start, sweep);
				if (DisplayLabels || DisplayPercentages)
				{
					double middle = (start + sweep / 2) * Math.PI / 180;
					Point at = new Point(r.X + r.Width / 2 + (int)(Math.Cos(middle) * size / 3), r.Y + r.Height / 2 + (int)(Math.Sin(middle) * size / 3));
					string text = (DisplayLabels && item.Tag != null ? item.Tag + " " : "") + (DisplayPercentages ? (100.0 / _pies.Count).ToString("0") + " %" : "");
					Size s = TextRenderer.MeasureText(text, Font);
					TextRenderer.DrawText(g, text, Font, new Point(at.X - s.Width / 2, at.Y - s.Height / 2), ForeColor);
				}
			}
		}
	}
}
