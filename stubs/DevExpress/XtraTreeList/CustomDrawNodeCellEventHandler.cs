// Stand-in for DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler.
namespace DevExpress.XtraTreeList
{
	public delegate void CustomDrawNodeCellEventHandler(object sender, CustomDrawNodeCellEventArgs e);
}
