// Stand-in for DevExpress.XtraEditors.Controls.ButtonPressedEventHandler.
namespace DevExpress.XtraEditors.Controls
{
	public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);
}
