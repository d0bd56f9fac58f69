// Stand-in for the sound scenes' UI update notification: raises UpdateUI periodically while someone listens.
using System;
using System.Windows.Forms;

namespace ZalleRo.FittingApp.SoundScenes
{
	public static class SoundScenesUI
	{
		private static Timer _timer;
		private static EventHandler _updateUI;

		public static event EventHandler UpdateUI
		{
			add { _updateUI += value; }
			remove { _updateUI -= value; }
		}

		/// <summary>Starts the notifications on the UI thread; they stop when nobody listens any more.</summary>
		public static void StartUpdateUI()
		{
			if (_timer == null)
			{
				_timer = new Timer { Interval = 500 };
				_timer.Tick += Timer_Tick;
			}
			_timer.Start();
		}

		private static void Timer_Tick(object sender, EventArgs e)
		{
			EventHandler handler = _updateUI;
			if (handler == null)
			{
				_timer.Stop();
				return;
			}
			handler(null, EventArgs.Empty);
		}
	}
}
