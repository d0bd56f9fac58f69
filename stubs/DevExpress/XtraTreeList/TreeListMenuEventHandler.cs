// Stand-in for DevExpress.XtraTreeList.TreeListMenuEventHandler.
namespace DevExpress.XtraTreeList
{
	public delegate void TreeListMenuEventHandler(object sender, TreeListMenuEventArgs e);
}
