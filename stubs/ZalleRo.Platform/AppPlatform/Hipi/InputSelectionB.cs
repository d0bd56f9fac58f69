// Stand-in for the platform's input selection of instruments with a beam former: names of the beam former strengths.
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.AppPlatform.Hipi
{
	public static class InputSelectionB
	{
		public static string MapToBeamFormerStrengthString(BeamFormerStrength beamFormerStrength)
		{
			// The keys of the beam former: off, real ear, static, adaptive.
			switch (beamFormerStrength)
			{
				case BeamFormerStrength.Off:
				case BeamFormerStrength.Omni:
					return "off";
				case BeamFormerStrength.Direct:
					return "real";
				case BeamFormerStrength.MultiBandBF:
					return "adaptive";
				default:
					return "static";
			}
		}
	}
}
