// Stand-in for one line of the sound card mixer: its volume (0..100) is kept in memory.
using System;
using System.Threading;

namespace ZalleRo.AppPlatform.MultiMedia
{
	public class MixerLineControl
	{
		private readonly SynchronizationContext _context;
		private int _volume;

		public MixerLineControl(int volume)
		{
			_volume = volume;
			_context = SynchronizationContext.Current;
		}

		/// <summary>Raised on the thread that created the line (the UI thread), like the sound card's notifications.</summary>
		public event EventHandler MixerLineChanged;

		public int Volume
		{
			get { return _volume; }
			set
			{
				int v = Math.Max(0, Math.Min(100, value));
				if (v != _volume)
				{
					_volume = v;
					if (_context != null && SynchronizationContext.Current != _context)
						_context.Post(o => MixerLineChanged?.Invoke(this, EventArgs.Empty), null);
					else
						MixerLineChanged?.Invoke(this, EventArgs.Empty);
				}
			}
		}
	}
}
