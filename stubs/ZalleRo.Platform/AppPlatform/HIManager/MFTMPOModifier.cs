// Stand-in for the platform's fine tuning modifier: maximum output.
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.AppPlatform.HIManager
{
	public class MFTMPOModifier : MFTModifier, IMFTMPOModifier
	{
		public MFTMPOModifier(MFTProgram program, MFTModifierFrequencyArea area) : base(program, area)
		{
		}

		protected override bool IsMpo { get { return true; } }
	}
}
