// Stand-in for the facade's history of the current client: sessions, snapshots and the command list.
namespace ZalleRo.AppPlatform.Facade
{
	public interface IHistoryNode
	{
		ICommandNode GetCommandNode();
		ISessionNode[] SessionsForCurrentPatient { get; }
		bool CanTakeSnapshot { get; }
		ISnapshotNode AddSnapshot(string name, string description);
		void RestoreSnapshot(ISnapshotNode snapshot);
		void DeleteSnapshot(ISnapshotNode snapshot);
		void DeleteSession(int sessionId);
	}
}
