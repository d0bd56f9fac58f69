// Stand-in for the platform's sound scene manager: scenes of the loaded collection, selection (the first scene to
// begin with) and player.
using System;
using System.ComponentModel;
using System.Threading;

namespace ZalleRo.AppPlatform.SoundScenes
{
	public class SceneManager
	{
		private readonly SceneSelector _sceneSelector = new SceneSelector();

		private SceneManager()
		{
			AllScenes = ResourceLocator.Scenes;
			ScenePlayer = new ScenePlayer(_sceneSelector, AllScenes);
			// the first scene of the collection is selected from the start
			if (AllScenes.Count > 0)
			{
				_sceneSelector.SelectedCategory = AllScenes[0].Category;
				_sceneSelector.SelectedSceneName = AllScenes[0].Name;
			}
		}

		public static SceneManager Instance { get; private set; }

		public static void CreateInstance()
		{
			Instance = new SceneManager();
		}

		public static void CloseInstance()
		{
			if (Instance != null)
			{
				Instance.ScenePlayer.Stop();
				Instance = null;
			}
		}

		public CategoryManager CategoryManager { get; } = new CategoryManager();
		public SceneCollection AllScenes { get; }
		public ISceneSelector SceneSelector => _sceneSelector;
		public IScenePlayer ScenePlayer { get; }

		/// <summary>Checks the media files of the scenes in the background, then calls back on the caller's thread.</summary>
		public void InitMediaInfo(AsyncCompletedEventHandler completed)
		{
			SynchronizationContext context = SynchronizationContext.Current;
			ThreadPool.QueueUserWorkItem(state =>
			{
				Exception error = null;
				foreach (SceneItem scene in AllScenes.ToArray())
				{
					if (!global::System.IO.File.Exists(scene.MediaFile))
						error = new global::System.IO.FileNotFoundException("Scene media missing", scene.MediaFile);
				}
				AsyncCompletedEventArgs args = new AsyncCompletedEventArgs(error, false, null);
				if (context != null)
					context.Post(o => completed?.Invoke(this, args), null);
				else
					completed?.Invoke(this, args);
			});
		}
	}
}
