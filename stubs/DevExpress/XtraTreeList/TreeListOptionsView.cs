// Stand-in for DevExpress.XtraTreeList.TreeListOptionsView: which parts of a tree list are drawn.
namespace DevExpress.XtraTreeList
{
	public class TreeListOptionsView
	{
		public TreeListOptionsView()
		{
			ShowRoot = true;
			ShowFocusedFrame = true;
			ShowVertLines = true;
			ShowHorzLines = true;
			ShowIndicator = true;
			ShowColumns = true;
			ShowButtons = true;
			AutoWidth = true;
		}

		public bool ShowRoot { get; set; }
		public bool ShowFocusedFrame { get; set; }
		public bool ShowVertLines { get; set; }
		public bool ShowHorzLines { get; set; }
		public bool ShowIndicator { get; set; }
		public bool ShowColumns { get; set; }
		public bool ShowButtons { get; set; }
		public bool ShowPreview { get; set; }
		public bool AutoCalcPreviewLineCount { get; set; }
		public bool EnableAppearanceOddRow { get; set; }
		public bool EnableAppearanceEvenRow { get; set; }

		/// <summary>Columns are stretched to the width of the tree list.</summary>
		public bool AutoWidth { get; set; }
	}
}
