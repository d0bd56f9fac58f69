// Stand-in for the platform's message box event handler.
namespace ZalleRo.AppPlatform.Gui
{
	public delegate void MsgBoxHandler(object sender, MsgBoxArgs args);
}
