// Stand-in for the facade's history of the current client: sessions, snapshots and the command list.
using System;

namespace ZalleRo.AppPlatform.Facade
{
	public interface IHistoryNode
	{
		ICommandNode GetCommandNode();
		ISessionNode[] SessionsForCurrentPatient { get; }
		bool CanTakeSnapshot { get; }
		/// <summary>Takes a snapshot of the client data into the open session; returns its id.</summary>
		Guid AddSnapshot(string name, string description);
		void RestoreSnapshot(Guid snapshotId);
		void DeleteSnapshot(Guid snapshotId);
		void DeleteSession(Guid sessionId);
	}
}
