// Stand-in for DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler.
namespace DevExpress.XtraEditors.Controls
{
	public delegate void ConvertEditValueEventHandler(object sender, ConvertEditValueEventArgs e);
}
