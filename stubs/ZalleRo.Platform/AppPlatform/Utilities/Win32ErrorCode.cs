// Stand-in for the platform's Win32 error codes.
namespace ZalleRo.AppPlatform.Utilities
{
	public enum Win32ErrorCode
	{
		ERROR_SUCCESS = 0,
		ERROR_FILE_NOT_FOUND = 2,
		ERROR_PATH_NOT_FOUND = 3,
		ERROR_ACCESS_DENIED = 5
	}
}
