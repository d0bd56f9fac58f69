// Stand-in for DevExpress.XtraEditors.ListBoxDrawItemEventHandler.
namespace DevExpress.XtraEditors
{
	public delegate void ListBoxDrawItemEventHandler(object sender, ListBoxDrawItemEventArgs e);
}
