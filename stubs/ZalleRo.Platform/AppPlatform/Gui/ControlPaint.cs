// Stand-in for the platform's drawing helper.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ZalleRo.AppPlatform.Gui
{
	public static class ControlPaint
	{
		public static void DrawRoundedRectangle(Graphics g, Pen pen, Rectangle rect, Size edgeSize)
		{
			DrawRoundedRectangle(g, pen, rect, edgeSize, g.SmoothingMode, SmoothingMode.AntiAlias);
		}

		public static void DrawRoundedRectangle(Graphics g, Pen pen, Rectangle rect, Size edgeSize, SmoothingMode restoreMode, SmoothingMode drawMode)
		{
			using (GraphicsPath path = PaintShapes.CreateRoundedRectangle(rect, edgeSize))
			{
				g.SmoothingMode = drawMode;
				g.DrawPath(pen, path);
				g.SmoothingMode = restoreMode;
			}
		}

		public static void DrawGraphicsPath(Graphics g, Pen pen, GraphicsPath path)
		{
			SmoothingMode old = g.SmoothingMode;
			g.SmoothingMode = SmoothingMode.AntiAlias;
			g.DrawPath(pen, path);
			g.SmoothingMode = old;
		}

		public static void FillGraphicsPath(Graphics g, Brush brush, GraphicsPath path)
		{
			SmoothingMode old = g.SmoothingMode;
			g.SmoothingMode = SmoothingMode.AntiAlias;
			g.FillPath(brush, path);
			g.SmoothingMode = old;
		}

		public static void DrawImageDisabled(Graphics g, Image image, Rectangle rect)
		{
			System.Windows.Forms.ControlPaint.DrawImageDisabled(g, image, rect.X, rect.Y, Color.Transparent);
		}

		public static StringFormat StringFormatForAlignment(ContentAlignment alignment)
		{
			StringFormat format = new StringFormat();
			int a = (int)alignment;
			// ContentAlignment: 1,2,4 top; 16,32,64 middle; 256,512,1024 bottom
			format.LineAlignment = a < 16 ? StringAlignment.Near : a < 256 ? StringAlignment.Center : StringAlignment.Far;
			int col = a < 16 ? a : a < 256 ? a >> 4 : a >> 8;
			format.Alignment = col == 1 ? StringAlignment.Near : col == 2 ? StringAlignment.Center : StringAlignment.Far;
			return format;
		}
	}
}
