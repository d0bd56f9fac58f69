// Stand-in for the platform's handler of the form manager's FormSelecting event.
namespace ZalleRo.AppPlatform.GuiFramework
{
	public delegate void FormSelectingHandler(object sender, FormSelectingEventArgs e);
}
