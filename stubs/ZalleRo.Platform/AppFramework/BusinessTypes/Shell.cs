// Stand-in for the platform's shells and domes of an earpiece.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public enum Shell
	{
		n = 0,
		Det,
		DomeWithVent,
		DomeWithoutVent,
		xRec,
	}
}
