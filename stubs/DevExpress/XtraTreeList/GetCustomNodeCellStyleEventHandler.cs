// Stand-in for DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler.
namespace DevExpress.XtraTreeList
{
	public delegate void GetCustomNodeCellStyleEventHandler(object sender, GetCustomNodeCellStyleEventArgs e);
}
