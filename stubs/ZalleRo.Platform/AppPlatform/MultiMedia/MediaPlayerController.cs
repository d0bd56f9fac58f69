// Stand-in for the platform's media player factory.
using System.Collections.Generic;

namespace ZalleRo.AppPlatform.MultiMedia
{
	public class MediaPlayerController
	{
		private readonly List<MediaPlayer> _players = new List<MediaPlayer>();

		public IMediaPlayerEx GetMediaPlayer()
		{
			MediaPlayer player = new MediaPlayer();
			_players.Add(player);
			return player;
		}

		internal void CloseAll()
		{
			foreach (MediaPlayer player in _players)
				player.Dispose();
			_players.Clear();
		}
	}
}
