// Stand-in for the platform's venting of the coupling during a RECD measurement.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public enum RecdVent
	{
		OCCLUDED,
		VENTED,
	}
}
