// Stand-in for the platform's command execute callback.
namespace ZalleRo.AppPlatform.GuiFramework
{
	public delegate void ExecuteHandler(IAppCommand cmd, params object[] p);
}
