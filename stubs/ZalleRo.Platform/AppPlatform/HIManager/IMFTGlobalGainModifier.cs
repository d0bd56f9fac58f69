// Stand-in for the platform's fine tuning modifier: overall gain.
namespace ZalleRo.AppPlatform.HIManager
{
	public interface IMFTGlobalGainModifier : IMFTGainModifier
	{
	}
}
