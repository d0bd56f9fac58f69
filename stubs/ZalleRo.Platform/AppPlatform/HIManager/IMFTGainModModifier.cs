// Stand-in for the platform's fine tuning modifier: gain for moderate sounds.
namespace ZalleRo.AppPlatform.HIManager
{
	public interface IMFTGainModModifier : IMFTGainModifier
	{
	}
}
