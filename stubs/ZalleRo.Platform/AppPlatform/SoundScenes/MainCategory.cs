// Stand-in for the platform's main sound scene categories.
namespace ZalleRo.AppPlatform.SoundScenes
{
	public enum MainCategory
	{
		Base,
		Voice,
		Speech,
		NatureSounds,
		NoisyEnvironment
	}
}
