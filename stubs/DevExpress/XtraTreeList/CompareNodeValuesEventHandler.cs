// Stand-in for DevExpress.XtraTreeList.CompareNodeValuesEventHandler.
namespace DevExpress.XtraTreeList
{
	public delegate void CompareNodeValuesEventHandler(object sender, CompareNodeValuesEventArgs e);
}
