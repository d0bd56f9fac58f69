// Stand-in for DevExpress.XtraTreeList.BeforeCollapseEventHandler.
namespace DevExpress.XtraTreeList
{
	public delegate void BeforeCollapseEventHandler(object sender, BeforeCollapseEventArgs e);
}
