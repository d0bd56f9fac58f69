// Stand-in for a snapshot of the client's fitting state within a session.
using System;

namespace ZalleRo.AppPlatform.Facade
{
	public interface ISnapshotNode
	{
		Guid Id { get; }
		DateTime Timestamp { get; }
		string Name { get; set; }
		string Description { get; set; }
		string UserName { get; }

		/// <summary>Makes the snapshot's state the current one; undoable puts that on the undo list.</summary>
		void Restore(bool undoable);
	}
}
