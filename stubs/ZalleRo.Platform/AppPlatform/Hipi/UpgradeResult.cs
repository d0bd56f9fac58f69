// Stand-in for the platform's outcomes of a firmware upgrade of an instrument.
namespace ZalleRo.AppPlatform.Hipi
{
	public enum UpgradeResult
	{
		Ok,
		Hilup,
		Failed,
		Cancelled,
	}
}
