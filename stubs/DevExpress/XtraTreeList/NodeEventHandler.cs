// Stand-in for DevExpress.XtraTreeList.NodeEventHandler.
namespace DevExpress.XtraTreeList
{
	public delegate void NodeEventHandler(object sender, NodeEventArgs e);
}
