// Stand-in for DevExpress.XtraTreeList.Nodes.Operations.TreeListOperation: work done on every node a nodes iterator visits.
namespace DevExpress.XtraTreeList.Nodes.Operations
{
	public abstract class TreeListOperation
	{
		public abstract void Execute(TreeListNode node);

		/// <summary>False stops the iteration.</summary>
		public virtual bool CanContinueIteration(TreeListNode node)
		{
			return true;
		}

		/// <summary>False skips the node's children.</summary>
		public virtual bool NeedsVisitChildren(TreeListNode node)
		{
			return true;
		}
	}
}
