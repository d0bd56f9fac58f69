// Stand-in for the platform's handler of a navigation bar selection change.
namespace ZalleRo.AppPlatform.Gui
{
	public delegate void NavigationBarItemChangedEventHandler(object sender, NavigationBarItemChangedEventArgs e);
}
