// Stand-in for the platform's fine tuning modifier: maximum output.
namespace ZalleRo.AppPlatform.HIManager
{
	public interface IMFTMPOModifier : IMFTModifier
	{
	}
}
