/*
 * Saves each TreeList column's width to GuiConfig under "CustomColumnWidth.<list name>.<column
 * name>" and restores it. RestoreCustomColumnWidth applies saved widths, then hooks
 * ColumnWidthChanged so every later resize writes all columns' widths back.
 */
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;

namespace ZalleRo.FittingApp.Fentanix
{
	public class TreeListHelper
	{
		private const int _undefCustomColumnWidth = -1;
		private const string _settingPrefix = "CustomColumnWidth.";

		public void RestoreCustomColumnWidth(TreeList treeList)
		{
			// Unhooked while restoring so setting widths triggers no saves, and so repeated calls
			// never add a second handler; the handler being static lets removal match across
			// helper instances.
			treeList.ColumnWidthChanged -= new ColumnChangedEventHandler(treeList_ColumnWidthChanged);
			foreach (TreeListColumn col in treeList.Columns)
			{
				// -1 means no saved value, leaving the designed width.
				int width = GuiConfig.GetIntValue(CustomColumnSettingId(col), _undefCustomColumnWidth);
				if (width != _undefCustomColumnWidth)
				{
					col.Width = width;
				}
			}
			treeList.ColumnWidthChanged += new ColumnChangedEventHandler(treeList_ColumnWidthChanged);
		}

		private static void SaveCustomColumnWidth(TreeList treeList)
		{
			foreach (TreeListColumn col in treeList.Columns)
			{
				GuiConfig.SetValue(CustomColumnSettingId(col), col.Width);
			}
		}

		private static string CustomColumnSettingId(TreeListColumn col)
		{
			return _settingPrefix + col.TreeList.Name + "." + col.Name;
		}

		private static void treeList_ColumnWidthChanged(object sender, ColumnChangedEventArgs e)
		{
			SaveCustomColumnWidth((TreeList) sender);
		}
	}
}
