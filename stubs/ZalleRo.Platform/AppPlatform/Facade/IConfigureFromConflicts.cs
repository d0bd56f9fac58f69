// Stand-in for the platform's conflicts found when a fitting is configured for another instrument model.
namespace ZalleRo.AppPlatform.Facade
{
	public interface IConfigureFromConflicts
	{
		int Count { get; }
		bool HasConflicts(ConfigureFromTolerance tolerance);
	}
}
