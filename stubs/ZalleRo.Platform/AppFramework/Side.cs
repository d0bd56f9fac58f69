// Stand-in for the platform's ear side.
namespace ZalleRo.AppFramework
{
	public enum Side
	{
		Left = 0,
		Right = 1,
		Both = 2,
		NotSet = 3,
	}
}
