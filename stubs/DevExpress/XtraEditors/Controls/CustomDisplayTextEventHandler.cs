// Stand-in for DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler.
namespace DevExpress.XtraEditors.Controls
{
	public delegate void CustomDisplayTextEventHandler(object sender, CustomDisplayTextEventArgs e);
}
