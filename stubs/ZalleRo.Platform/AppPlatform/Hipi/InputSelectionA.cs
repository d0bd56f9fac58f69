// Stand-in for the platform's input selection of instruments without a beam former: names of the beam former strengths.
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.AppPlatform.Hipi
{
	public static class InputSelectionA
	{
		public static string MapToBeamFormerStrengthString(BeamFormerStrength beamFormerStrength)
		{
			// Without a beam former every directional strength falls back to the omni microphone.
			return beamFormerStrength == BeamFormerStrength.Off ? BeamFormerStrength.Off.ToString() : BeamFormerStrength.Omni.ToString();
		}
	}
}
