// Stand-in for the platform's external audio devices.
namespace ZalleRo.AppPlatform.MultiMediaUtils
{
	public enum ExternalDevice
	{
		None,
		AuricalAudioMeter
	}
}
