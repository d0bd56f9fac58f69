// Stand-in for the platform's beam former strengths.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public enum BeamFormerStrength
	{
		Off,
		Omni,
		Direct,
		Hi,
		MultiBandBF,
		MultiBandBFStatic,
	}
}
