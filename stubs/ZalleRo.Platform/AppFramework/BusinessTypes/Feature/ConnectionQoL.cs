// Stand-in for the platform's quality levels of the wireless link to an instrument (higher is better).
namespace ZalleRo.AppFramework.BusinessTypes.Feature
{
	public enum ConnectionQoL
	{
		UNDEFINED,
		BAD,
		POOR,
		GOOD,
		EXCELLENT,
	}
}
