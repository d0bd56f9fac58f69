// Stand-in for the platform's fine tuning modifier: frequency compression strength.
namespace ZalleRo.AppPlatform.HIManager
{
	public interface IMFTFrequencyCompressionModifier : IMFTModifier
	{
		void SetFeatureState(bool enabled);
	}
}
