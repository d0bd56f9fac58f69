// Stand-in for the platform's origins of model data (instrument or snapshot).
namespace ZalleRo.AppPlatform.DataLoggingManager
{
	public enum ModelSource
	{
		HI,
		Snapshot,
	}
}
