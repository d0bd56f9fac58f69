// Stand-in for the background transfer service's owner of background transfer jobs.
namespace SharpBits.Base
{
	public enum JobOwner
	{
		CurrentUser,
		AllUsers
	}
}
