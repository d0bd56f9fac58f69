// Stand-in for the platform's numbers of the Windows messages.
namespace ZalleRo.AppPlatform.Gui
{
	public static class Win32Message
	{
		public const int WM_KEYDOWN = 0x0100;
	}
}
