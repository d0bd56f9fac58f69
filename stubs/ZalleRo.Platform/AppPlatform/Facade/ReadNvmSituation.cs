// Stand-in for the platform's outcomes of reading an instrument's memory.
namespace ZalleRo.AppPlatform.Facade
{
	public enum ReadNvmSituation
	{
		None,
		Success,
		AccessDenied,
	}
}
