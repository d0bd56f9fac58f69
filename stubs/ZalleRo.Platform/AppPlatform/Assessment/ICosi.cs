// Stand-in for the COSI part of a client assessment.
namespace ZalleRo.AppPlatform.Assessment
{
	public interface ICosi
	{
		/// <summary>The sessions, the current one first.</summary>
		ISession[] GetSessions();
	}
}
