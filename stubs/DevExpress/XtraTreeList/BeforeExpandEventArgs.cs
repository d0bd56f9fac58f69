// Stand-in for DevExpress.XtraTreeList.BeforeExpandEventArgs: a node about to expand; CanExpand false keeps it collapsed.
using DevExpress.XtraTreeList.Nodes;
using System;

namespace DevExpress.XtraTreeList
{
	public class BeforeExpandEventArgs : NodeEventArgs
	{
		public BeforeExpandEventArgs(TreeListNode node, bool canExpand) : base(node)
		{
			CanExpand = canExpand;
		}

		public bool CanExpand { get; set; }
	}
}
