// Stand-in for the platform's file player: keeps the file, the owner window and the state; no sound card is driven.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.MultiMedia
{
	public class MediaPlayer : IMediaPlayerEx
	{
		private bool _disposed;

		private Control _owner;
		private Rectangle _sourceRect;

		public string FileName { get; set; }
		public bool RepeatPlayback { get; set; }
		public Rectangle OutputRect { get; set; }

		/// <summary>The owner window; the picture fills it until told otherwise.</summary>
		public Control Owner
		{
			get { return _owner; }
			set
			{
				_owner = value;
				if (value != null)
					OutputRect = value.ClientRectangle;
			}
		}

		/// <summary>The whole picture (the output area, as no video is decoded here) unless set.</summary>
		public Rectangle SourceRect
		{
			get { return _sourceRect.IsEmpty ? new Rectangle(Point.Empty, OutputRect.Size) : _sourceRect; }
			set { _sourceRect = value; }
		}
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
