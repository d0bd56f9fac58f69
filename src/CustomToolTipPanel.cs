/*
 * Draws a panel as a filled outline whose corners can be rounded one by one, with a background
 * from Colors, an optional border and one image placed in a corner or the centre. Every property
 * setter except Colors and ContentPadding invalidates the panel. OnPaint rebuilds the path, the
 * brush and the image attributes on every paint. OnPaintBackground first paints the parent's
 * colour, so the area outside rounded corners matches what lies behind.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// Panel drawn like a tool tip: rounded corners, a plain or gradient background from its
	/// colours, an optional border and a faint image in one corner.
	/// </summary>
	public class CustomToolTipPanel : Panel
	{
		#region Fields

		/// <summary>
		/// Read through Colors. Callers change the list itself, and the change is used at the next
		/// repaint, because changing the list does not invalidate.
		/// </summary>
		private readonly List<ColorA> _colors = new List<ColorA>();
		private bool _border = true;
		private Color _borderColor = SystemColors.ActiveBorder;
		private Padding _contentPadding = Padding.Empty;
		private int _cornerRadius = 5;
		private Corner _corners = Corner.All;
		private bool _rounded = true;
		private bool _gradient;
		private LinearGradientMode _gradientMode = LinearGradientMode.Vertical;
		private float _gradientOffset = 1f;
		private Size _gradientSize = Size.Empty;
		private WrapMode _gradientWrapMode = WrapMode.Tile;
		private bool _grayscale;
		private Image _image;
		private byte _imageAlpha = 255;
		private Padding _imagePadding = new Padding(5);
		private ImagePosition _imagePosition = ImagePosition.BottomRight;
		private Size _imageSize = new Size(24, 24);

		#endregion

		public CustomToolTipPanel()
		{
			// User painting with double buffering avoids flicker, and ResizeRedraw repaints the
			// whole outline whenever the size changes.
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
		}

		#region Properties

		/// <summary>Background colours: one gives a plain background, two or more a gradient.</summary>
		public List<ColorA> Colors
		{
			get { return _colors; }
		}

		public bool Border { get { return _border; } set { _border = value; Invalidate(); } }
		public Color BorderColor { get { return _borderColor; } set { _borderColor = value; Invalidate(); } }
		/// <summary>
		/// Also sets Padding, so docked and laid-out children keep clear of the edge.
		/// </summary>
		public Padding ContentPadding { get { return _contentPadding; } set { _contentPadding = value; Padding = value; } }
		public int CornerRadius { get { return _cornerRadius; } set { _cornerRadius = Math.Max(0, value); Invalidate(); } }
		public Corner Corners { get { return _corners; } set { _corners = value; Invalidate(); } }
		public bool Rounded { get { return _rounded; } set { _rounded = value; Invalidate(); } }
		public bool Gradient { get { return _gradient; } set { _gradient = value; Invalidate(); } }
		public LinearGradientMode GradientMode { get { return _gradientMode; } set { _gradientMode = value; Invalidate(); } }
		public float GradientOffset { get { return _gradientOffset; } set { _gradientOffset = value; Invalidate(); } }
		public Size GradientSize { get { return _gradientSize; } set { _gradientSize = value; Invalidate(); } }
		public WrapMode GradientWrapMode { get { return _gradientWrapMode; } set { _gradientWrapMode = value; Invalidate(); } }
		public bool Grayscale { get { return _grayscale; } set { _grayscale = value; Invalidate(); } }
		public Image Image { get { return _image; } set { _image = value; Invalidate(); } }
		public byte ImageAlpha { get { return _imageAlpha; } set { _imageAlpha = value; Invalidate(); } }
		public Padding ImagePadding { get { return _imagePadding; } set { _imagePadding = value; Invalidate(); } }
		public ImagePosition ImagePosition { get { return _imagePosition; } set { _imagePosition = value; Invalidate(); } }
		public Size ImageSize { get { return _imageSize; } set { _imageSize = value; Invalidate(); } }

		#endregion

		#region Painting

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			// With a parent, the whole client area gets the parent's colour, which then shows
			// outside the path drawn in OnPaint. A rounded panel with radius 0 uses the normal
			// background instead.
			if (Parent != null && (!_rounded || _cornerRadius > 0))
			{
				using (Brush parentBrush = new SolidBrush(Parent.BackColor))
					e.Graphics.FillRectangle(parentBrush, ClientRectangle);
			}
			else
			{
				base.OnPaintBackground(e);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// Width - 1 and Height - 1 keep the border's right and bottom lines inside the
			// control. A control 1 pixel wide or high draws nothing.
			Rectangle bounds = new Rectangle(0, 0, Width - 1, Height - 1);
			if (bounds.Width <= 0 || bounds.Height <= 0)
				return;
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			// The background is drawn first, then the image, then the border, so the border lies
			// over the image.
			using (GraphicsPath path = CreatePath(bounds))
			{
				using (Brush brush = CreateBackgroundBrush(bounds))
					e.Graphics.FillPath(brush, path);
				DrawImage(e.Graphics, bounds);
				if (_border)
				{
					using (Pen pen = new Pen(_borderColor))
						e.Graphics.DrawPath(pen, path);
				}
			}
			base.OnPaint(e);
		}

		private GraphicsPath CreatePath(Rectangle r)
		{
			GraphicsPath path = new GraphicsPath();
			// d is the corner diameter, capped at the shorter side: radius 5 on a 100 × 8 panel
			// gives min(10, 8) = 8.
			int d = _rounded ? Math.Min(_cornerRadius * 2, Math.Min(r.Width, r.Height)) : 0;
			// Corners are visited clockwise from the top left. A corner that is not rounded gets a
			// zero-length line at the corner point, so the outline still passes through it.
			if (d > 0 && (_corners & Corner.TopLeft) != 0) path.AddArc(r.Left, r.Top, d, d, 180, 90); else path.AddLine(r.Left, r.Top, r.Left, r.Top);
			if (d > 0 && (_corners & Corner.TopRight) != 0) path.AddArc(r.Right - d, r.Top, d, d, 270, 90); else path.AddLine(r.Right, r.Top, r.Right, r.Top);
			if (d > 0 && (_corners & Corner.BottomRight) != 0) path.AddArc(r.Right - d, r.Bottom - d, d, d, 0, 90); else path.AddLine(r.Right, r.Bottom, r.Right, r.Bottom);
			if (d > 0 && (_corners & Corner.BottomLeft) != 0) path.AddArc(r.Left, r.Bottom - d, d, d, 90, 90); else path.AddLine(r.Left, r.Bottom, r.Left, r.Bottom);
			path.CloseFigure();
			return path;
		}

		private Brush CreateBackgroundBrush(Rectangle bounds)
		{
			if (_colors.Count == 0)
				return new SolidBrush(BackColor);
			if (!_gradient || _colors.Count == 1)
				return new SolidBrush(_colors[0].Value);
			// A set GradientSize gives a gradient area starting at the top left, which WrapMode
			// repeats across the panel. The area is grown by 1 pixel each way, so its edge rows
			// lie outside the filled path.
			Rectangle area = _gradientSize.IsEmpty ? bounds : new Rectangle(bounds.Location, _gradientSize);
			area.Inflate(1, 1);
			LinearGradientBrush brush = new LinearGradientBrush(area, _colors[0].Value, _colors[_colors.Count - 1].Value, _gradientMode);
			brush.WrapMode = _gradientWrapMode;
			if (_colors.Count > 2)
			{
				ColorBlend blend = new ColorBlend(_colors.Count);
				for (int i = 0; i < _colors.Count; i++)
				{
					blend.Colors[i] = _colors[i].Value;
					// Three or more colours are spread evenly: with three, the positions are 0,
					// 0.5 and 1.
					blend.Positions[i] = (float)i / (_colors.Count - 1);
				}
				brush.InterpolationColors = blend;
			}
			else if (_gradientOffset > 0f && _gradientOffset < 1f)
			{
				// With two colours, an offset inside (0, 1) puts the last colour at that fraction,
				// with the first colour at both ends; 0.5 gives first, last, first. The default of
				// 1 keeps a plain two-colour gradient.
				brush.SetBlendTriangularShape(_gradientOffset);
			}
			return brush;
		}

		private void DrawImage(Graphics g, Rectangle bounds)
		{
			if (_image == null)
				return;
			// The image goes inside the bounds minus ImagePadding. For bounds 0,0,199,99 and
			// padding 5, the inner area is 5,5,189,89, and BottomRight with a 24 × 24 image lands
			// at (170, 70).
			Rectangle inner = new Rectangle(bounds.Left + _imagePadding.Left, bounds.Top + _imagePadding.Top,
				bounds.Width - _imagePadding.Horizontal, bounds.Height - _imagePadding.Vertical);
			Point location;
			switch (_imagePosition)
			{
				case ImagePosition.TopLeft: location = inner.Location; break;
				case ImagePosition.TopRight: location = new Point(inner.Right - _imageSize.Width, inner.Top); break;
				case ImagePosition.BottomLeft: location = new Point(inner.Left, inner.Bottom - _imageSize.Height); break;
				case ImagePosition.BottomRight: location = new Point(inner.Right - _imageSize.Width, inner.Bottom - _imageSize.Height); break;
				default: location = new Point(inner.Left + (inner.Width - _imageSize.Width) / 2, inner.Top + (inner.Height - _imageSize.Height) / 2); break;
			}
			// In gray mode every output channel gets the same weighted sum of red, green and blue.
			// In both modes the alpha entry scales opacity by ImageAlpha / 255, so 128 draws the
			// image about half transparent.
			ColorMatrix matrix = _grayscale
				? new ColorMatrix(new float[][] {
					new float[] { 0.3f, 0.3f, 0.3f, 0, 0 },
					new float[] { 0.59f, 0.59f, 0.59f, 0, 0 },
					new float[] { 0.11f, 0.11f, 0.11f, 0, 0 },
					new float[] { 0, 0, 0, _imageAlpha / 255f, 0 },
					new float[] { 0, 0, 0, 0, 1 } })
				: new ColorMatrix { Matrix33 = _imageAlpha / 255f };
			using (ImageAttributes attributes = new ImageAttributes())
			{
				attributes.SetColorMatrix(matrix);
				g.DrawImage(_image, new Rectangle(location, _imageSize), 0, 0, _image.Width, _image.Height, GraphicsUnit.Pixel, attributes);
			}
		}

		#endregion
	}
}
