// Stand-in for the framework's version lookup of system components.
using System;
using System.Diagnostics;
using System.IO;

namespace ZalleRo.AppFramework.Utils.CommonTools
{
	public static class DllVersion
	{
		/// <summary>Major.minor of the Windows background transfer service (qmgr.dll); 0 when it is not installed.</summary>
		public static double GetBITSVersion()
		{
			string qmgr = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), "qmgr.dll");
			if (!File.Exists(qmgr))
				return 0d;
			FileVersionInfo info = FileVersionInfo.GetVersionInfo(qmgr);
			return info.FileMajorPart + info.FileMinorPart / 10d;
		}
	}
}
