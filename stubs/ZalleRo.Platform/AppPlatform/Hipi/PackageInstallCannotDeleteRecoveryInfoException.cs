// Stand-in for the platform's error that the recovery information of a finished install could not be deleted.
using System;

namespace ZalleRo.AppPlatform.Hipi
{
	public class PackageInstallCannotDeleteRecoveryInfoException : Exception
	{
		public PackageInstallCannotDeleteRecoveryInfoException(string path) : base(path)
		{
			Path = path;
		}

		/// <summary>The file or folder that holds the recovery information.</summary>
		public string Path { get; private set; }
	}
}
