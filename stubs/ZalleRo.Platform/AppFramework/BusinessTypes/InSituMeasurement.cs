// Stand-in for the platform's in-situ audiometry coupling conditions.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public enum InSituMeasurement
	{
		NormalCoupling,
		Open,
		EarTip,
		FoamEarTip,
		Instant_Fitting,
		Instant,
		OEDuringHearingAid,
		OEDuringHASpeech
	}
}
