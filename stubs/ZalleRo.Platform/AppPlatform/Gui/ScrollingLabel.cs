// Stand-in for the platform's scrolling label: a label whose text scrolls upwards, one pixel every ScrollInterval milliseconds.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class ScrollingLabel : Label
	{
		private readonly Timer _timer = new Timer();
		private int _offset;

		public ScrollingLabel()
		{
			_timer.Interval = 50;
			_timer.Tick += new EventHandler(OnTick);
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
		}

		public bool ScrollEnabled
		{
			get { return _timer.Enabled; }
			set { _timer.Enabled = value; }
		}

		public int ScrollInterval
		{
			get { return _timer.Interval; }
			set { _timer.Interval = Math.Max(1, value); }
		}

		private void OnTick(object sender, EventArgs e)
		{
			int textHeight = TextRenderer.MeasureText(Text, Font, new Size(Width, int.MaxValue), TextFormatFlags.WordBreak).Height;
			_offset++;
			if (_offset > textHeight) _offset = -Height;
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			using (Brush b = new SolidBrush(BackColor)) e.Graphics.FillRectangle(b, ClientRectangle);
			Rectangle rect = new Rectangle(Padding.Left, Padding.Top - _offset, Width - Padding.Horizontal, int.MaxValue / 2);
			TextRenderer.DrawText(e.Graphics, Text, Font, rect, ForeColor, TextFormatFlags.WordBreak | TextFormatFlags.HorizontalCenter);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) _timer.Dispose();
			base.Dispose(disposing);
		}
	}
}
