// Stand-in for the platform's popup menu: a DevExpress popup menu of bar items (src/ sets its LinksPersistInfo and
// Manager), which is a ContextMenuStrip, so a button's DropDownMenu takes it.
namespace ZalleRo.AppPlatform.Gui
{
	public class PopupMenu : DevExpress.XtraBars.PopupMenu
	{
	}
}
