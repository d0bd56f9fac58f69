// Stand-in for the platform's file player: keeps the file, the owner window and the state; no sound card is driven.
using System;
using System.IO;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.MultiMedia
{
	public class MediaPlayer : IMediaPlayerEx
	{
		private bool _disposed;

		public string FileName { get; set; }
		public Control Owner { get; set; }
		public bool RepeatPlayback { get; set; }
		public PlayerState State { get; private set; } = PlayerState.INITIALIZED;

		public void Play()
		{
			CheckDisposed();
			if (string.IsNullOrEmpty(FileName) || !File.Exists(FileName))
				throw new FileNotFoundException("Media file not found", FileName);
			State = PlayerState.PLAYING;
		}

		public void Pause()
		{
			CheckDisposed();
			if (State == PlayerState.PLAYING)
				State = PlayerState.PAUSED;
		}

		public void Stop()
		{
			CheckDisposed();
			State = PlayerState.STOPPED;
		}

		public void Dispose()
		{
			_disposed = true;
			Owner = null;
		}

		private void CheckDisposed()
		{
			if (_disposed)
				throw new ObjectDisposedException(nameof(MediaPlayer));
		}
	}
}
