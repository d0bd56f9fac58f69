// Stand-in for the platform's popup menu, a DevExpress popup menu of bar items.
namespace ZalleRo.AppPlatform.Gui
{
	public class PopupMenu : DevExpress.XtraBars.PopupMenu
	{
	}
}
