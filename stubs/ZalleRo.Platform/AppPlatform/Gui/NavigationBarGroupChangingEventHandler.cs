// Stand-in for the platform's handler of a navigation bar group about to be expanded or collapsed.
namespace ZalleRo.AppPlatform.Gui
{
	public delegate void NavigationBarGroupChangingEventHandler(object sender, NavigationBarGroupChangingEventArgs e);
}
