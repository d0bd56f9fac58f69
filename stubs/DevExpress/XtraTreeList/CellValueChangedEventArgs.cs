// Stand-in for DevExpress.XtraTreeList.CellValueChangedEventArgs: a cell whose value changed, and the new value.
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System;

namespace DevExpress.XtraTreeList
{
	public class CellValueChangedEventArgs : NodeEventArgs
	{
		public CellValueChangedEventArgs(TreeListNode node, TreeListColumn column, object value) : base(node)
		{
			Column = column;
			Value = value;
		}

		public TreeListColumn Column { get; private set; }

		public object Value { get; private set; }
	}
}
