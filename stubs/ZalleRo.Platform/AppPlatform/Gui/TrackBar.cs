// Stand-in for the platform's track bar: a WinForms track bar drawn with a coloured channel, a thumb of ThumbSize and ticks of TickLength.
using System.Drawing;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class TrackBar : System.Windows.Forms.TrackBar
	{
		private int _borderSize = 1;
		private Color _channelColor = Color.LightGray;
		private bool _showTickHoles = true;
		private Size _thumbSize = new Size(11, 20);
		private int _tickLength = 4;

		public TrackBar()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
		}

		public int BorderSize
		{
			get { return _borderSize; }
			set { _borderSize = value; Invalidate(); }
		}

		public Color ChannelColor
		{
			get { return _channelColor; }
			set { _channelColor = value; Invalidate(); }
		}

		public bool ShowTickHoles
		{
			get { return _showTickHoles; }
			set { _showTickHoles = value; Invalidate(); }
		}

		public Size ThumbSize
		{
			get { return _thumbSize; }
			set { _thumbSize = value; Invalidate(); }
		}

		public int TickLength
		{
			get { return _tickLength; }
			set { _tickLength = value; Invalidate(); }
		}

		protected override void OnValueChanged(System.EventArgs e)
		{
			base.OnValueChanged(e);
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			using (Brush b = new SolidBrush(BackColor)) g.FillRectangle(b, ClientRectangle);
			bool horizontal = Orientation == Orientation.Horizontal;
			int length = (horizontal ? Width : Height) - _thumbSize.Width;
			int range = System.Math.Max(1, Maximum - Minimum);
			int middle = (horizontal ? Height : Width) / 2;
			Rectangle channel = horizontal ? new Rectangle(_thumbSize.Width / 2, middle - 2, length, 4) : new Rectangle(middle - 2, _thumbSize.Width / 2, 4, length);
			using (Brush b = new SolidBrush(_channelColor)) g.FillRectangle(b, channel);
			if (_borderSize > 0) g.DrawRectangle(Pens.DarkGray, channel);
			if (TickStyle != TickStyle.None && TickFrequency > 0)
			{
				for (int v = Minimum; v <= Maximum; v += TickFrequency)
				{
					int pos = _thumbSize.Width / 2 + (int)((long)(v - Minimum) * length / range);
					if (horizontal) g.DrawLine(Pens.Gray, pos, Height - _tickLength, pos, Height);
					else g.DrawLine(Pens.Gray, Width - _tickLength, pos, Width, pos);
					if (_showTickHoles)
					{
						if (horizontal) g.FillRectangle(Brushes.Gray, pos - 1, middle - 1, 2, 2);
						else g.FillRectangle(Brushes.Gray, middle - 1, pos - 1, 2, 2);
					}
				}
			}
			int thumb = (int)((long)(horizontal ? Value - Minimum : Maximum - Value) * length / range);
			Rectangle rect = horizontal
				? new Rectangle(thumb, middle - _thumbSize.Height / 2, _thumbSize.Width, _thumbSize.Height)
				: new Rectangle(middle - _thumbSize.Height / 2, thumb, _thumbSize.Height, _thumbSize.Width);
			PaintShapes.PaintFrame(g, rect, Enabled ? SystemColors.ControlLightLight : SystemColors.Control, Color.DimGray, 1, new Size(3, 3), RoundEdgeStyles.All);
		}
	}
}
