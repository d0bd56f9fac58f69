// Stand-in for the platform's sound scene category (main and sub category).
namespace ZalleRo.AppPlatform.SoundScenes
{
	public class CategoryItem
	{
		public CategoryItem(MainCategory mainCategory, SubCategory subCategory)
		{
			MainCategory = mainCategory;
			SubCategory = subCategory;
		}

		public MainCategory MainCategory { get; }
		public SubCategory SubCategory { get; }

		public override bool Equals(object obj)
		{
			CategoryItem other = obj as CategoryItem;
			return other != null && other.MainCategory == MainCategory && other.SubCategory == SubCategory;
		}

		public override int GetHashCode() => ((int)MainCategory << 8) ^ (int)SubCategory;

		public override string ToString() => MainCategory + "." + SubCategory;
	}
}
