// Stand-in for the platform's play/stop button: a click toggles between Play and Stop.
using System;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Zephyr.OpenLib
{
	public class PlayButton : Button
	{
		public enum MediaState
		{
			Stop,
			Play,
			Error
		}

		private MediaState _playerState = MediaState.Stop;

		public PlayButton()
		{
			UpdateText();
		}

		public event EventHandler PlayerStateChanged;

		public MediaState PlayerState
		{
			get { return _playerState; }
			set
			{
				if (_playerState != value)
				{
					_playerState = value;
					UpdateText();
					PlayerStateChanged?.Invoke(this, EventArgs.Empty);
				}
			}
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			PlayerState = _playerState == MediaState.Play ? MediaState.Stop : MediaState.Play;
		}

		private void UpdateText()
		{
			Text = _playerState == MediaState.Play ? "\u25A0" : (_playerState == MediaState.Error ? "!" : "\u25B6");
		}
	}
}
