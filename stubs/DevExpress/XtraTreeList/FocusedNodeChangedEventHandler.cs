// Stand-in for DevExpress.XtraTreeList.FocusedNodeChangedEventHandler.
namespace DevExpress.XtraTreeList
{
	public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);
}
