// Stand-in for the platform's push button: a WinForms button drawn with rounded edges, images from an image set and states.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class Button : System.Windows.Forms.Button
	{
		private int _borderSize = 1;
		private Color _borderColor = Color.Gray;
		private Color _border3DColor = Color.White;
		private Color _disabledBackColor = SystemColors.Control;
		private Color _disabledForeColor = SystemColors.GrayText;
		private Size _edgeSize = new Size(4, 4);
		private Size _imageAndTextPadding = new Size(2, 2);
		private ImageSet _imageSet;
		private ImageSizeMode _imageSizeMode = ImageSizeMode.Normal;
		private ButtonStyle _buttonStyle = ButtonStyle.PushButton;
		private RenderStyle _renderStyle = RenderStyle.Round;
		private ControlState _controlState = ControlState.Normal;
		private bool _pushed;
		private bool _hover;
		private bool _pressed;
		private Button _buddyButton;
		private ContextMenuStrip _dropDownMenu;

		public Button()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);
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

		public Color Border3DColor
		{
			get { return _border3DColor; }
			set { _border3DColor = value; Invalidate(); }
		}

		public Color DisabledBackColor
		{
			get { return _disabledBackColor; }
			set { _disabledBackColor = value; Invalidate(); }
		}

		public Color DisabledForeColor
		{
			get { return _disabledForeColor; }
			set { _disabledForeColor = value; Invalidate(); }
		}

		public Size EdgeSize
		{
			get { return _edgeSize; }
			set { _edgeSize = value; Invalidate(); }
		}

		public Size ImageAndTextPadding
		{
			get { return _imageAndTextPadding; }
			set { _imageAndTextPadding = value; Invalidate(); }
		}

		/// <summary>Image set whose image ImageIndex shows on the button.</summary>
		public ImageSet ImageSet
		{
			get { return _imageSet; }
			set
			{
				_imageSet = value;
				ImageList = value != null ? value.ImageList : null;
				Invalidate();
			}
		}

		/// <summary>Index of the image in the image list; as on Windows, the button repaints only when it changes.</summary>
		public new int ImageIndex
		{
			get { return base.ImageIndex; }
			set
			{
				if (base.ImageIndex != value)
					base.ImageIndex = value;
			}
		}

		/// <summary>Image and text are centred together as one block; otherwise the image keeps ImageAlign.</summary>
		public bool ImageAndTextAlignmentCombined { get; set; } = true;

		public ImageSizeMode ImageSizeMode
		{
			get { return _imageSizeMode; }
			set { _imageSizeMode = value; Invalidate(); }
		}

		public ButtonStyle ButtonStyle
		{
			get { return _buttonStyle; }
			set { _buttonStyle = value; Invalidate(); }
		}

		public RenderStyle RenderStyle
		{
			get { return _renderStyle; }
			set { _renderStyle = value; Invalidate(); }
		}

		public ControlState ControlState
		{
			get { return _controlState; }
			set { _controlState = value; Invalidate(); }
		}

		/// <summary>The button stays down (a toggle button that is on).</summary>
		public bool Pushed
		{
			get { return _pushed; }
			set
			{
				if (_pushed == value) return;
				_pushed = value;
				Invalidate();
			}
		}

		/// <summary>A second button that shows the hover look together with this one.</summary>
		public Button BuddyButton
		{
			get { return _buddyButton; }
			set { _buddyButton = value; }
		}

		/// <summary>Menu shown under the button when it is clicked.</summary>
		public ContextMenuStrip DropDownMenu
		{
			get { return _dropDownMenu; }
			set { _dropDownMenu = value; Invalidate(); }
		}

		protected bool IsHover
		{
			get { return _hover; }
		}

		internal void SetHover(bool hover)
		{
			if (_hover == hover) return;
			_hover = hover;
			Invalidate();
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			SetHover(true);
			if (_buddyButton != null) _buddyButton.SetHover(true);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			SetHover(false);
			if (_buddyButton != null) _buddyButton.SetHover(false);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button == MouseButtons.Left)
			{
				_pressed = true;
				Invalidate();
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			_pressed = false;
			Invalidate();
		}

		protected override void OnClick(EventArgs e)
		{
			Form form = FindForm();
			DialogResult result = DialogResult;
			if (result == DialogResult.None || form == null || !form.Modal || _formDialogResult == null)
			{
				base.OnClick(e);
			}
			else
			{
				// Windows gives the modal form the button's DialogResult before the Click handlers and closes
				// it after them (its FormClosing sees what they started; a handler may set None to keep it
				// open). Mono's form closes as soon as its DialogResult is set, before the handlers: the result
				// is set here without closing, and the form closes after the handlers.
				_formDialogResult.SetValue(form, result);
				DialogResult = DialogResult.None;
				try
				{
					base.OnClick(e);
				}
				finally
				{
					DialogResult = result;
				}
				if (form.DialogResult != DialogResult.None && form.Visible)
					form.DialogResult = form.DialogResult;
			}
			ShowDropDownMenu();
		}

		/// <summary>Mono's field behind Form.DialogResult (set without closing the form).</summary>
		private static readonly System.Reflection.FieldInfo _formDialogResult =
			typeof(Form).GetField("dialog_result", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);

		/// <summary>The button draws the drop-down arrow at its right edge also in another ButtonStyle.</summary>
		protected virtual bool DrawsDropDownArrow
		{
			get { return false; }
		}

		protected virtual void ShowDropDownMenu()
		{
			if (_dropDownMenu != null)
			{
				_dropDownMenu.Show(this, new Point(0, Height));
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Color parentBack = Parent != null ? Parent.BackColor : SystemColors.Control;
			using (Brush b = new SolidBrush(parentBack)) g.FillRectangle(b, ClientRectangle);
			if (!Enabled)
			{
				OnDrawDisabled(g);
			}
			else if (_pressed || _pushed || _controlState == ControlState.Active)
			{
				OnDrawPressed(g);
			}
			else if (_hover)
			{
				OnDrawHover(g, Focused);
			}
			else
			{
				OnDrawNormalDefault(g, Focused && ShowFocusCues);
			}
		}

		protected virtual void OnDrawNormalDefault(Graphics g, bool drawFocus)
		{
			OnDrawNormal(g);
			if (drawFocus)
			{
				System.Windows.Forms.ControlPaint.DrawFocusRectangle(g, Rectangle.Inflate(ClientRectangle, -_borderSize - 2, -_borderSize - 2));
			}
		}

		protected virtual void OnDrawNormal(Graphics g)
		{
			DrawButton(g, BackColor, ForeColor, false);
		}

		protected virtual void OnDrawHover(Graphics g, bool drawFocus)
		{
			DrawButton(g, ColorCalculator.AdjustLuminance(BackColor, 900, ColorCalculator.Mode.lighten), ForeColor, false);
		}

		protected virtual void OnDrawPressed(Graphics g)
		{
			DrawButton(g, ColorCalculator.AdjustLuminance(BackColor, 850, ColorCalculator.Mode.RGB), ForeColor, true);
		}

		protected virtual void OnDrawDisabled(Graphics g)
		{
			DrawButton(g, _disabledBackColor, _disabledForeColor, false);
		}

		private void DrawButton(Graphics g, Color back, Color fore, bool down)
		{
			RoundEdgeStyles edges = _renderStyle == RenderStyle.Round ? RoundEdgeStyles.All : RoundEdgeStyles.None;
			PaintShapes.PaintFrame(g, ClientRectangle, back, _borderColor, _borderSize, _edgeSize, edges);
			if (!down && _borderSize > 0 && _border3DColor.A > 0 && Width > 4)
			{
				using (Pen pen = new Pen(_border3DColor))
				{
					g.DrawLine(pen, _borderSize + _edgeSize.Width / 2, _borderSize, Width - _borderSize - _edgeSize.Width / 2 - 1, _borderSize);
				}
			}
			Rectangle content = Rectangle.Inflate(ClientRectangle, -_borderSize - _imageAndTextPadding.Width, -_borderSize - _imageAndTextPadding.Height);
			if (down) content.Offset(1, 1);
			if ((_buttonStyle == ButtonStyle.DropDown || DrawsDropDownArrow) && content.Width > 12)
			{
				int x = content.Right - 8, y = Height / 2 - 1;
				using (Brush b = new SolidBrush(fore)) g.FillPolygon(b, new[] { new Point(x, y), new Point(x + 7, y), new Point(x + 3, y + 4) });
				content.Width -= 10;
			}
			Image image = CurrentImage();
			if (image != null && ImageIsFace)
			{
				if (Enabled) g.DrawImage(image, content);
			}
			else if (image != null)
			{
				Size size = image.Size;
				if (_imageSizeMode == ImageSizeMode.Zoom && size.Width > 0 && size.Height > 0)
				{
					float scale = Math.Min((float)content.Width / size.Width, (float)content.Height / size.Height);
					size = new Size((int)(size.Width * scale), (int)(size.Height * scale));
				}
				Rectangle imageRect = !ImageAndTextAlignmentCombined && (ImageAlign == ContentAlignment.MiddleRight || ImageAlign == ContentAlignment.TopRight || ImageAlign == ContentAlignment.BottomRight)
					? new Rectangle(content.Right - size.Width, content.Y + (content.Height - size.Height) / 2, size.Width, size.Height)
					: string.IsNullOrEmpty(Text)
					? new Rectangle(content.X + (content.Width - size.Width) / 2, content.Y + (content.Height - size.Height) / 2, size.Width, size.Height)
					: new Rectangle(content.X, content.Y + (content.Height - size.Height) / 2, size.Width, size.Height);
				if (Enabled) g.DrawImage(image, imageRect);
				else ControlPaint.DrawImageDisabled(g, image, imageRect);
				if (!string.IsNullOrEmpty(Text))
				{
					content.Width -= size.Width + _imageAndTextPadding.Width;
					if (imageRect.X == content.X) content.X += size.Width + _imageAndTextPadding.Width;
				}
			}
			TextFormatFlags flags = TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis | TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
			TextRenderer.DrawText(g, Text, Font, content, fore, flags);
		}

		/// <summary>The image is the button's face, stretched over it, with the text on it.</summary>
		protected virtual bool ImageIsFace
		{
			get { return false; }
		}

		private Image CurrentImage()
		{
			if (Image != null) return Image;
			if (_imageSet != null && ImageIndex >= 0 && ImageIndex < _imageSet.Images.Count) return _imageSet.Images[ImageIndex];
			if (ImageList != null && ImageIndex >= 0 && ImageIndex < ImageList.Images.Count) return ImageList.Images[ImageIndex];
			return null;
		}
	}
}
