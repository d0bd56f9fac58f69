// Stand-in for the platform's frequency compression setting: on/off, cut-off frequency and compression ratio.
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppFramework.BusinessTypes
{
	public class FrCParameter
	{
		public FrCParameter(bool enabled, int cutOffFrequency, double compression)
		{
			Enabled = enabled;
			CutOffFrequency = cutOffFrequency;
			Compression = compression;
		}

		/// <summary>Reads the current setting of a frequency compression feature (ratio = Compression / 10).</summary>
		public FrCParameter(IFrequencyCompressionA feature)
			: this(feature.Enabled, feature.CutOffFrequency.Value, feature.Compression.Value / 10.0)
		{
		}

		public bool Enabled { get; private set; }
		public int CutOffFrequency { get; private set; }
		public double Compression { get; private set; }
	}
}
