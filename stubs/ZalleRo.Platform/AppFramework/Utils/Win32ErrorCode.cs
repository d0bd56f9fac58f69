// Stand-in for the platform's Win32 error codes (the native error numbers of a Win32Exception).
namespace ZalleRo.AppFramework.Utils
{
	public enum Win32ErrorCode
	{
		ERROR_FILE_NOT_FOUND = 2
	}
}
