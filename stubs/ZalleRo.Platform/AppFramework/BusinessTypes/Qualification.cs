// Stand-in for the platform's client groups a hearing instrument is qualified for.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public enum Qualification
	{
		Standard,
		CH_Junior
	}
}
