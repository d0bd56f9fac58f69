// Stand-in for DevExpress.XtraTreeList.TreeListOptionsBehavior: what the user may do in a tree list.
namespace DevExpress.XtraTreeList
{
	public class TreeListOptionsBehavior
	{
		public TreeListOptionsBehavior()
		{
			Editable = true;
			ShowToolTips = true;
			AllowExpandOnDblClick = true;
			AutoSelectAllInEditor = true;
		}

		public bool Editable { get; set; }
		public bool ShowToolTips { get; set; }
		public bool SmartMouseHover { get; set; }
		public bool KeepSelectedOnClick { get; set; }
		public bool EnableFiltering { get; set; }
		public bool AutoSelectAllInEditor { get; set; }
		public bool AllowExpandOnDblClick { get; set; }
	}
}
