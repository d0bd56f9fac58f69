// Stand-in for the platform's handler raised before a navigation bar group opens or closes.
namespace ZalleRo.AppPlatform.Gui
{
	public delegate void NavigationBarGroupChangingEventHandler(object sender, NavigationBarGroupChangingEventArgs e);
}
