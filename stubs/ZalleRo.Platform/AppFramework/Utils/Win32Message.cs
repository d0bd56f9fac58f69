// Stand-in for the framework's window message ids.
namespace ZalleRo.AppFramework.Utils
{
	public static class Win32Message
	{
		public const int WM_KEYDOWN = 0x0100;
	}
}
