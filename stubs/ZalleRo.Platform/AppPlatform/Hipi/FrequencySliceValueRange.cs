// Stand-in for the platform's range of one frequency slice of a program.
namespace ZalleRo.AppPlatform.Hipi
{
	public class FrequencySliceValueRange : IFrequencySliceValueRange
	{
		public FrequencySliceValueRange(double centerFrequency, double maxOutputLevel)
		{
			CenterFrequency = centerFrequency;
			MaxOutputLevel = maxOutputLevel;
		}

		public double CenterFrequency { get; private set; }
		public double MaxOutputLevel { get; private set; }
	}
}
