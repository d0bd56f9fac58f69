// Stand-in for the platform's fine tuning modifier: gain for soft sounds.
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.AppPlatform.HIManager
{
	public class MFTGainSoftModifier : MFTModifier, IMFTGainSoftModifier
	{
		public MFTGainSoftModifier(MFTProgram program, MFTModifierFrequencyArea area) : base(program, area)
		{
		}

		protected override bool IsGain { get { return true; } }
	}
}
