// Stand-in for the platform's frequency compression setting of a program in transferred fitting data.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public class FrequencyCompressionData
	{
		public enum State
		{
			NA,
			/// <summary>The same as NA: the module writes a program without the feature as NA and reads NotSupported.</summary>
			NotSupported = NA,
			Off,
			On,
		}

		public State FeatureState { get; set; }
		public int? CutOffFrequency { get; set; }
		public int? Slope { get; set; }
	}
}
