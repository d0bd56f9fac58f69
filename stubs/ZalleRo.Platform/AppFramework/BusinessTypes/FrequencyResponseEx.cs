// Stand-in for the platform's extended frequency response (a frequency response built from other curves).
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppFramework.BusinessTypes
{
	public class FrequencyResponseEx : FrequencyResponse
	{
		public FrequencyResponseEx(double[] frequencies, double[] levels) : base(frequencies, levels)
		{
		}

		public FrequencyResponseEx(ITwoAssociationArray source) : base(source)
		{
		}
	}
}
