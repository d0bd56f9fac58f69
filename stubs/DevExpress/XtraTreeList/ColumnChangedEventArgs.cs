// Stand-in for DevExpress.XtraTreeList.ColumnChangedEventArgs: the column that changed.
using DevExpress.XtraTreeList.Columns;
using System;

namespace DevExpress.XtraTreeList
{
	public class ColumnChangedEventArgs : EventArgs
	{
		public ColumnChangedEventArgs(TreeListColumn column)
		{
			Column = column;
		}

		public TreeListColumn Column { get; private set; }
	}
}
