// Stand-in for the parts of a client assessment that can be updated.
namespace ZalleRo.AppPlatform.Assessment
{
	public enum Type
	{
		Assessment,
		COSI
	}
}
