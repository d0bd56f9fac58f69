// Stand-in for the platform's problem a client reports in a listening situation.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public interface IProblemInfo
	{
		string ProblemId { get; }
	}
}
