// Stand-in for DevExpress.XtraTreeList.TreeListOptionsSelection: how focus and selection are shown and made.
namespace DevExpress.XtraTreeList
{
	public class TreeListOptionsSelection
	{
		public TreeListOptionsSelection()
		{
			EnableAppearanceFocusedCell = true;
			EnableAppearanceFocusedRow = true;
		}

		public bool EnableAppearanceFocusedCell { get; set; }
		public bool EnableAppearanceFocusedRow { get; set; }
		public bool MultiSelect { get; set; }
	}
}
