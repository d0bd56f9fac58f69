// Stand-in for the platform's fine tuning modifier: gain for loud sounds.
namespace ZalleRo.AppPlatform.HIManager
{
	public interface IMFTGainLoudModifier : IMFTGainModifier
	{
	}
}
