// Stand-in for the platform's process helpers.
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace ZalleRo.AppPlatform.Utilities
{
	public static class ProcessHelper
	{
		/// <summary>The 8.3 short form of an existing path on Windows; otherwise the full path as given.</summary>
		public static string GetShortName(string path)
		{
			if (string.IsNullOrEmpty(path) || !(File.Exists(path) || Directory.Exists(path)))
				return path;
			if (!RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
				return Path.GetFullPath(path);
			StringBuilder shortPath = new StringBuilder(260);
			uint length = GetShortPathName(path, shortPath, (uint)shortPath.Capacity);
			return length == 0 || length > shortPath.Capacity ? path : shortPath.ToString();
		}

		[DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
		private static extern uint GetShortPathName(string longPath, StringBuilder shortPath, uint bufferLength);
	}
}
