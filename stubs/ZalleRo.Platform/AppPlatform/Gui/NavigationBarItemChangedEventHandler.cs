// Stand-in for the platform's navigation bar selection event handler.
namespace ZalleRo.AppPlatform.Gui
{
	public delegate void NavigationBarItemChangedEventHandler(object sender, NavigationBarItemChangedEventArgs e);
}
