// Stand-in for the platform's sound scene player.
using ZalleRo.AppPlatform.MultiMedia;

namespace ZalleRo.AppPlatform.SoundScenes
{
	public interface IScenePlayer : IPlayer
	{
		/// <summary>The scene to be played; null when the selected scene has no media.</summary>
		SceneItem SceneMedia { get; }
	}
}
