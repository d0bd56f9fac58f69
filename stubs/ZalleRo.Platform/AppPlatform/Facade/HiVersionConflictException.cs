// Stand-in for the platform's error that the fitting uses features the connected instrument version lacks.
using System;
using System.Collections.Generic;
using ZalleRo.AppFramework;

namespace ZalleRo.AppPlatform.Facade
{
	public class HiVersionConflictException : Exception
	{
		private readonly List<HiVersionConflict>[] _conflicts = { new List<HiVersionConflict>(), new List<HiVersionConflict>() };

		public HiVersionConflictException() : base("Msg.HiVersionConflict")
		{
			SideHiUpgradeRequired = Side.NotSet;
		}

		public bool IsCancelled { get; set; }
		public Side SideHiUpgradeRequired { get; set; }

		public void Add(Side side, HiVersionConflict conflict)
		{
			_conflicts[(int)side].Add(conflict);
		}

		public HiVersionConflictList GetConflicts(Side side)
		{
			if (side == Side.Both) {
				List<HiVersionConflict> all = new List<HiVersionConflict>(_conflicts[0]);
				all.AddRange(_conflicts[1]);
				return new HiVersionConflictList(all);
			}
			return new HiVersionConflictList(_conflicts[(int)side]);
		}

		public bool HasConflictsOfAtLeast(Side side, HiVersionConflictSeverity severity)
		{
			return GetConflicts(side).GetConflictsOfAtLeast(severity).Conflicts.Length > 0;
		}
	}
}
