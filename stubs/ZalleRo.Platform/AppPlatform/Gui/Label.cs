// Stand-in for the platform's label: a WinForms label with platform font sizes, rounded background and border; its image at the left
// with its text beside it.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class Label : System.Windows.Forms.Label
	{
		private FontSize _fontSize = FontSize.Default;
		private FontStyle _fontStyle = FontStyle.Regular;
		private int _borderSize;
		private Color _borderColor = Color.Gray;
		private Size _edgeSize = new Size(4, 4);
		private RoundEdgeStyles _roundEdges = RoundEdgeStyles.All;
		private bool _roundBackground;
		private bool _textWrap = true;
		private bool _autoHeight;

		public Label()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer, true);
		}

		private LabelBorderStyle _borderStyle = LabelBorderStyle.None;

		/// <summary>Single draws a line around the label, InlineLowered and LowArea a sunken frame.</summary>
		public new LabelBorderStyle BorderStyle
		{
			get { return _borderStyle; }
			set
			{
				_borderStyle = value;
				base.BorderStyle = value == LabelBorderStyle.Single ? System.Windows.Forms.BorderStyle.FixedSingle
					: value == LabelBorderStyle.None ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.Fixed3D;
			}
		}

		public FontSize FontSize
		{
			get { return _fontSize; }
			set { _fontSize = value; ApplyFont(); }
		}

		public FontStyle FontStyle
		{
			get { return _fontStyle; }
			set { _fontStyle = value; ApplyFont(); }
		}

		public int BorderSize
		{
			get { return _borderSize; }
			set { _borderSize = value; Invalidate(); }
		}

		public Color BorderColor
		{
			get { return _borderColor; }
			set { _borderColor = value; Invalidate(); }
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

		/// <summary>Fills the background as a rounded rectangle instead of the whole control.</summary>
		public bool RoundBackground
		{
			get { return _roundBackground; }
			set { _roundBackground = value; Invalidate(); }
		}

		public bool TextWrap
		{
			get { return _textWrap; }
			set { _textWrap = value; Invalidate(); }
		}

		/// <summary>Sets the height to the height of the wrapped text.</summary>
		public bool AutoHeight
		{
			get { return _autoHeight; }
			set { _autoHeight = value; AdjustHeight(); }
		}

		private void ApplyFont()
		{
			Font = PaintShapes.FontOf(Font, _fontSize, _fontStyle);
		}

		private void AdjustHeight()
		{
			if (!_autoHeight || Width <= 0) return;
			Size text = TextRenderer.MeasureText(Text, Font, new Size(Width - Padding.Horizontal, int.MaxValue), TextFormatFlags.WordBreak);
			int height = text.Height + Padding.Vertical + 2 * _borderSize;
			if (height != Height) Height = height;
		}

		protected override void OnTextChanged(System.EventArgs e)
		{
			base.OnTextChanged(e);
			AdjustHeight();
		}

		protected override void OnFontChanged(System.EventArgs e)
		{
			base.OnFontChanged(e);
			AdjustHeight();
		}

		protected override void OnSizeChanged(System.EventArgs e)
		{
			base.OnSizeChanged(e);
			AdjustHeight();
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			if (!_roundBackground)
			{
				base.OnPaintBackground(e);
				return;
			}
			Color parentBack = Parent != null ? Parent.BackColor : SystemColors.Control;
			using (Brush b = new SolidBrush(parentBack)) e.Graphics.FillRectangle(b, ClientRectangle);
			PaintShapes.PaintFrame(e.Graphics, ClientRectangle, BackColor, _borderColor, _borderSize, _edgeSize, _roundEdges);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (_textWrap && !_roundBackground && _borderSize == 0 && (Image == null || Text.Length == 0))
			{
				base.OnPaint(e);
				return;
			}
			if (!_roundBackground && _borderSize > 0)
			{
				PaintShapes.PaintFrame(e.Graphics, ClientRectangle, Color.Transparent, _borderColor, _borderSize, _edgeSize, _roundEdges);
			}
			Rectangle rect = Rectangle.Inflate(ClientRectangle, -_borderSize - Padding.Left / 2, -_borderSize);
			TextFormatFlags flags = TextFormatFlags.EndEllipsis | (_textWrap ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine);
			int a = (int)TextAlign;
			flags |= a < 16 ? TextFormatFlags.Top : a < 256 ? TextFormatFlags.VerticalCenter : TextFormatFlags.Bottom;
			int col = a < 16 ? a : a < 256 ? a >> 4 : a >> 8;
			flags |= col == 1 ? TextFormatFlags.Left : col == 2 ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Right;
			if (Image != null)
			{
				Rectangle image = ImageRectangle();
				e.Graphics.DrawImage(Image, image);
				rect = Rectangle.FromLTRB(System.Math.Max(rect.Left, image.Right + 2), rect.Top, rect.Right, rect.Bottom);
			}
			TextRenderer.DrawText(e.Graphics, Text, Font, rect, Enabled ? ForeColor : SystemColors.GrayText, flags);
		}

		private Rectangle ImageRectangle()
		{
			Size s = Image.Size;
			return new Rectangle(_borderSize + 1, (Height - s.Height) / 2, s.Width, s.Height);
		}
	}
}
