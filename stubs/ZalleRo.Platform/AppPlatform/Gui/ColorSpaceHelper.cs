// Stand-in for the platform's colour space helper: changes a colour in the hue/saturation/brightness space.
using System;
using System.Drawing;

namespace ZalleRo.AppPlatform.Gui
{
	public static class ColorSpaceHelper
	{
		/// <summary>The colour with the same hue and saturation and the brightness (HSB value, 0..1).</summary>
		public static Color SetBrightness(Color color, double brightness)
		{
			brightness = Math.Max(0, Math.Min(1, brightness));
			int max = Math.Max(color.R, Math.Max(color.G, color.B));
			if (max == 0)
			{
				int grey = (int)Math.Round(brightness * 255);
				return Color.FromArgb(color.A, grey, grey, grey);
			}
			double factor = brightness * 255 / max;
			return Color.FromArgb(color.A, Channel(color.R * factor), Channel(color.G * factor), Channel(color.B * factor));
		}

		private static int Channel(double value)
		{
			return (int)Math.Round(Math.Max(0, Math.Min(255, value)));
		}
	}
}
