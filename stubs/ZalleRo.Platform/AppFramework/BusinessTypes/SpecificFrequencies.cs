// Stand-in for the framework's named frequency grids (Hz) that curves are shown and edited on.
using System;

namespace ZalleRo.AppFramework.BusinessTypes
{
	public static class SpecificFrequencies
	{
		public enum Name
		{
			Default,
			Audiogram,
			SpecificFrequenciesAII,
		}

		private static readonly double[] DefaultGrid = { 125, 250, 500, 750, 1000, 1500, 2000, 3000, 4000, 6000, 8000 };
		private static readonly double[] AudiogramGrid = { 125, 250, 500, 750, 1000, 1500, 2000, 3000, 4000, 6000, 8000 };
		private static readonly double[] AiiGrid = { 200, 250, 315, 400, 500, 630, 800, 1000, 1250, 1600, 2000, 2500, 3150, 4000, 5000, 6300, 8000 };

		private static double[] Grid(Name name)
		{
			switch (name) {
				case Name.SpecificFrequenciesAII: return AiiGrid;
				case Name.Audiogram: return AudiogramGrid;
				default: return DefaultGrid;
			}
		}

		public static DoubleArray Values(Name name)
		{
			return new DoubleArray(Grid(name));
		}

		public static int Count(Name name)
		{
			return Grid(name).Length;
		}

		/// <summary>Moves each key to the nearest frequency of the grid (in place).</summary>
		public static void SnapToGrid(double[] keys, Name name)
		{
			if (keys == null)
				return;
			double[] grid = Grid(name);
			for (int i = 0; i < keys.Length; i++) {
				double best = grid[0];
				foreach (double f in grid)
					if (Math.Abs(Math.Log(f) - Math.Log(Math.Max(keys[i], 1))) < Math.Abs(Math.Log(best) - Math.Log(Math.Max(keys[i], 1))))
						best = f;
				keys[i] = best;
			}
		}
	}
}
