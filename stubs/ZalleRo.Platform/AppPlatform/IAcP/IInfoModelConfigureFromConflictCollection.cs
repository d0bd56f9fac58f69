// Stand-in for the platform's conflicts found when an accessory configuration is converted to another version.
namespace ZalleRo.AppPlatform.IAcP
{
	public interface IInfoModelConfigureFromConflictCollection
	{
		int Count { get; }
		IInfoModelConfigureFromConflictCollection GetConflictsByLevel(InfoModelConfigureFromTolerance tolerance);
	}
}
