// Stand-in for DevExpress.XtraTreeList.Localization.TreeListStringId: the texts of a tree list's own menus.
namespace DevExpress.XtraTreeList.Localization
{
	public enum TreeListStringId
	{
		MenuColumnSortAscending,
		MenuColumnSortDescending,
		MenuColumnColumnCustomization,
		MenuColumnBestFit
	}
}
