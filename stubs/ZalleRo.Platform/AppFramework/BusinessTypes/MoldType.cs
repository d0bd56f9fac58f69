// Stand-in for the platform's couplings used during a RECD measurement.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public enum MoldType
	{
		CUSTOM_EAR_MOLD,
		FOAM_EAR_TIP,
	}
}
