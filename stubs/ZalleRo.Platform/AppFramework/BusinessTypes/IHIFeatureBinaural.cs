// Stand-in for the platform's feature seen on both sides: the feature of each side.
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppFramework.BusinessTypes
{
	public interface IHIFeatureBinaural
	{
		IHIFeature this[Side side] { get; }
	}
}
