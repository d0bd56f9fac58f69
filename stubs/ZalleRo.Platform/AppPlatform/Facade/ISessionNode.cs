// Stand-in for one fitting session of a client and its snapshots.
using System;

namespace ZalleRo.AppPlatform.Facade
{
	public interface ISessionNode
	{
		Guid Id { get; }
		DateTime Timestamp { get; }
		ISnapshotNode[] Snapshots { get; }
		void DeleteSnapshot(Guid snapshotId);
	}
}
