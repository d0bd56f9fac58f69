// Stand-in for the platform's process helpers. The short (8.3) form of a path is a Windows file system
// name; where the file system has none, the full path is its own short name.
using System.IO;

namespace ZalleRo.AppFramework.Utils
{
	public static class ProcessHelper
	{
		public static string GetShortName(string path)
		{
			return Path.GetFullPath(path);
		}
	}
}
