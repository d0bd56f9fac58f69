// Stand-in for the platform's fine tuning modifier: soft squelch, in dB.
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.AppPlatform.HIManager
{
	public class MFTSoftSquelchModifier : MFTModifier, IMFTSoftSquelchModifier
	{
		public MFTSoftSquelchModifier(MFTProgram program, MFTModifierFrequencyArea area) : base(program, area)
		{
		}

		protected override double Min { get { return 0; } }
		protected override double Max { get { return 20; } }
	}
}
