// Stand-in for DevExpress.XtraEditors.Controls.QueryDisplayTextEventHandler.
namespace DevExpress.XtraEditors.Controls
{
	public delegate void QueryDisplayTextEventHandler(object sender, QueryDisplayTextEventArgs e);
}
