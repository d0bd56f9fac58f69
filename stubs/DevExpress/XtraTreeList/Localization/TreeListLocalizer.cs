// Stand-in for DevExpress.XtraTreeList.Localization.TreeListLocalizer: gives the texts of a tree list's own menus.
namespace DevExpress.XtraTreeList.Localization
{
	public class TreeListLocalizer
	{
		private static TreeListLocalizer _active = new TreeListLocalizer();

		/// <summary>The localizer in use; an application may set its own.</summary>
		public static TreeListLocalizer Active
		{
			get { return _active; }
			set { _active = value ?? new TreeListLocalizer(); }
		}

		public virtual string GetLocalizedString(TreeListStringId id)
		{
			switch (id)
			{
				case TreeListStringId.MenuColumnSortAscending: return "Sort Ascending";
				case TreeListStringId.MenuColumnSortDescending: return "Sort Descending";
				case TreeListStringId.MenuColumnColumnCustomization: return "Column Chooser";
				default: return "Best Fit";
			}
		}
	}
}
