// Stand-in for one line of the sound card mixer: its volume (0..100) is kept in memory.
using System;

namespace ZalleRo.AppPlatform.MultiMedia
{
	public class MixerLineControl
	{
		private int _volume;

		public MixerLineControl(MIXERLINE_COMPONENTTYPE lineType, int volume)
		{
			LineType = lineType;
			_volume = volume;
		}

		public event EventHandler MixerLineChanged;

		public MIXERLINE_COMPONENTTYPE LineType { get; }

		public int Volume
		{
			get { return _volume; }
			set
			{
				int v = Math.Max(0, Math.Min(100, value));
				if (v != _volume)
				{
					_volume = v;
					MixerLineChanged?.Invoke(this, EventArgs.Empty);
				}
			}
		}
	}
}
