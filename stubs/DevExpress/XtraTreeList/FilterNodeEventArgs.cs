// Stand-in for DevExpress.XtraTreeList.FilterNodeEventArgs: a node being filtered; a handler sets its Visible and Handled.
using DevExpress.XtraTreeList.Nodes;
using System;

namespace DevExpress.XtraTreeList
{
	public class FilterNodeEventArgs : NodeEventArgs
	{
		public FilterNodeEventArgs(TreeListNode node) : base(node)
		{
		}

		public bool Handled { get; set; }
	}
}
