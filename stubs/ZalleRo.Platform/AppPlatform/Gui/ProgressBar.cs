// Stand-in for the platform's progress bar: a bar of BarColor on a channel of ChannelColor.
using System.Drawing;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class ProgressBar : System.Windows.Forms.ProgressBar
	{
		private Color _barColor = SystemColors.Highlight;
		private Color _channelColor = Color.LightGray;

		public ProgressBar()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
		}

		public Color BarColor
		{
			get { return _barColor; }
			set { _barColor = value; Invalidate(); }
		}

		public Color ChannelColor
		{
			get { return _channelColor; }
			set { _channelColor = value; Invalidate(); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			using (Brush b = new SolidBrush(_channelColor)) e.Graphics.FillRectangle(b, ClientRectangle);
			int range = Maximum - Minimum;
			int width = range > 0 ? (int)((long)(Value - Minimum) * Width / range) : 0;
			using (Brush b = new SolidBrush(_barColor)) e.Graphics.FillRectangle(b, 0, 0, width, Height);
			e.Graphics.DrawRectangle(Pens.DarkGray, 0, 0, Width - 1, Height - 1);
		}
	}
}
