// Stand-in for the platform's fine tuning modifier: global degree of compression.
namespace ZalleRo.AppPlatform.HIManager
{
	public interface IMFTGlobalCompressionModifier : IMFTModifier
	{
	}
}
