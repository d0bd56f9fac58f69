// Stand-in for the platform's error that installing a firmware package on an instrument failed.
using System;

namespace ZalleRo.AppPlatform.Hipi
{
	public class PackageInstallFailedException : Exception
	{
		public PackageInstallFailedException(string message) : base(message)
		{
		}
	}
}
