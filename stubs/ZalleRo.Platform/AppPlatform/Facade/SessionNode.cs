// Stand-in for one fitting session of a client, with the snapshots taken in it.
using System;
using System.Collections.Generic;

namespace ZalleRo.AppPlatform.Facade
{
	public class SessionNode : ISessionNode
	{
		private readonly List<SnapshotNode> _snapshots = new List<SnapshotNode>();

		public SessionNode()
		{
			Id = Guid.NewGuid();
			Timestamp = DateTime.Now;
		}

		public Guid Id { get; internal set; }
		public DateTime Timestamp { get; set; }

		public ISnapshotNode[] Snapshots
		{
			get { return _snapshots.ToArray(); }
		}

		public void Add(SnapshotNode snapshot)
		{
			_snapshots.Add(snapshot);
		}

		public SnapshotNode Find(Guid snapshotId)
		{
			return _snapshots.Find(s => s.Id == snapshotId);
		}

		public void DeleteSnapshot(Guid snapshotId)
		{
			SnapshotNode snapshot = Find(snapshotId);
			if (_snapshots.Remove(snapshot))
				snapshot.History.KeepSessions();
		}
	}
}
