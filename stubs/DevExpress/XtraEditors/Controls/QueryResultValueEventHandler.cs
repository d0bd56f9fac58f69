// Stand-in for DevExpress.XtraEditors.Controls.QueryResultValueEventHandler.
namespace DevExpress.XtraEditors.Controls
{
	public delegate void QueryResultValueEventHandler(object sender, QueryResultValueEventArgs e);
}
