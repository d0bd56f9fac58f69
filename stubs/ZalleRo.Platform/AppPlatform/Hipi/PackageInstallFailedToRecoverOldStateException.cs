// Stand-in for the platform's error that the failed install could not bring the instrument back to its old firmware.
namespace ZalleRo.AppPlatform.Hipi
{
	public class PackageInstallFailedToRecoverOldStateException : PackageInstallFailedException
	{
		public PackageInstallFailedToRecoverOldStateException(string message) : base(message)
		{
		}
	}
}
