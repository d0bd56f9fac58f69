// Stand-in for the platform's fine tuning modifier: compression ratio change, in tenths.
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.AppPlatform.HIManager
{
	public class MFTCompressionModifier : MFTModifier, IMFTCompressionModifier
	{
		public MFTCompressionModifier(MFTProgram program, MFTModifierFrequencyArea area) : base(program, area)
		{
		}

		protected override double Min { get { return -10; } }
		protected override double Max { get { return 10; } }
	}
}
