// Stand-in for the platform's frequency compression setting of a program in transferred fitting data.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public class FrequencyCompressionData
	{
		public enum State
		{
			NA,
			NotSupported,
			Off,
			On,
		}

		public State FeatureState { get; set; }
		public int? CutOffFrequency { get; set; }
		public int? Slope { get; set; }
	}
}
