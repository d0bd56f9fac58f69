// Stand-in for the platform's bitmap button: a button that shows one image when normal, one on hover and one when pressed or pushed,
// framed by a thin line so that it shows where it is also when its image is blank.
using System.Drawing;

namespace ZalleRo.AppPlatform.Gui
{
	public class BitmapButton : Button
	{
		private Image _normalImage;
		private Image _hoverImage;
		private Image _pressedImage;
		private Image _disabledImage;

		public Image NormalImage
		{
			get { return _normalImage; }
			set { _normalImage = value; Invalidate(); }
		}

		public Image HoverImage
		{
			get { return _hoverImage; }
			set { _hoverImage = value; Invalidate(); }
		}

		public Image PressedImage
		{
			get { return _pressedImage; }
			set { _pressedImage = value; Invalidate(); }
		}

		/// <summary>Image shown while the button is disabled; none draws the normal image greyed.</summary>
		public Image DisabledImage
		{
			get { return _disabledImage; }
			set { _disabledImage = value; Invalidate(); }
		}

		protected override void OnDrawNormal(Graphics g)
		{
			DrawImage(g, _normalImage);
		}

		protected override void OnDrawHover(Graphics g, bool drawFocus)
		{
			DrawImage(g, _hoverImage ?? _normalImage);
		}

		protected override void OnDrawPressed(Graphics g)
		{
			DrawImage(g, _pressedImage ?? _normalImage);
		}

		protected override void OnDrawDisabled(Graphics g)
		{
			if (_disabledImage != null) DrawImage(g, _disabledImage);
			else if (_normalImage != null) ControlPaint.DrawImageDisabled(g, _normalImage, ImageRect(_normalImage));
		}

		private void DrawImage(Graphics g, Image image)
		{
			if (image != null) g.DrawImage(image, ImageRect(image));
			System.Windows.Forms.ControlPaint.DrawBorder(g, ClientRectangle, SystemColors.ControlDark, System.Windows.Forms.ButtonBorderStyle.Solid);
		}

		private Rectangle ImageRect(Image image)
		{
			return new Rectangle((Width - image.Width) / 2, (Height - image.Height) / 2, image.Width, image.Height);
		}
	}
}
