// Stand-in for the platform's conflicts found when an accessory configuration is converted to another version.
using ZalleRo.AppPlatform.IAcP;

namespace ZalleRo.AppFramework
{
	public interface IInfoModelConfigureFromConflictCollection
	{
		int Count { get; }
		bool IsEmpty { get; }
		IInfoModelConfigureFromConflictCollection GetConflictsByLevel(InfoModelConfigureFromTolerance tolerance);
	}
}
