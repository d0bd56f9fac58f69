// Stand-in for the background transfer service's state of a background transfer job.
namespace SharpBits.Base
{
	public enum JobState
	{
		Queued,
		Connecting,
		Transferring,
		Suspended,
		Error,
		TransientError,
		Transferred,
		Acknowledged,
		Cancelled
	}
}
