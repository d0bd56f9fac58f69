// Stand-in for the platform's handler of a navigation bar group that was expanded or collapsed.
namespace ZalleRo.AppPlatform.Gui
{
	public delegate void NavigationBarGroupChangedEventHandler(object sender, NavigationBarGroupChangedEventArgs e);
}
