// Stand-in for the platform's sound scene selection: keeps the category and the scene name.
using System;

namespace ZalleRo.AppPlatform.SoundScenes
{
	public class SceneSelector : ISceneSelector
	{
		private CategoryItem _selectedCategory;
		private string _selectedSceneName;

		public event EventHandler SelectedSceneNameChanged;

		public CategoryItem SelectedCategory
		{
			get { return _selectedCategory; }
			set
			{
				_selectedCategory = value;
			}
		}

		public string SelectedSceneName
		{
			get { return _selectedSceneName; }
			set
			{
				if (_selectedSceneName != value)
				{
					_selectedSceneName = value;
					SelectedSceneNameChanged?.Invoke(this, EventArgs.Empty);
				}
			}
		}
	}
}
