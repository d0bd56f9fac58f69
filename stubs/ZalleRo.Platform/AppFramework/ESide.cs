// Stand-in for the platform's single-ear enumeration.
namespace ZalleRo.AppFramework
{
	public enum ESide
	{
		Left = 0,
		Right = 1
	}
}
