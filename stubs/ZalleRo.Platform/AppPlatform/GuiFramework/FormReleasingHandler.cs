// Stand-in for the platform's handler of the form manager's FormReleasing event.
namespace ZalleRo.AppPlatform.GuiFramework
{
	public delegate void FormReleasingHandler(object sender, FormReleasingEventArgs e);
}
