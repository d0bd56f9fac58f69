// Stand-in for DevExpress.XtraTreeList.GetCustomNodeCellStyleEventArgs: a cell about to be painted; a handler may change its appearance.
using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System;

namespace DevExpress.XtraTreeList
{
	public class GetCustomNodeCellStyleEventArgs : NodeEventArgs
	{
		public GetCustomNodeCellStyleEventArgs(TreeListNode node, TreeListColumn column, AppearanceObject appearance) : base(node)
		{
			Column = column;
			Appearance = appearance;
		}

		public TreeListColumn Column { get; private set; }

		public AppearanceObject Appearance { get; private set; }
	}
}
