/*
 * Checks that a column width set on one tree list is restored on a new tree list with the same
 * names after the preferences are reinitialised.
 */
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using Xunit;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	public class TreeListHelperTests
	{
		private static TreeList CreateTreeList()
		{
			TreeList treeList = new TreeList();
			// Both lists get the same list and column names, so a width stored under them can be
			// found again.
			treeList.Name = "treeListPrograms";
			TreeListColumn column = treeList.Columns.Add();
			column.Name = "columnType";
			column.Width = 80;
			return treeList;
		}

		[Fact]
		public void ColumnWidthSetByTheUserIsRestoredInTheNextSession()
		{
			UiThread.Run(() =>
			{
				using (TreeList first = CreateTreeList())
				{
					new TreeListHelper().RestoreCustomColumnWidth(first);
					Assert.Equal(80, first.Columns[0].Width);
					first.Columns[0].Width = 150;
				}
				// Preferences are reloaded between the lists, so the second list must get 150 from
				// them, not from the disposed first list.
				GuiConfig.InitializeIpfgPreferences();

				using (TreeList next = CreateTreeList())
				{
					new TreeListHelper().RestoreCustomColumnWidth(next);
					Assert.Equal(150, next.Columns[0].Width);
				}
			});
		}
	}
}
