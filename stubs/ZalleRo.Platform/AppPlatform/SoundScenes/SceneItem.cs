// Stand-in for one sound scene of the media collection.
namespace ZalleRo.AppPlatform.SoundScenes
{
	public class SceneItem
	{
		public SceneItem(string name, CategoryItem category, string mediaFile)
		{
			Name = name;
			Category = category;
			MediaFile = mediaFile;
		}

		public string Name { get; }
		public CategoryItem Category { get; }
		/// <summary>Full path of the sound file of the scene.</summary>
		public string MediaFile { get; }
	}
}
