// Stand-in for the platform's solution proposed for a problem in a listening situation.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public interface ISolutionInfo
	{
		string SolutionId { get; }
		string ProblemId { get; }
	}
}
