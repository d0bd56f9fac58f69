// Stand-in for the background transfer service's kind of background transfer job.
namespace SharpBits.Base
{
	public enum JobType
	{
		Download,
		Upload,
		UploadReply
	}
}
