// Stand-in for the platform's caption panel: a panel with a caption bar (text, optional number and button) above its body.
// The caption's button is a control of the panel's own, the first of its controls, before those put in the panel.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class CaptionPanel : Panel, ISupportInitialize
	{
		private static readonly Color DefaultTextBackColor = Color.Gray;
		private int _textHeight = 20;
		private Color _textBackColor = DefaultTextBackColor;
		private Color _textForeColor = Color.White;
		private FontSize _textFontSize = FontSize.Default;
		private ContentAlignment _textAlign = ContentAlignment.MiddleLeft;
		private Size _captionInflateSize = new Size(2, 2);
		private BorderVisibility _borderVisibility = BorderVisibility.Surrounding;
		private CaptionPanelStyles _captionPanelStyle = CaptionPanelStyles.Body;
		private ImageDrawMode _imageDrawMode = ImageDrawMode.Centered;
		private bool _enableNumbering;
		private char _numberingValue = '1';
		private Color _numberingForeColor = Color.Gray;
		private Image _buttonImage;
		private bool _buttonVisible;
		private bool _buttonEnabled = true;
		private readonly CaptionButton _button;

		/// <summary>Set once EndInit has run.</summary>
		protected bool initialized;

		public event EventHandler ButtonClick;

		public CaptionPanel()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
			BorderSize = 1;
			RoundEdges = RoundEdgeStyles.All;
			EdgeSize = new Size(8, 8);
			_button = new CaptionButton(this);
			Controls.Add(_button);
		}

		public virtual void BeginInit()
		{
			SuspendLayout();
		}

		public virtual void EndInit()
		{
			initialized = true;
			ResumeLayout(true);
		}

		/// <summary>The form the panel is on, or null.</summary>
		public Form ParentForm
		{
			get { return FindForm(); }
		}

		public int TextHeight
		{
			get { return _textHeight; }
			set { _textHeight = value; PerformLayout(); Invalidate(); UpdateButton(); }
		}

		public Color TextBackColor
		{
			get { return _textBackColor; }
			set { _textBackColor = value.IsEmpty ? DefaultTextBackColor : value; Invalidate(); }
		}

		public void ResetTextBackColor()
		{
			TextBackColor = DefaultTextBackColor;
		}

		public Color TextForeColor
		{
			get { return _textForeColor; }
			set { _textForeColor = value; Invalidate(); }
		}

		public FontSize TextFontSize
		{
			get { return _textFontSize; }
			set { _textFontSize = value; Invalidate(); }
		}

		private FontStyle _textFontStyle = FontStyle.Regular;

		/// <summary>Style of the caption text.</summary>
		public FontStyle TextFontStyle
		{
			get { return _textFontStyle; }
			set { _textFontStyle = value; Invalidate(); }
		}

		public ContentAlignment TextAlign
		{
			get { return _textAlign; }
			set { _textAlign = value; Invalidate(); }
		}

		/// <summary>How far the caption bar is inset from the panel's border.</summary>
		public Size CaptionInflateSize
		{
			get { return _captionInflateSize; }
			set { _captionInflateSize = value; PerformLayout(); Invalidate(); UpdateButton(); }
		}

		public BorderVisibility BorderVisibility
		{
			get { return _borderVisibility; }
			set { _borderVisibility = value; Invalidate(); }
		}

		public CaptionPanelStyles CaptionPanelStyle
		{
			get { return _captionPanelStyle; }
			set { _captionPanelStyle = value; Invalidate(); }
		}

		public ImageDrawMode ImageDrawMode
		{
			get { return _imageDrawMode; }
			set { _imageDrawMode = value; Invalidate(); }
		}

		/// <summary>Shows NumberingValue in a circle before the caption text.</summary>
		public bool EnableNumbering
		{
			get { return _enableNumbering; }
			set { _enableNumbering = value; Invalidate(); }
		}

		public char NumberingValue
		{
			get { return _numberingValue; }
			set { _numberingValue = value; Invalidate(); }
		}

		public Color NumberingForeColor
		{
			get { return _numberingForeColor; }
			set { _numberingForeColor = value; Invalidate(); }
		}

		/// <summary>Image of the button at the right of the caption; none hides the button.</summary>
		public Image ButtonImage
		{
			get { return _buttonImage; }
			set { _buttonImage = value; Invalidate(); UpdateButton(); }
		}

		/// <summary>Whether the button shows (with an image); hidden until a form sets it, as the designers set it where a panel has a button.</summary>
		public bool ButtonVisible
		{
			get { return _buttonVisible; }
			set { _buttonVisible = value; Invalidate(); UpdateButton(); }
		}

		public bool ButtonEnabled
		{
			get { return _buttonEnabled; }
			set { _buttonEnabled = value; Invalidate(); UpdateButton(); }
		}

		public Rectangle CaptionRectangle
		{
			get
			{
				if (_textHeight <= 0) return new Rectangle(0, 0, Width, 0);
				Rectangle rect = new Rectangle(0, 0, Width, _textHeight);
				rect.Inflate(-_captionInflateSize.Width, 0);
				rect.Y = _captionInflateSize.Height;
				return rect;
			}
		}

		public Rectangle ButtonRectangle
		{
			get
			{
				if (!HasButton) return Rectangle.Empty;
				Rectangle caption = CaptionRectangle;
				int size = Math.Max(0, caption.Height - 2);
				return new Rectangle(caption.Right - size - 2, caption.Top + 1, size, size);
			}
		}

		public Rectangle BodyRectangle
		{
			get
			{
				int top = CaptionRectangle.Bottom + _captionInflateSize.Height;
				int border = BorderSize;
				return new Rectangle(border, top, Math.Max(0, Width - 2 * border), Math.Max(0, Height - top - border));
			}
		}

		public override Rectangle DisplayRectangle
		{
			get
			{
				Rectangle body = BodyRectangle;
				return new Rectangle(body.X + Padding.Left, body.Y + Padding.Top, Math.Max(0, body.Width - Padding.Horizontal), Math.Max(0, body.Height - Padding.Vertical));
			}
		}

		private bool HasButton
		{
			get { return _buttonImage != null && _buttonVisible; }
		}

		/// <summary>Places the caption's button on the caption bar and shows it while it has an image.</summary>
		private void UpdateButton()
		{
			_button.Bounds = ButtonRectangle;
			_button.Visible = HasButton;
			_button.Invalidate();
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			UpdateButton();
		}

		protected virtual void OnButtonClick(EventArgs e)
		{
			if (ButtonClick != null) ButtonClick(this, e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Color parentBack = Parent != null ? Parent.BackColor : SystemColors.Control;
			using (Brush b = new SolidBrush(parentBack)) g.FillRectangle(b, ClientRectangle);
			Color body = _captionPanelStyle == CaptionPanelStyles.ReversedBackground ? _textBackColor : BackColor;
			PaintShapes.PaintFrame(g, ClientRectangle, body, Color.Transparent, 0, EdgeSize, RoundEdges);
			if (BackgroundImage != null) g.DrawImage(BackgroundImage, PaintShapes.ImageRectangle(BodyRectangle, BackgroundImage.Size, _imageDrawMode));
			Rectangle caption = CaptionRectangle;
			if (caption.Height > 0)
			{
				Color captionBack = _captionPanelStyle == CaptionPanelStyles.ReversedBackground ? BackColor : _textBackColor;
				PaintShapes.PaintFrame(g, caption, captionBack, Color.Transparent, 0, EdgeSize, RoundEdges & RoundEdgeStyles.Top);
				Rectangle textRect = caption;
				textRect.Inflate(-4, 0);
				Font font = _textFontSize == FontSize.Default && _textFontStyle == Font.Style ? Font : PaintShapes.FontOf(Font, _textFontSize, _textFontStyle);
				if (_enableNumbering)
				{
					int d = caption.Height - 4;
					Rectangle circle = new Rectangle(textRect.X, caption.Y + 2, d, d);
					SmoothingMode old = g.SmoothingMode;
					g.SmoothingMode = SmoothingMode.AntiAlias;
					using (Brush b = new SolidBrush(_textForeColor)) g.FillEllipse(b, circle);
					g.SmoothingMode = old;
					TextRenderer.DrawText(g, _numberingValue.ToString(), font, circle, _numberingForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
					textRect.X += d + 4;
					textRect.Width -= d + 4;
				}
				if (HasButton)
					textRect.Width -= ButtonRectangle.Width + 2;
				TextRenderer.DrawText(g, Text, font, textRect, _textForeColor, Flags(_textAlign) | TextFormatFlags.EndEllipsis);
				if (font != Font) font.Dispose();
			}
			int border = BorderSize;
			if (border > 0 && _borderVisibility != BorderVisibility.None)
			{
				if (_borderVisibility == BorderVisibility.Surrounding)
				{
					PaintShapes.PaintFrame(g, ClientRectangle, Color.Transparent, BorderColor, border, EdgeSize, RoundEdges);
				}
				else
				{
					using (Pen pen = new Pen(BorderColor, border))
					{
						int r = Width - 1, bt = Height - 1;
						if ((_borderVisibility & BorderVisibility.Left) != 0) g.DrawLine(pen, 0, 0, 0, bt);
						if ((_borderVisibility & BorderVisibility.Top) != 0) g.DrawLine(pen, 0, 0, r, 0);
						if ((_borderVisibility & BorderVisibility.Right) != 0) g.DrawLine(pen, r, 0, r, bt);
						if ((_borderVisibility & BorderVisibility.Bottom) != 0) g.DrawLine(pen, 0, bt, r, bt);
					}
				}
			}
		}

		/// <summary>The caption's button: a button face and frame with its image on it, lighter under the mouse; a click raises the panel's ButtonClick.</summary>
		private class CaptionButton : Control
		{
			private readonly CaptionPanel _owner;
			private bool _hover;

			public CaptionButton(CaptionPanel owner)
			{
				_owner = owner;
				Visible = false;
				SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			}

			protected override void OnMouseEnter(EventArgs e)
			{
				base.OnMouseEnter(e);
				_hover = true;
				Invalidate();
			}

			protected override void OnMouseLeave(EventArgs e)
			{
				base.OnMouseLeave(e);
				_hover = false;
				Invalidate();
			}

			protected override void OnClick(EventArgs e)
			{
				base.OnClick(e);
				if (_owner._buttonEnabled)
					_owner.OnButtonClick(EventArgs.Empty);
			}

			protected override void OnPaint(PaintEventArgs e)
			{
				Graphics g = e.Graphics;
				bool enabled = _owner._buttonEnabled && _owner.Enabled;
				System.Windows.Forms.ControlPaint.DrawButton(g, ClientRectangle, enabled ? ButtonState.Normal : ButtonState.Inactive);
				if (_hover && _owner._buttonEnabled)
				{
					using (Brush b = new SolidBrush(Color.FromArgb(60, Color.White))) g.FillRectangle(b, ClientRectangle);
				}
				Image image = _owner._buttonImage;
				if (image == null) return;
				Rectangle imageRect = new Rectangle((Width - image.Width) / 2, (Height - image.Height) / 2, image.Width, image.Height);
				if (enabled) g.DrawImage(image, imageRect);
				else ControlPaint.DrawImageDisabled(g, image, imageRect);
			}
		}

		internal static TextFormatFlags Flags(ContentAlignment alignment)
		{
			int a = (int)alignment;
			TextFormatFlags flags = a < 16 ? TextFormatFlags.Top : a < 256 ? TextFormatFlags.VerticalCenter : TextFormatFlags.Bottom;
			int col = a < 16 ? a : a < 256 ? a >> 4 : a >> 8;
			return flags | (col == 1 ? TextFormatFlags.Left : col == 2 ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Right);
		}
	}
}
