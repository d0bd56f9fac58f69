// Stand-in for the platform's fine tuning modifier: compression.
namespace ZalleRo.AppPlatform.HIManager
{
	public interface IMFTCompressionModifier : IMFTModifier
	{
	}
}
