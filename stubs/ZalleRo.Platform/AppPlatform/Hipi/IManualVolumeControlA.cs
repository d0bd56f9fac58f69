// Stand-in for the platform's manual volume control feature.
namespace ZalleRo.AppPlatform.Hipi
{
	public interface IManualVolumeControlA : IHIFeature
	{
	}
}
