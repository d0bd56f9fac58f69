// Stand-in for the platform's tubing kinds.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public enum Tubing
	{
		Standard,
		Slim,
	}
}
