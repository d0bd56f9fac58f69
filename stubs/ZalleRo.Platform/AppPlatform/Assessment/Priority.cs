// Stand-in for the rank of a COSI listening situation.
namespace ZalleRo.AppPlatform.Assessment
{
	public enum Priority
	{
		UnKnown,
		First,
		Second,
		Third,
		Fourth,
		Fifth
	}
}
