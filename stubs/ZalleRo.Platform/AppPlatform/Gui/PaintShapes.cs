// Stand-in for the platform's shape helper: rounded rectangles as graphics paths.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ZalleRo.AppPlatform.Gui
{
	public static class PaintShapes
	{
		public static GraphicsPath CreateRoundedRectangle(Rectangle rect, Size edgeSize)
		{
			return CreateRoundedRectangle(rect, edgeSize, RoundEdgeStyles.All);
		}

		public static GraphicsPath CreateRoundedRectangle(Rectangle rect, Size edgeSize, RoundEdgeStyles edges)
		{
			GraphicsPath path = new GraphicsPath();
			int w = System.Math.Min(edgeSize.Width * 2, rect.Width);
			int h = System.Math.Min(edgeSize.Height * 2, rect.Height);
			if (w <= 0 || h <= 0 || edges == RoundEdgeStyles.None)
			{
				path.AddRectangle(rect);
				return path;
			}
			if ((edges & RoundEdgeStyles.TopLeft) != 0) path.AddArc(rect.Left, rect.Top, w, h, 180, 90);
			else path.AddLine(rect.Left, rect.Top, rect.Left, rect.Top);
			if ((edges & RoundEdgeStyles.TopRight) != 0) path.AddArc(rect.Right - w, rect.Top, w, h, 270, 90);
			else path.AddLine(rect.Right, rect.Top, rect.Right, rect.Top);
			if ((edges & RoundEdgeStyles.BottomRight) != 0) path.AddArc(rect.Right - w, rect.Bottom - h, w, h, 0, 90);
			else path.AddLine(rect.Right, rect.Bottom, rect.Right, rect.Bottom);
			if ((edges & RoundEdgeStyles.BottomLeft) != 0) path.AddArc(rect.Left, rect.Bottom - h, w, h, 90, 90);
			else path.AddLine(rect.Left, rect.Bottom, rect.Left, rect.Bottom);
			path.CloseFigure();
			return path;
		}

		/// <summary>Fills the background and draws the border of a platform control with rounded edges.</summary>
		internal static void PaintFrame(Graphics g, Rectangle bounds, Color back, Color border, int borderSize, Size edgeSize, RoundEdgeStyles edges)
		{
			if (bounds.Width <= 1 || bounds.Height <= 1) return;
			Rectangle rect = new Rectangle(bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
			SmoothingMode old = g.SmoothingMode;
			g.SmoothingMode = SmoothingMode.AntiAlias;
			using (GraphicsPath path = CreateRoundedRectangle(rect, edgeSize, edges))
			{
				if (back.A > 0)
				{
					using (Brush b = new SolidBrush(back)) g.FillPath(b, path);
				}
				if (borderSize > 0 && border.A > 0)
				{
					using (Pen pen = new Pen(border, borderSize)) g.DrawPath(pen, path);
				}
			}
			g.SmoothingMode = old;
		}

		/// <summary>The font of the given platform size, on the family of the given font.</summary>
		internal static Font FontOf(Font font, FontSize size, FontStyle style)
		{
			float points;
			switch (size)
			{
				case FontSize.Tiny: case FontSize.Smallest: points = 7f; break;
				case FontSize.Smaller: case FontSize.Font8SemiBold: points = 8f; break;
				case FontSize.Small: case FontSize.Normal1: case FontSize.Label2: case FontSize.FontStyle1: points = 8.25f; break;
				case FontSize.Normal10pt: case FontSize.FS_10: case FontSize.Font10SemiBold: points = 10f; break;
				case FontSize.Medium: case FontSize.Font11SemiBold: points = 11f; break;
				case FontSize.MediumPlus: case FontSize.Sizeb: case FontSize.Font12SemiBold: points = 12f; break;
				case FontSize.Large: case FontSize.Heading2: case FontSize.Font14: points = 14f; break;
				case FontSize.Big: points = 16f; break;
				case FontSize.Huge: points = 20f; break;
				default: points = font.SizeInPoints; break;
			}
			return new Font(font.FontFamily, points, style);
		}

		/// <summary>Where an image of the given size is drawn in the area, in the given mode.</summary>
		internal static Rectangle ImageRectangle(Rectangle area, Size image, ImageDrawMode mode)
		{
			switch (mode)
			{
				case ImageDrawMode.Stretched:
					return area;
				case ImageDrawMode.Scale:
				case ImageDrawMode.Cover:
					float scale = mode == ImageDrawMode.Scale
						? System.Math.Min((float)area.Width / image.Width, (float)area.Height / image.Height)
						: System.Math.Max((float)area.Width / image.Width, (float)area.Height / image.Height);
					Size s = new Size((int)(image.Width * scale), (int)(image.Height * scale));
					return new Rectangle(area.X + (area.Width - s.Width) / 2, area.Y + (area.Height - s.Height) / 2, s.Width, s.Height);
				case ImageDrawMode.DrawBottomRight:
					return new Rectangle(area.Right - image.Width, area.Bottom - image.Height, image.Width, image.Height);
				default:
					return new Rectangle(area.X + (area.Width - image.Width) / 2, area.Y + (area.Height - image.Height) / 2, image.Width, image.Height);
			}
		}
	}
}
