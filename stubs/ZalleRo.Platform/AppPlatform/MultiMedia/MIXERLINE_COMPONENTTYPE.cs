// Stand-in for the sound card mixer line types.
namespace ZalleRo.AppPlatform.MultiMedia
{
	public enum MIXERLINE_COMPONENTTYPE
	{
		DestinationSpeakers = 4,
		WaveOut = 0x1008
	}
}
