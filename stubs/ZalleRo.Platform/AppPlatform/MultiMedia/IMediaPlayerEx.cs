// Stand-in for the platform's video/audio file player.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.MultiMedia
{
	public interface IMediaPlayerEx : IPlayer, IDisposable
	{
		string FileName { get; set; }
		Control Owner { get; set; }
		bool RepeatPlayback { get; set; }
		/// <summary>The part of the video that is shown.</summary>
		Rectangle SourceRect { get; set; }
		/// <summary>Where the video is shown in the owner.</summary>
		Rectangle OutputRect { get; set; }
		void Pause();
	}
}
