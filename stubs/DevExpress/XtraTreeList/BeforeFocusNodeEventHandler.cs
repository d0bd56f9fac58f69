// Stand-in for DevExpress.XtraTreeList.BeforeFocusNodeEventHandler.
namespace DevExpress.XtraTreeList
{
	public delegate void BeforeFocusNodeEventHandler(object sender, BeforeFocusNodeEventArgs e);
}
