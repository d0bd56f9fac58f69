// Stand-in for a snapshot: a copy of the client record, of the programs, of the fine tuning, of the settings and of each side's
// feedback test result and learnt values applied, taken at a point in time. A change of its name or description is kept in the client file.
using System;

namespace ZalleRo.AppPlatform.Facade
{
	public partial class SnapshotNode : ISnapshotNode
	{
		private string _name, _description;

		public SnapshotNode(HistoryNode history, Guid id, string name, string description, PatientRecord state)
		{
			History = history;
			Id = id;
			_name = name;
			_description = description;
			State = state;
			Timestamp = DateTime.Now;
			UserName = Environment.UserName;
		}

		public Guid Id { get; private set; }
		public DateTime Timestamp { get; internal set; }
		public string Name { get { return _name; } set { _name = value; History.KeepSessions(); } }
		public string Description { get { return _description; } set { _description = value; History.KeepSessions(); } }
		public string UserName { get; internal set; }

		/// <summary>The history of the client, which restores the snapshot (set by it for a snapshot read from the client file).</summary>
		internal HistoryNode History { get; set; }

		public void Restore(bool undoable)
		{
			History.Restore(this, undoable);
		}

		/// <summary>The client data at the time of the snapshot.</summary>
		public PatientRecord State { get; private set; }

		/// <summary>The fine tuning of the client's fittings at the time of the snapshot.</summary>
		public FineTuningState FineTuning { get; set; }

		/// <summary>Each side's feedback test result and learnt values applied at the time of the snapshot (CurrentPatient.SidesFollowUpText).</summary>
		public string FollowUp { get; set; }

		/// <summary>Each side's programs and the program manager's settings at the time of the snapshot (CurrentPatient.SidesProgramsText).</summary>
		public string Programs { get; set; }

		/// <summary>The settings of the fittings at the time of the snapshot (CurrentPatient.CaptureSettings); null (an older snapshot's) leaves them.</summary>
		public string Settings { get; set; }
	}
}
