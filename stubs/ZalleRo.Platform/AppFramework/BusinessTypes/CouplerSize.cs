// Stand-in for the platform's coupler sizes.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public enum CouplerSize
	{
		FOAM_TIP,
		DAMPENED_HEADSET,
	}
}
