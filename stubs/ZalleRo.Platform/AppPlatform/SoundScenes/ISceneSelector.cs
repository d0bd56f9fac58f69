// Stand-in for the platform's sound scene selection.
using System;

namespace ZalleRo.AppPlatform.SoundScenes
{
	public interface ISceneSelector
	{
		CategoryItem SelectedCategory { get; set; }
		string SelectedSceneName { get; set; }
		event EventHandler SelectedSceneNameChanged;
	}
}
