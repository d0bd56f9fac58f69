// Stand-in for the framework's Windows main versions.
namespace ZalleRo.AppFramework
{
	public enum WindowsMainVersion
	{
		Unknown,
		NT351,
		NT4,
		Win2k,
		XP,
		Vista,
		Win7,
		Win8,
		Win10
	}
}
