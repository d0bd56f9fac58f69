// Stand-in for the platform's radio button: a WinForms radio button whose circle size and dot colour can be set.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class RadioButton : System.Windows.Forms.RadioButton
	{
		private Size _boxSize = new Size(13, 13);
		private Color _boxTickColor = Color.Black;
		private HighlightStyle _highlightStyle = HighlightStyle.Default;
		private bool _showFocusRect;

		public RadioButton()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);
		}

		public Size BoxSize
		{
			get { return _boxSize; }
			set { _boxSize = value; Invalidate(); }
		}

		public Color BoxTickColor
		{
			get { return _boxTickColor; }
			set { _boxTickColor = value; Invalidate(); }
		}

		public HighlightStyle HighlightStyle
		{
			get { return _highlightStyle; }
			set { _highlightStyle = value; Invalidate(); }
		}

		public bool ShowFocusRect
		{
			get { return _showFocusRect; }
			set { _showFocusRect = value; Invalidate(); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (Appearance == Appearance.Button)
			{
				base.OnPaint(e);
				return;
			}
			Graphics g = e.Graphics;
			Color parentBack = BackColor.A == 255 ? BackColor : (Parent != null ? Parent.BackColor : SystemColors.Control);
			using (Brush b = new SolidBrush(parentBack)) g.FillRectangle(b, ClientRectangle);
			Rectangle box = new Rectangle(1, (Height - _boxSize.Height) / 2, _boxSize.Width, _boxSize.Height);
			SmoothingMode old = g.SmoothingMode;
			g.SmoothingMode = SmoothingMode.AntiAlias;
			g.FillEllipse(Enabled ? Brushes.White : SystemBrushes.Control, box);
			g.DrawEllipse(Enabled ? Pens.DimGray : Pens.DarkGray, box);
			if (Checked)
			{
				using (Brush b = new SolidBrush(Enabled ? _boxTickColor : Color.DarkGray)) g.FillEllipse(b, Rectangle.Inflate(box, -_boxSize.Width / 4, -_boxSize.Height / 4));
			}
			g.SmoothingMode = old;
			Rectangle text = new Rectangle(box.Right + 4, 0, Width - box.Right - 4, Height);
			if (Image != null)
			{
				g.DrawImage(Image, text.X, (Height - Image.Height) / 2, Image.Width, Image.Height);
				text.X += Image.Width + 2;
				text.Width -= Image.Width + 2;
			}
			TextRenderer.DrawText(g, Text, Font, text, Enabled ? ForeColor : SystemColors.GrayText, TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
			if (Focused && (_showFocusRect || ShowFocusCues))
			{
				System.Windows.Forms.ControlPaint.DrawFocusRectangle(g, text);
			}
		}
	}
}
