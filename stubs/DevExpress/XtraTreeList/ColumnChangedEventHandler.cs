// Stand-in for DevExpress.XtraTreeList.ColumnChangedEventHandler.
namespace DevExpress.XtraTreeList
{
	public delegate void ColumnChangedEventHandler(object sender, ColumnChangedEventArgs e);
}
