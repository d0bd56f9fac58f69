// Stand-in for the platform's mapping of a frequency compression setting onto one strength number
// (0 = off). Rule of this stand-in: strength = (ratio - 1) * (8000 Hz - cut-off) / 1000 Hz, so a
// lower cut-off and a higher ratio both compress more. The compression parameter holds ratio * 10.
using System;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppPlatform.HIManager
{
	public static class FrCStrengthMapper
	{
		private const double UpperFrequency = 8000.0;

		private static double Strength(double cutOffFrequency, double ratio)
		{
			return Math.Max(0.0, (ratio - 1.0) * (UpperFrequency - cutOffFrequency) / 1000.0);
		}

		public static double GetStrength(FrCParameter parameter)
		{
			if (parameter == null || !parameter.Enabled)
				return 0.0;
			return Strength(parameter.CutOffFrequency, parameter.Compression);
		}

		/// <summary>The weakest strength the ranges allow: highest cut-off with the lowest ratio.</summary>
		public static double GetMinimalStrength(IIntValueRange cutOffFrequencyRange, IIntValueRange compressionRange)
		{
			if (cutOffFrequencyRange == null || compressionRange == null)
				return 0.0;
			return Strength(cutOffFrequencyRange.MaxValue, compressionRange.MinValue / 10.0);
		}

		/// <summary>The strongest strength the ranges allow: lowest cut-off with the highest ratio.</summary>
		public static double GetMaximalStrength(IIntValueRange cutOffFrequencyRange, IIntValueRange compressionRange)
		{
			if (cutOffFrequencyRange == null || compressionRange == null)
				return 0.0;
			return Strength(cutOffFrequencyRange.MinValue, compressionRange.MaxValue / 10.0);
		}
	}
}
