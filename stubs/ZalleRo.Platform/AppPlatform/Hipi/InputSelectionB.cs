// Stand-in for the platform's input selection of instruments with a beam former: names of the beam former strengths.
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.AppPlatform.Hipi
{
	public static class InputSelectionB
	{
		public static string MapToBeamFormerStrengthString(BeamFormerStrength beamFormerStrength)
		{
			return beamFormerStrength.ToString();
		}
	}
}
