// Stand-in for the platform's kinds of Windows hook (the values of SetWindowsHookEx's idHook).
namespace ZalleRo.AppPlatform.GuiFramework
{
	public enum HookType
	{
		WH_KEYBOARD = 2
	}
}
