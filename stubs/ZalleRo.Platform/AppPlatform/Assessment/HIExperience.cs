// Stand-in for the client's hearing instrument experience (COSI assessment).
namespace ZalleRo.AppPlatform.Assessment
{
	public enum HIExperience
	{
		ExpUndefined,
		ZeroToSixMonths,
		SixMonthsToThreeYears,
		ThreeYearsToSixYears,
		MoreThanSixYears
	}
}
