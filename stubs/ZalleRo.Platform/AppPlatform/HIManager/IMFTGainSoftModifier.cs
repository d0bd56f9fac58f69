// Stand-in for the platform's fine tuning modifier: gain for soft sounds.
namespace ZalleRo.AppPlatform.HIManager
{
	public interface IMFTGainSoftModifier : IMFTGainModifier
	{
	}
}
