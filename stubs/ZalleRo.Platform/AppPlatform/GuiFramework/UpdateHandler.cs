// Stand-in for the platform's command update (enablement) callback.
namespace ZalleRo.AppPlatform.GuiFramework
{
	public delegate void UpdateHandler(IAppCommand cmd);
}
