// Stand-in for the platform's fine tuning modifier: soft squelch.
namespace ZalleRo.AppPlatform.HIManager
{
	public interface IMFTSoftSquelchModifier : IMFTModifier
	{
	}
}
