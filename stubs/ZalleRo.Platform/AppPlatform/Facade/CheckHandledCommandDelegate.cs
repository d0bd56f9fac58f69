// Stand-in for the GUI's check whether it can undo a command (and how to describe it).
using System;

namespace ZalleRo.AppPlatform.Facade
{
	public delegate bool CheckHandledCommandDelegate(Guid guiSnapshotId, ref string description);
}
