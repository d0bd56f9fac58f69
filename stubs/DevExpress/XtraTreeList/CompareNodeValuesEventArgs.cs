// Stand-in for DevExpress.XtraTreeList.CompareNodeValuesEventArgs: two node values being compared for sorting; a handler sets Result.
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Windows.Forms;

namespace DevExpress.XtraTreeList
{
	public class CompareNodeValuesEventArgs : EventArgs
	{
		public CompareNodeValuesEventArgs(TreeListNode node1, TreeListNode node2, object nodeValue1, object nodeValue2, TreeListColumn column, SortOrder sortOrder)
		{
			Node1 = node1;
			Node2 = node2;
			NodeValue1 = nodeValue1;
			NodeValue2 = nodeValue2;
			Column = column;
			SortOrder = sortOrder;
		}

		public TreeListNode Node1 { get; private set; }

		public TreeListNode Node2 { get; private set; }

		public object NodeValue1 { get; private set; }

		public object NodeValue2 { get; private set; }

		public TreeListColumn Column { get; private set; }

		public SortOrder SortOrder { get; private set; }

		public int Result { get; set; }
	}
}
