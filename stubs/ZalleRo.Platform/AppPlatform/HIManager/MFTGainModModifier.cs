// Stand-in for the platform's fine tuning modifier: gain for moderate sounds.
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.AppPlatform.HIManager
{
	public class MFTGainModModifier : MFTModifier, IMFTGainModModifier
	{
		public MFTGainModModifier(MFTProgram program, MFTModifierFrequencyArea area) : base(program, area)
		{
		}

		protected override bool IsGain { get { return true; } }
	}
}
