// Stand-in for the platform's sound scene category manager.
using System.Collections.Generic;

namespace ZalleRo.AppPlatform.SoundScenes
{
	public class CategoryManager
	{
		private readonly List<MainCategory> _excluded = new List<MainCategory>();

		public void ExcludeCategories(params MainCategory[] categories)
		{
			foreach (MainCategory category in categories)
			{
				if (!_excluded.Contains(category))
					_excluded.Add(category);
			}
		}
	}
}
