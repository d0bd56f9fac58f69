// Stand-in for DevExpress.XtraTreeList.CustomDrawColumnHeaderEventHandler.
namespace DevExpress.XtraTreeList
{
	public delegate void CustomDrawColumnHeaderEventHandler(object sender, CustomDrawColumnHeaderEventArgs e);
}
