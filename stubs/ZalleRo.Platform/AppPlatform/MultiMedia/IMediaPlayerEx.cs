// Stand-in for the platform's video/audio file player.
using System;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.MultiMedia
{
	public interface IMediaPlayerEx : IPlayer, IDisposable
	{
		string FileName { get; set; }
		Control Owner { get; set; }
		bool RepeatPlayback { get; set; }
		void Pause();
	}
}
