// Stand-in for the platform's sound scene sub categories.
namespace ZalleRo.AppPlatform.SoundScenes
{
	public enum SubCategory
	{
		Favorite,
		Voice,
		Forests
	}
}
