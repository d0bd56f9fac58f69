// Stand-in for the platform's list of version conflicts of one side.
using System.Collections.Generic;

namespace ZalleRo.AppPlatform.Facade
{
	public class HiVersionConflictList
	{
		private readonly List<HiVersionConflict> _conflicts = new List<HiVersionConflict>();

		public HiVersionConflictList(IEnumerable<HiVersionConflict> conflicts)
		{
			_conflicts.AddRange(conflicts);
		}

		public HiVersionConflict[] Conflicts { get { return _conflicts.ToArray(); } }

		public HiVersionConflictList GetConflictsOfAtLeast(HiVersionConflictSeverity severity)
		{
			return new HiVersionConflictList(_conflicts.FindAll(c => c.Severity >= severity));
		}
	}
}
