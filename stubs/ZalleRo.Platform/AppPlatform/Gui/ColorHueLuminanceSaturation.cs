// Stand-in for the platform's HLS colour: hue, luminance and saturation on the 0..240 scale of the Windows colour dialog.
using System;
using System.Drawing;

namespace ZalleRo.AppPlatform.Gui
{
	public class ColorHueLuminanceSaturation
	{
		private const double Scale = 240.0;

		public ColorHueLuminanceSaturation(ushort hue, ushort luminance, ushort saturation)
		{
			Hue = hue;
			Luminance = luminance;
			Saturation = saturation;
		}

		public ushort Hue { get; set; }

		public ushort Luminance { get; set; }

		public ushort Saturation { get; set; }

		public Color ToColor()
		{
			double h = (Hue % 240) / Scale, l = Math.Min(Luminance, (ushort)240) / Scale, s = Math.Min(Saturation, (ushort)240) / Scale;
			if (s == 0)
			{
				int grey = (int)Math.Round(l * 255);
				return Color.FromArgb(grey, grey, grey);
			}
			double q = l < 0.5 ? l * (1 + s) : l + s - l * s;
			double p = 2 * l - q;
			return Color.FromArgb(Channel(p, q, h + 1.0 / 3), Channel(p, q, h), Channel(p, q, h - 1.0 / 3));
		}

		private static int Channel(double p, double q, double t)
		{
			if (t < 0) t += 1;
			if (t > 1) t -= 1;
			double v = t < 1.0 / 6 ? p + (q - p) * 6 * t : t < 0.5 ? q : t < 2.0 / 3 ? p + (q - p) * (2.0 / 3 - t) * 6 : p;
			return (int)Math.Round(Math.Max(0, Math.Min(1, v)) * 255);
		}
	}
}
