// Stand-in for the platform's fine tuning modifier: frequency compression strength.
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.AppPlatform.HIManager
{
	public class MFTFrequencyCompressionModifier : MFTModifier, IMFTFrequencyCompressionModifier
	{
		public MFTFrequencyCompressionModifier(MFTProgram program, MFTModifierFrequencyArea area) : base(program, area)
		{
		}

		/// <summary>Switches the frequency compression of the program on or off.</summary>
		public void SetFeatureState(bool enabled)
		{
			Program.FrequencyCompressionEnabled = enabled;
		}

		protected override double Min { get { return 0; } }
		protected override double Max { get { return 10; } }
	}
}
