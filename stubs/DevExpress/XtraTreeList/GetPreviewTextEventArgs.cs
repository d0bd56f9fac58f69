// Stand-in for DevExpress.XtraTreeList.GetPreviewTextEventArgs: the preview text shown under a node, which a handler may change.
using DevExpress.XtraTreeList.Nodes;
using System;

namespace DevExpress.XtraTreeList
{
	public class GetPreviewTextEventArgs : NodeEventArgs
	{
		public GetPreviewTextEventArgs(TreeListNode node, string previewText) : base(node)
		{
			PreviewText = previewText;
		}

		public string PreviewText { get; set; }
	}
}
