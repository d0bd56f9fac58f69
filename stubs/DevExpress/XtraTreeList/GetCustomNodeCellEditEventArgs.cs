// Stand-in for DevExpress.XtraTreeList.GetCustomNodeCellEditEventArgs: a cell about to be edited; a handler picks its repository item.
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System;

namespace DevExpress.XtraTreeList
{
	public class GetCustomNodeCellEditEventArgs : NodeEventArgs
	{
		public GetCustomNodeCellEditEventArgs(TreeListNode node, TreeListColumn column, RepositoryItem repositoryItem) : base(node)
		{
			Column = column;
			RepositoryItem = repositoryItem;
		}

		public TreeListColumn Column { get; private set; }

		public RepositoryItem RepositoryItem { get; set; }
	}
}
