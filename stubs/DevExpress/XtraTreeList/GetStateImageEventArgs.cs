// Stand-in for DevExpress.XtraTreeList.GetStateImageEventArgs: the state image index a node shows, which a handler may change.
using DevExpress.XtraTreeList.Nodes;
using System;

namespace DevExpress.XtraTreeList
{
	public class GetStateImageEventArgs : NodeEventArgs
	{
		public GetStateImageEventArgs(TreeListNode node, int nodeImageIndex) : base(node)
		{
			NodeImageIndex = nodeImageIndex;
		}

		public int NodeImageIndex { get; set; }
	}
}
