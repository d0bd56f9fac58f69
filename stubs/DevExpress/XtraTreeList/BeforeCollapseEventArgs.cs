// Stand-in for DevExpress.XtraTreeList.BeforeCollapseEventArgs: a node about to collapse; CanCollapse false keeps it expanded.
using DevExpress.XtraTreeList.Nodes;
using System;

namespace DevExpress.XtraTreeList
{
	public class BeforeCollapseEventArgs : NodeEventArgs
	{
		public BeforeCollapseEventArgs(TreeListNode node, bool canCollapse) : base(node)
		{
			CanCollapse = canCollapse;
		}

		public bool CanCollapse { get; set; }
	}
}
