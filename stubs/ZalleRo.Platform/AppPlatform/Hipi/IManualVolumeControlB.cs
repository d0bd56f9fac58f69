// Stand-in for the platform's manual volume control of the second kind feature.
namespace ZalleRo.AppPlatform.Hipi
{
	public interface IManualVolumeControlB : IHIFeature
	{
	}
}
