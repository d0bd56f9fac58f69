// Stand-in for DevExpress.Utils.GraphicsCache: drawing helpers over a Graphics.
using System.Drawing;

namespace DevExpress.Utils
{
	/// <summary>
	/// Forwards each call to the wrapped Graphics and caches nothing, unlike DevExpress, whose
	/// GraphicsCache caches brushes and pens.
	/// </summary>
	public class GraphicsCache
	{
		public GraphicsCache(Graphics graphics)
		{
			Graphics = graphics;
		}

		public Graphics Graphics { get; private set; }

		public void FillRectangle(Brush brush, Rectangle rect)
		{
			Graphics.FillRectangle(brush, rect);
		}

		public void DrawString(string s, Font font, Brush brush, Rectangle rect, StringFormat format)
		{
			Graphics.DrawString(s, font, brush, rect, format);
		}
	}
}
