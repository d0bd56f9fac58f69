// Stand-in for DevExpress.XtraTreeList.GetStateImageEventHandler.
namespace DevExpress.XtraTreeList
{
	public delegate void GetStateImageEventHandler(object sender, GetStateImageEventArgs e);
}
