// Stand-in for the platform's mixed mode (automatic and manual programs together): which program counts most and least.
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.AppPlatform.HIManager
{
	public interface IMixedModeManager
	{
		IProgramItem HighPriority { get; set; }
		IProgramItem LowPriority { get; set; }
		IProgramItem[] GetPossibleProgramItems();
	}
}
