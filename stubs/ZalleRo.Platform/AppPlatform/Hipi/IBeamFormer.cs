// Stand-in for the platform's beam former (directional microphone) feature.
namespace ZalleRo.AppPlatform.Hipi
{
	public interface IBeamFormer : IHIFeature
	{
	}
}
