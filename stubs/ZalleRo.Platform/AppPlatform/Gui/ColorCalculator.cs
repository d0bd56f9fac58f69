// Stand-in for the platform's colour arithmetic.
using System;
using System.Drawing;

namespace ZalleRo.AppPlatform.Gui
{
	public static class ColorCalculator
	{
		public enum Mode
		{
			RGB,
			ADDITIVE,
			Multiply,
			Saturate,
			lighten,
			Enhance,
		}

		/// <summary>Changes the brightness; factor 1000 keeps the colour, more lightens, less darkens.</summary>
		public static Color AdjustLuminance(Color color, int factor, Mode mode)
		{
			switch (mode)
			{
				case Mode.ADDITIVE:
					return Color.FromArgb(color.A, Clamp(color.R + factor), Clamp(color.G + factor), Clamp(color.B + factor));
				case Mode.lighten:
				case Mode.Saturate:
					// move towards white by (1000 - factor) / 1000
					double t = Math.Max(0, Math.Min(1, (1000 - factor) / 1000.0));
					return Color.FromArgb(color.A, Clamp(color.R + (255 - color.R) * t), Clamp(color.G + (255 - color.G) * t), Clamp(color.B + (255 - color.B) * t));
				default:
					double f = factor / 1000.0;
					return Color.FromArgb(color.A, Clamp(color.R * f), Clamp(color.G * f), Clamp(color.B * f));
			}
		}

		/// <summary>Grey of the same brightness, shifted by offset.</summary>
		public static Color ToGrayscale(Color color, int offset, Mode mode)
		{
			int grey = (int)(color.R * 0.299 + color.G * 0.587 + color.B * 0.114);
			if (mode == Mode.Enhance)
			{
				grey = grey + (grey < 128 ? -offset : offset);
			}
			else
			{
				grey = grey - offset;
			}
			return Color.FromArgb(color.A, Clamp(grey), Clamp(grey), Clamp(grey));
		}

		private static int Clamp(double v)
		{
			return (int)Math.Max(0, Math.Min(255, v));
		}
	}
}
