// Stand-in for the platform's fine tuning modifier: gain for loud sounds.
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.AppPlatform.HIManager
{
	public class MFTGainLoudModifier : MFTModifier, IMFTGainLoudModifier
	{
		public MFTGainLoudModifier(MFTProgram program, MFTModifierFrequencyArea area) : base(program, area)
		{
		}

		protected override bool IsGain { get { return true; } }
	}
}
