// Stand-in for the GUI's callbacks around the restore of a form snapshot on undo or redo.
using System;

namespace ZalleRo.AppPlatform.Facade
{
	public delegate void RestoreGuiSnapshotDelegate(Guid guiSnapshotId, bool undo);
}
