// Stand-in for the framework's frequency slices of input/output shapes: a slice index per frequency.
using System;

namespace ZalleRo.AppFramework.BusinessTypes
{
	public static class Frequency
	{
		/// <summary>Centre frequencies (Hz) of the slices, by index.</summary>
		public static readonly double[] SliceFrequencies = { 250, 500, 750, 1000, 1500, 2000, 3000, 4000, 6000, 8000 };

		/// <summary>Index of the slice nearest to the frequency on a log scale.</summary>
		public static int IndexFromLinearValueInHz(double hz)
		{
			int best = 0;
			double l = Math.Log(Math.Max(hz, 1));
			for (int i = 1; i < SliceFrequencies.Length; i++)
				if (Math.Abs(Math.Log(SliceFrequencies[i]) - l) < Math.Abs(Math.Log(SliceFrequencies[best]) - l))
					best = i;
			return best;
		}

		public static double LinearValueInHzFromIndex(int index)
		{
			return SliceFrequencies[Math.Max(0, Math.Min(SliceFrequencies.Length - 1, index))];
		}
	}
}
