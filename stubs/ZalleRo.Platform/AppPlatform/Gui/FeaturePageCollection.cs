// Stand-in for the platform's list of the pages of a feature selector.
namespace ZalleRo.AppPlatform.Gui
{
	public class FeaturePageCollection : LayoutCollection<FeaturePage>
	{
		internal FeaturePageCollection(FeatureSelector owner) : base(owner)
		{
		}
	}
}
