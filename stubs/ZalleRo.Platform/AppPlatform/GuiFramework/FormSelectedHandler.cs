// Stand-in for the platform's handler of the form manager's FormSelected event.
namespace ZalleRo.AppPlatform.GuiFramework
{
	public delegate void FormSelectedHandler(object sender, FormSelectedEventArgs e);
}
