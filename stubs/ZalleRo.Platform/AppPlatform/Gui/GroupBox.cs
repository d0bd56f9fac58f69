// Stand-in for the platform's group box: a WinForms group box drawn with a rounded border, its own text colour and font, and a background image mode.
using System.Drawing;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class GroupBox : System.Windows.Forms.GroupBox
	{
		private static readonly Color DefaultBorderColor = Color.DarkGray;
		private Color _borderColor = DefaultBorderColor;
		private uint _borderSize = 1;
		private RoundEdgeStyles _roundEdges = RoundEdgeStyles.All;
		private Color _textColor = Color.Empty;
		private Font _textFont;
		private ImageDrawMode _imageDrawMode = ImageDrawMode.Centered;

		public GroupBox()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);
		}

		public Color BorderColor
		{
			get { return _borderColor; }
			set { _borderColor = value; Invalidate(); }
		}

		public void ResetBorderColor()
		{
			BorderColor = DefaultBorderColor;
		}

		public uint BorderSize
		{
			get { return _borderSize; }
			set { _borderSize = value; Invalidate(); }
		}

		public RoundEdgeStyles RoundEdges
		{
			get { return _roundEdges; }
			set { _roundEdges = value; Invalidate(); }
		}

		/// <summary>Colour of the caption; empty uses ForeColor.</summary>
		public Color TextColor
		{
			get { return _textColor; }
			set { _textColor = value; Invalidate(); }
		}

		public Font TextFont
		{
			get { return _textFont ?? Font; }
			set { _textFont = value; Invalidate(); }
		}

		public ImageDrawMode ImageDrawMode
		{
			get { return _imageDrawMode; }
			set { _imageDrawMode = value; Invalidate(); }
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			Color parentBack = Parent != null ? Parent.BackColor : SystemColors.Control;
			using (Brush b = new SolidBrush(BackColor.A == 255 ? BackColor : parentBack)) e.Graphics.FillRectangle(b, ClientRectangle);
			if (BackgroundImage != null)
			{
				e.Graphics.DrawImage(BackgroundImage, PaintShapes.ImageRectangle(DisplayRectangle, BackgroundImage.Size, _imageDrawMode));
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Font font = TextFont;
			Size text = string.IsNullOrEmpty(Text) ? Size.Empty : TextRenderer.MeasureText(Text, font);
			int top = text.Height / 2;
			Rectangle frame = new Rectangle(0, top, Width, Height - top);
			PaintShapes.PaintFrame(e.Graphics, frame, Color.Transparent, _borderColor, (int)_borderSize, new Size(6, 6), _roundEdges);
			if (text.Width > 0)
			{
				Rectangle textRect = new Rectangle(8, 0, System.Math.Min(text.Width, Width - 16), text.Height);
				Color parentBack = BackColor.A == 255 ? BackColor : (Parent != null ? Parent.BackColor : SystemColors.Control);
				using (Brush b = new SolidBrush(parentBack)) e.Graphics.FillRectangle(b, textRect);
				TextRenderer.DrawText(e.Graphics, Text, font, textRect, Enabled ? (_textColor.IsEmpty ? ForeColor : _textColor) : SystemColors.GrayText, TextFormatFlags.EndEllipsis);
			}
		}
	}
}
