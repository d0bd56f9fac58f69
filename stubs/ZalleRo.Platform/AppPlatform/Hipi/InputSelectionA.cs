// Stand-in for the platform's input selection of instruments without a beam former: names of the beam former strengths.
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.AppPlatform.Hipi
{
	public static class InputSelectionA
	{
		public static string MapToBeamFormerStrengthString(BeamFormerStrength beamFormerStrength)
		{
			// The keys of the directional microphones: omni, real ear zoom, static and adaptive multi band.
			switch (beamFormerStrength)
			{
				case BeamFormerStrength.Off:
				case BeamFormerStrength.Omni:
					return "Omni";
				case BeamFormerStrength.Direct:
					return "RealEarZoom";
				case BeamFormerStrength.MultiBandBF:
					return "MultiBandBF";
				default:
					return "MultiBandBF_static";
			}
		}
	}
}
