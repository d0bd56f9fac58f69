// Stand-in for the platform's error that recovering an instrument from an interrupted install failed.
namespace ZalleRo.AppPlatform.Hipi
{
	public class PackageInstallFailedToRecoverException : PackageInstallFailedException
	{
		public PackageInstallFailedToRecoverException(string message) : base(message)
		{
		}
	}
}
