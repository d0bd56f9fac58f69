// Stand-in for the platform's programming interface component of one side.
using ZalleRo.AppFramework.BusinessTypes.Feature;

namespace ZalleRo.AppPlatform.Hipi
{
	public interface IHI
	{
		ConnectionQoL ConnectionQuality { get; }
	}
}
