// Stand-in for the platform's font helper: a font of a platform size, scaled from a given font.
using System.Drawing;

namespace ZalleRo.AppPlatform.Gui
{
	public static class FontHelper
	{
		/// <summary>The family of font at the platform size, relative to the standard 8.25 point size of font.</summary>
		public static Font GetRelativeFont(Font font, FontSize size, FontStyle style)
		{
			Font standard = PaintShapes.FontOf(font, size, style);
			float scale = font.SizeInPoints / 8.25f;
			float points = standard.SizeInPoints * scale;
			standard.Dispose();
			return new Font(font.FontFamily, points, style);
		}
	}
}
