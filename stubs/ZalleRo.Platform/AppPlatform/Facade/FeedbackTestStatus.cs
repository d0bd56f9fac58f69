// Stand-in for the platform's states of a running feedback test.
namespace ZalleRo.AppPlatform.Facade
{
	public enum FeedbackTestStatus
	{
		Started,
		Progress,
		EnvTooLoud,
		Finished,
		Cancelled,
	}
}
