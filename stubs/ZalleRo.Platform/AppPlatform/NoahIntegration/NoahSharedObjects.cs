// Stand-in for what the module shares with the Noah integration: whether Noah's actions are dumped and
// where to (both asked when a dump is written).
using System;

namespace ZalleRo.AppPlatform.NoahIntegration
{
	public static class NoahSharedObjects
	{
		public static Func<bool> IsNoahActionDumpEnabled { get; set; }
		public static Func<string> GetNoahDumpFileName { get; set; }

		/// <summary>The file to dump Noah's actions to; null when dumping is off.</summary>
		public static string DumpFileName
		{
			get { return IsNoahActionDumpEnabled != null && IsNoahActionDumpEnabled() && GetNoahDumpFileName != null ? GetNoahDumpFileName() : null; }
		}
	}
}
