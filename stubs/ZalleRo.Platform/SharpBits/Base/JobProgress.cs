// Stand-in for the progress of a background transfer job.
namespace SharpBits.Base
{
	public class JobProgress
	{
		internal JobProgress(ulong bytesTotal, ulong bytesTransferred, ulong filesTotal, ulong filesTransferred)
		{
			BytesTotal = bytesTotal;
			BytesTransferred = bytesTransferred;
			FilesTotal = filesTotal;
			FilesTransferred = filesTransferred;
		}

		public ulong BytesTotal { get; }
		public ulong BytesTransferred { get; }
		public ulong FilesTotal { get; }
		public ulong FilesTransferred { get; }
	}
}
