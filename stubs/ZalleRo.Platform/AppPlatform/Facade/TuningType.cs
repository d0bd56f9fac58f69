// Stand-in for the platform's kinds of tuning of a fitting.
namespace ZalleRo.AppPlatform.Facade
{
	public enum TuningType
	{
		Tuning,
	}
}
