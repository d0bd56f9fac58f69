// Stand-in for the service access helpers of background transfer jobs.
using SharpBits.Base;

namespace ZalleRo.AppServices.ServiceAccess
{
	public static class BitsTools
	{
		public static bool CanSuspendJob(BitsJob job)
		{
			JobState s = job.State;
			return s == JobState.Queued || s == JobState.Connecting || s == JobState.Transferring || s == JobState.TransientError;
		}

		public static bool CanResumeJob(BitsJob job)
		{
			JobState s = job.State;
			return s == JobState.Suspended || s == JobState.Error || s == JobState.TransientError;
		}

		public static bool CanCancelJob(BitsJob job)
		{
			JobState s = job.State;
			return s != JobState.Acknowledged && s != JobState.Cancelled;
		}
	}
}
