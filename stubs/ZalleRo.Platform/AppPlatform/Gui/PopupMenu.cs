// Stand-in for the platform's popup menu: the bar manager's popup menu, opened by the platform's drop-down buttons.
namespace ZalleRo.AppPlatform.Gui
{
	public class PopupMenu : DevExpress.XtraBars.PopupMenu
	{
	}
}
