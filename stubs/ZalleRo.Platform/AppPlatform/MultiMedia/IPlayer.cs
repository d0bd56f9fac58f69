// Stand-in for the platform's media player.
namespace ZalleRo.AppPlatform.MultiMedia
{
	public interface IPlayer
	{
		PlayerState State { get; }
		void Play();
		void Stop();
	}
}
