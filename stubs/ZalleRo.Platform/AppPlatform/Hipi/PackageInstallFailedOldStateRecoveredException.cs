// Stand-in for the platform's error that the install failed and the instrument's old firmware was brought back.
namespace ZalleRo.AppPlatform.Hipi
{
	public class PackageInstallFailedOldStateRecoveredException : PackageInstallFailedException
	{
		public PackageInstallFailedOldStateRecoveredException(string message) : base(message)
		{
		}
	}
}
