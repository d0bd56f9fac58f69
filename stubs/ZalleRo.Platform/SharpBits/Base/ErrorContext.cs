// Stand-in for the background transfer service's where a background transfer error occurred.
namespace SharpBits.Base
{
	public enum ErrorContext
	{
		None,
		Unknown,
		GeneralQueueManager,
		QueueManagerNotification,
		LocalFile,
		RemoteFile,
		GeneralTransport,
		RemoteApplication
	}
}
