// Stand-in for the platform's sound scene player: plays the selected scene and keeps its state; no sound card is driven.
using System;
using ZalleRo.AppPlatform.MultiMedia;

namespace ZalleRo.AppPlatform.SoundScenes
{
	public class ScenePlayer : IScenePlayer
	{
		private readonly SceneSelector _selector;
		private readonly SceneCollection _scenes;
		private PlayerState _state = PlayerState.INITIALIZED;

		public ScenePlayer(SceneSelector selector, SceneCollection scenes)
		{
			_selector = selector;
			_scenes = scenes;
			// another scene stops what is playing
			_selector.SelectedSceneNameChanged += (s, e) => { if (_state == PlayerState.PLAYING || _state == PlayerState.PAUSED) State = PlayerState.STOPPED; };
		}

		public SceneItem SceneMedia => _scenes.FindScene(_selector.SelectedSceneName);

		/// <summary>The scene being played, null when stopped.</summary>
		public SceneItem PlayingScene { get; private set; }

		public PlayerState State
		{
			get { return _state; }
			private set
			{
				if (value != _state)
				{
					_state = value;
					if (value != PlayerState.PLAYING && value != PlayerState.PAUSED)
						PlayingScene = null;
				}
			}
		}

		public void Play()
		{
			SceneItem scene = SceneMedia;
			if (scene == null)
				throw new InvalidOperationException("No media for scene '" + _selector.SelectedSceneName + "'");
			PlayingScene = scene;
			State = PlayerState.PLAYING;
		}

		public void Stop()
		{
			if (_state != PlayerState.INITIALIZED)
				State = PlayerState.STOPPED;
		}
	}
}
