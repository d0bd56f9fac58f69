// Stand-in for the platform's client gender.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public enum Gender
	{
		Unknown,
		Female,
		Male
	}
}
