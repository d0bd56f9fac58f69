// Stand-in for the platform's side colours: left ear blue, right ear red, with their lighter backgrounds and darker borders.
using System.Drawing;

namespace ZalleRo.AppPlatform.Gui
{
	public static class SideColor
	{
		private static readonly Color Left = Color.FromArgb(0, 92, 190);
		private static readonly Color Right = Color.FromArgb(210, 30, 30);

		/// <summary>The colour of a side: 0 left, 1 right, anything else grey.</summary>
		public static Color Get(int side)
		{
			return side == 0 ? Left : side == 1 ? Right : Color.DimGray;
		}

		public static Color GetLeft()
		{
			return Left;
		}

		public static Color GetRight()
		{
			return Right;
		}

		public static Color GetBackground(int side)
		{
			return ColorCalculator.AdjustLuminance(Get(side), 200, ColorCalculator.Mode.lighten);
		}

		/// <summary>The colour of text written for a side: the side's colour, darker.</summary>
		public static Color GetText(int side)
		{
			return ColorCalculator.AdjustLuminance(Get(side), 750, ColorCalculator.Mode.RGB);
		}

		public static Color GetBorderLeft()
		{
			return ColorCalculator.AdjustLuminance(Left, 700, ColorCalculator.Mode.RGB);
		}

		public static Color GetBorderRight()
		{
			return ColorCalculator.AdjustLuminance(Right, 700, ColorCalculator.Mode.RGB);
		}
	}
}
