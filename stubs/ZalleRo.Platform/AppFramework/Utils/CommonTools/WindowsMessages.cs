// Stand-in for the framework's window message ids.
namespace ZalleRo.AppFramework.Utils.CommonTools
{
	public enum WindowsMessages
	{
		WM_CREATE = 0x0001,
		WM_KILLFOCUS = 0x0008,
		WM_CLOSE = 0x0010
	}
}
