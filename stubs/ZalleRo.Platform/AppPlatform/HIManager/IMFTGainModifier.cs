// Stand-in for the platform's fine tuning modifier: gain.
namespace ZalleRo.AppPlatform.HIManager
{
	public interface IMFTGainModifier : IMFTModifier
	{
	}
}
