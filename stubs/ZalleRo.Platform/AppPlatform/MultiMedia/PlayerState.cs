// Stand-in for the platform's media player states.
namespace ZalleRo.AppPlatform.MultiMedia
{
	public enum PlayerState
	{
		INITIALIZED,
		PLAYING,
		PAUSED,
		STOPPED
	}
}
