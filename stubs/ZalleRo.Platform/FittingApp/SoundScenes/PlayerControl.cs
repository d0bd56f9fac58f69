// Stand-in for the sound scene player bar: play/stop, the scene name (click opens the picker) and an optional level strip.
using System;
using System.Drawing;
using System.Windows.Forms;
using ZalleRo.AppPlatform.MultiMedia;
using ZalleRo.AppPlatform.SoundScenes;

namespace ZalleRo.FittingApp.SoundScenes
{
	public class PlayerControl : UserControl
	{
		private const int _barHeight = 32;
		private const int _waveFormHeight = 32;

		private readonly Button _buttonPlay;
		private readonly Button _buttonScene;
		private bool _miniPlayer;
		private bool _showWaveForm;

		public PlayerControl()
		{
			_buttonPlay = new Button { Location = new Point(2, 2), Size = new Size(_barHeight - 4, _barHeight - 4) };
			_buttonPlay.Click += ButtonPlay_Click;
			_buttonScene = new Button { Location = new Point(_barHeight, 2), Size = new Size(200, _barHeight - 4), TextAlign = ContentAlignment.MiddleLeft };
			_buttonScene.Click += (s, e) => OpenSceneSelection?.Invoke(this, EventArgs.Empty);
			Controls.Add(_buttonPlay);
			Controls.Add(_buttonScene);
			UpdateState();
		}

		public event EventHandler OpenSceneSelection;

		public bool StandalonePlayer { get; set; }

		public bool MiniPlayer
		{
			get { return _miniPlayer; }
			set
			{
				_miniPlayer = value;
				_buttonScene.Visible = !value;
				PerformLayout();
			}
		}

		public bool ShowWaveForm
		{
			get { return _showWaveForm; }
			set
			{
				_showWaveForm = value;
				Invalidate();
			}
		}

		/// <summary>Bounds of the scene selector button, in screen coordinates.</summary>
		public Rectangle SceneSelectorBounds => _buttonScene.RectangleToScreen(_buttonScene.ClientRectangle);

		public void Initialize()
		{
			SceneManager manager = SceneManager.Instance;
			if (manager != null)
				manager.SceneSelector.SelectedSceneNameChanged += (s, e) => UpdateState();
			UpdateState();
		}

		public int GetHeight(bool withWaveForm) => _barHeight + (withWaveForm ? _waveFormHeight : 0);

		/// <summary>The region of the bar; the outline is one pixel smaller.</summary>
		public Region GetClientRegion(bool outline)
		{
			Rectangle r = new Rectangle(0, 0, Width, GetHeight(!MiniPlayer && ShowWaveForm));
			if (outline)
				r.Inflate(-1, -1);
			return new Region(r);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			IScenePlayer player = SceneManager.Instance?.ScenePlayer;
			if (ShowWaveForm && !MiniPlayer && player != null && player.State == PlayerState.PLAYING)
			{
				Rectangle strip = new Rectangle(2, _barHeight, Width - 4, _waveFormHeight - 4);
				e.Graphics.FillRectangle(Brushes.SteelBlue, strip);
			}
		}

		private void ButtonPlay_Click(object sender, EventArgs e)
		{
			IScenePlayer player = SceneManager.Instance?.ScenePlayer;
			if (player == null)
				return;
			try
			{
				if (player.State == PlayerState.PLAYING)
					player.Stop();
				else
					player.Play();
			}
			catch (InvalidOperationException ex)
			{
				MediaController.DisplayMediaControllerException(ex);
			}
			UpdateState();
		}

		private void UpdateState()
		{
			SceneManager manager = SceneManager.Instance;
			bool playing = manager != null && manager.ScenePlayer.State == PlayerState.PLAYING;
			_buttonPlay.Text = playing ? "\u25A0" : "\u25B6";
			_buttonPlay.Enabled = manager != null;
			_buttonScene.Text = manager?.SceneSelector.SelectedSceneName ?? string.Empty;
			Invalidate();
		}
	}
}
