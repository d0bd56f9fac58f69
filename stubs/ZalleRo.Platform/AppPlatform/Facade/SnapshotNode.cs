// Stand-in for a snapshot: a copy of the client record, of the fine tuning and of each side's feedback test result and
// learnt values applied, taken at a point in time.
using System;

namespace ZalleRo.AppPlatform.Facade
{
	public partial class SnapshotNode : ISnapshotNode
	{
		private readonly HistoryNode _history;

		public SnapshotNode(HistoryNode history, Guid id, string name, string description, PatientRecord state)
		{
			_history = history;
			Id = id;
			Name = name;
			Description = description;
			State = state;
			Timestamp = DateTime.Now;
			UserName = Environment.UserName;
		}

		public Guid Id { get; private set; }
		public DateTime Timestamp { get; private set; }
		public string Name { get; set; }
		public string Description { get; set; }
		public string UserName { get; private set; }

		public void Restore(bool undoable)
		{
			_history.Restore(this, undoable);
		}

		/// <summary>The client data at the time of the snapshot.</summary>
		public PatientRecord State { get; private set; }

		/// <summary>The fine tuning of the client's fittings at the time of the snapshot.</summary>
		public FineTuningState FineTuning { get; set; }

		/// <summary>Each side's feedback test result and learnt values applied at the time of the snapshot (CurrentPatient.SidesFollowUpText).</summary>
		public string FollowUp { get; set; }
	}
}
