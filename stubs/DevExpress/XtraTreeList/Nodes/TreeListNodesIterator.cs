// Stand-in for DevExpress.XtraTreeList.Nodes.TreeListNodesIterator: visits the nodes of a tree list in order and runs an operation on each.
using DevExpress.XtraTreeList.Nodes.Operations;

namespace DevExpress.XtraTreeList.Nodes
{
	public class TreeListNodesIterator
	{
		private readonly TreeList _treeList;

		public TreeListNodesIterator(TreeList treeList)
		{
			_treeList = treeList;
		}

		/// <summary>Runs the operation on all nodes, parents before children.</summary>
		public void DoOperation(TreeListOperation operation)
		{
			DoOperation(_treeList.Nodes, operation);
		}

		public void DoOperation(TreeListNodes nodes, TreeListOperation operation)
		{
			Visit(nodes, operation);
		}

		private static bool Visit(TreeListNodes nodes, TreeListOperation operation)
		{
			foreach (TreeListNode node in nodes)
			{
				if (!operation.CanContinueIteration(node))
					return false;
				operation.Execute(node);
				if (operation.NeedsVisitChildren(node) && !Visit(node.Nodes, operation))
					return false;
			}
			return true;
		}
	}
}
