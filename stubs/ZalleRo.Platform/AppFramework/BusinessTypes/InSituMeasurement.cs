// Stand-in for the platform's coupling kinds of an in-situ measurement.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public enum InSituMeasurement
	{
		Open,
		EarTip,
		FoamEarTip,
		NormalCoupling,
		Instant,
		OEDuringHearingAid,
		OEDuringHASpeech,
	}
}
