// Stand-in for a client's assessment.
namespace ZalleRo.AppPlatform.Assessment
{
	public interface IAssessment
	{
		ICosi COSI { get; }
		void Update(Type type);
	}
}
