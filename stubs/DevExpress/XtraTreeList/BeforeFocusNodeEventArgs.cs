// Stand-in for DevExpress.XtraTreeList.BeforeFocusNodeEventArgs: the node about to get the focus; CanFocus false keeps the old one.
using DevExpress.XtraTreeList.Nodes;
using System;

namespace DevExpress.XtraTreeList
{
	public class BeforeFocusNodeEventArgs : NodeEventArgs
	{
		public BeforeFocusNodeEventArgs(TreeListNode node, TreeListNode oldNode, bool canFocus) : base(node)
		{
			OldNode = oldNode;
			CanFocus = canFocus;
		}

		public TreeListNode OldNode { get; private set; }

		public bool CanFocus { get; set; }
	}
}
