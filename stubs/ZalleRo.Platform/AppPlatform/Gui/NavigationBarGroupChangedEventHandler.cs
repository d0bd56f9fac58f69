// Stand-in for the platform's handler raised after a navigation bar group opened or closed.
namespace ZalleRo.AppPlatform.Gui
{
	public delegate void NavigationBarGroupChangedEventHandler(object sender, NavigationBarGroupChangedEventArgs e);
}
