// Stand-in for DevExpress.XtraTreeList.ViewInfo.TreeListViewInfo: the painted layout of a tree list, for hit tests.
using System.Drawing;

namespace DevExpress.XtraTreeList.ViewInfo
{
	public class TreeListViewInfo
	{
		private readonly TreeList _treeList;

		public TreeListViewInfo(TreeList treeList)
		{
			_treeList = treeList;
		}

		public TreeListHitTest GetHitTest(Point point)
		{
			TreeListHitInfo hitInfo = _treeList.CalcHitInfo(point);
			return new TreeListHitTest(hitInfo.Node, hitInfo.Column, hitInfo.HitInfoType, hitInfo.Bounds);
		}
	}
}
