// Stand-in for DevExpress.XtraTreeList.FilterNodeEventHandler.
namespace DevExpress.XtraTreeList
{
	public delegate void FilterNodeEventHandler(object sender, FilterNodeEventArgs e);
}
