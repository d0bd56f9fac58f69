// Stand-in for the platform's fine tuning modifier: overall gain.
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.AppPlatform.HIManager
{
	public class MFTGlobalGainModifier : MFTModifier, IMFTGlobalGainModifier
	{
		public MFTGlobalGainModifier(MFTProgram program, MFTModifierFrequencyArea area) : base(program, area)
		{
		}

		protected override bool IsGain { get { return true; } }
	}
}
