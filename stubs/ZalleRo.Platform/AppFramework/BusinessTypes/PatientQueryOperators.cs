// Stand-in for the platform's client search comparisons.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public enum PatientQueryOperators
	{
		Equal,
		ApproximateMatch,
		GreaterThanEqual,
		LessThan
	}
}
