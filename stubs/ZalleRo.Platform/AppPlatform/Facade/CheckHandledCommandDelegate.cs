// Stand-in for the GUI's check whether it can undo a command (and how to describe it).
namespace ZalleRo.AppPlatform.Facade
{
	public delegate bool CheckHandledCommandDelegate(int guiSnapshotId, ref string description);
}
