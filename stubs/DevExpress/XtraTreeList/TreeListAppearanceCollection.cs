// Stand-in for DevExpress.XtraTreeList.TreeListAppearanceCollection: the appearances of the parts of a tree list.
using DevExpress.Utils;

namespace DevExpress.XtraTreeList
{
	/// <summary>
	/// This stub has only these thirteen appearances; the DevExpress class has more, such as
	/// FooterPanel.
	/// </summary>
	public class TreeListAppearanceCollection
	{
		public TreeListAppearanceCollection()
		{
			Empty = new AppearanceObject();
			Row = new AppearanceObject();
			OddRow = new AppearanceObject();
			EvenRow = new AppearanceObject();
			FocusedRow = new AppearanceObject();
			FocusedCell = new AppearanceObject();
			SelectedRow = new AppearanceObject();
			HideSelectionRow = new AppearanceObject();
			HeaderPanel = new AppearanceObject();
			Preview = new AppearanceObject();
			TreeLine = new AppearanceObject();
			HorzLine = new AppearanceObject();
			VertLine = new AppearanceObject();
		}

		public AppearanceObject Empty { get; private set; }
		public AppearanceObject Row { get; private set; }
		public AppearanceObject OddRow { get; private set; }
		public AppearanceObject EvenRow { get; private set; }
		public AppearanceObject FocusedRow { get; private set; }
		public AppearanceObject FocusedCell { get; private set; }
		public AppearanceObject SelectedRow { get; private set; }
		public AppearanceObject HideSelectionRow { get; private set; }
		public AppearanceObject HeaderPanel { get; private set; }
		public AppearanceObject Preview { get; private set; }
		public AppearanceObject TreeLine { get; private set; }
		public AppearanceObject HorzLine { get; private set; }
		public AppearanceObject VertLine { get; private set; }
	}
}
