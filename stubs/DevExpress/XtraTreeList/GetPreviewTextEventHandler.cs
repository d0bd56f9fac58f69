// Stand-in for DevExpress.XtraTreeList.GetPreviewTextEventHandler.
namespace DevExpress.XtraTreeList
{
	public delegate void GetPreviewTextEventHandler(object sender, GetPreviewTextEventArgs e);
}
