// Stand-in for the platform's vent categories.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public enum VentCategory
	{
		Undefined,
		None,
		Closed,
		ClosedFitting,
		Open,
		Vent,
		Dome,
		Shell,
		ShellWithVent,
		ShellWithoutVent,
		Slim,
		Thin,
		RitEar,
		RitThn,
		ConvHsg,
		AoV,
		AoVSlim,
		AoVXRec,
		AovDefault,
		AovSlim,
		AovSlimMono,
		AovXRec,
		aeCat_Unknown,
		aeCat_AOV,
		aeCat_AOV_Slim,
		aeCat_AOV_XRec,
	}
}
