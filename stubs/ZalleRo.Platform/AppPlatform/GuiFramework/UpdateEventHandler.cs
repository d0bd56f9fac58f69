// Stand-in for the platform's handler of a form's data update.
namespace ZalleRo.AppPlatform.GuiFramework
{
	public delegate void UpdateEventHandler(object sender, UpdateEventArgs e);
}
