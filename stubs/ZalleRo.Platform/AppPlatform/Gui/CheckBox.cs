// Stand-in for the platform's check box: a WinForms check box whose box size and tick colours can be set.
using System.Drawing;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class CheckBox : System.Windows.Forms.CheckBox
	{
		private Size _boxSize = new Size(13, 13);
		private Color _boxTickColor = Color.Black;
		private Color _boxTickIntermediateColor = Color.Gray;
		private CheckBoxStyle _boxStyle = CheckBoxStyle.Normal;
		private HighlightStyle _highlightStyle = HighlightStyle.Default;

		public CheckBox()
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

		public Color BoxTickIntermediateColor
		{
			get { return _boxTickIntermediateColor; }
			set { _boxTickIntermediateColor = value; Invalidate(); }
		}

		public CheckBoxStyle BoxStyle
		{
			get { return _boxStyle; }
			set { _boxStyle = value; Invalidate(); }
		}

		public HighlightStyle HighlightStyle
		{
			get { return _highlightStyle; }
			set { _highlightStyle = value; Invalidate(); }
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
			bool right = CheckAlign == ContentAlignment.MiddleRight || CheckAlign == ContentAlignment.TopRight || CheckAlign == ContentAlignment.BottomRight;
			if (right) box.X = Width - _boxSize.Width - 2;
			g.FillRectangle(Enabled ? Brushes.White : SystemBrushes.Control, box);
			g.DrawRectangle(Enabled ? Pens.DimGray : Pens.DarkGray, box);
			Rectangle tick = Rectangle.Inflate(box, -3, -3);
			if (CheckState == CheckState.Checked)
			{
				using (Pen pen = new Pen(Enabled ? _boxTickColor : Color.DarkGray, System.Math.Max(2f, _boxSize.Width / 7f)))
				{
					g.DrawLines(pen, new[] { new Point(tick.Left, tick.Top + tick.Height / 2), new Point(tick.Left + tick.Width / 3, tick.Bottom), new Point(tick.Right, tick.Top) });
				}
			}
			else if (CheckState == CheckState.Indeterminate)
			{
				using (Brush b = new SolidBrush(_boxTickIntermediateColor)) g.FillRectangle(b, tick);
			}
			Rectangle text = right ? new Rectangle(0, 0, box.X - 2, Height) : new Rectangle(box.Right + 4, 0, Width - box.Right - 4, Height);
			TextRenderer.DrawText(g, Text, Font, text, Enabled ? ForeColor : SystemColors.GrayText, TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak | (right ? TextFormatFlags.Right : TextFormatFlags.Left));
			if (Focused && ShowFocusCues && _highlightStyle != HighlightStyle.Undefined)
			{
				System.Windows.Forms.ControlPaint.DrawFocusRectangle(g, text);
			}
		}
	}
}
