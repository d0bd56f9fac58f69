// Stand-in for DevExpress.XtraTreeList.FocusedNodeChangedEventArgs: the node that lost and the node that got the focus.
using DevExpress.XtraTreeList.Nodes;
using System;

namespace DevExpress.XtraTreeList
{
	public class FocusedNodeChangedEventArgs : NodeEventArgs
	{
		public FocusedNodeChangedEventArgs(TreeListNode node, TreeListNode oldNode) : base(node)
		{
			OldNode = oldNode;
		}

		public TreeListNode OldNode { get; private set; }
	}
}
