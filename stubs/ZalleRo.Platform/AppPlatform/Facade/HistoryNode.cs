// Stand-in for the facade's history: the saved sessions of the current client (kept in the client
// store and its file) and the open session, which collects snapshots until the client is saved.
using System;
using System.Collections.Generic;

namespace ZalleRo.AppPlatform.Facade
{
	public partial class HistoryNode : IHistoryNode
	{
		private readonly FacadeRoot _root;
		private readonly CommandNode _commandNode;
		private SessionNode _openSession;

		public HistoryNode(FacadeRoot root)
		{
			_root = root;
			_commandNode = new CommandNode(root);
			_openSession = new SessionNode();
		}

		public ICommandNode GetCommandNode()
		{
			return _commandNode;
		}

		public CommandNode CommandNodeImpl
		{
			get { return _commandNode; }
		}

		private List<SessionNode> SavedSessions
		{
			get
			{
				CurrentPatient patient = _root.PatientNodeImpl.Current;
				List<SessionNode> sessions = _root.Store.SessionsOf(patient.PatientID) ?? new List<SessionNode>();
				// the snapshots read from the client file are restored here too
				foreach (SessionNode session in sessions)
					foreach (SnapshotNode snapshot in session.Snapshots)
						snapshot.History = this;
				return sessions;
			}
		}

		/// <summary>Writes the client file with the saved sessions as they are now.</summary>
		internal void KeepSessions()
		{
			_root.Store.Save();
		}

		public ISessionNode[] SessionsForCurrentPatient
		{
			get
			{
				List<ISessionNode> sessions = new List<ISessionNode>(SavedSessions);
				if (_openSession.Snapshots.Length > 0)
					sessions.Add(_openSession);
				return sessions.ToArray();
			}
		}

		/// <summary>A snapshot needs a client to belong to.</summary>
		public bool CanTakeSnapshot
		{
			get { return (_root.PatientNodeImpl.Current).PatientID != Guid.Empty; }
		}

		public Guid AddSnapshot(string name, string description)
		{
			CurrentPatient patient = _root.PatientNodeImpl.Current;
			SnapshotNode snapshot = new SnapshotNode(this, Guid.NewGuid(), name, description, patient.Record.Clone()) { FineTuning = patient.CaptureFineTuning(), FollowUp = patient.SidesFollowUpText(),
				Programs = patient.SidesProgramsText(), Settings = patient.CaptureSettings() };
			_openSession.Add(snapshot);
			return snapshot.Id;
		}

		private SnapshotNode Find(Guid snapshotId)
		{
			SnapshotNode found = _openSession.Find(snapshotId);
			foreach (SessionNode session in SavedSessions)
				found = found ?? session.Find(snapshotId);
			return found;
		}

		public void RestoreSnapshot(Guid snapshotId)
		{
			SnapshotNode node = Find(snapshotId);
			if (node != null)
				Restore(node, false);
		}

		public void Restore(SnapshotNode node, bool undoable)
		{
			CurrentPatient patient = _root.PatientNodeImpl.Current;
			PatientRecord before = patient.Record.Clone();
			FineTuningState fineTuningBefore = patient.CaptureFineTuning();
			string settingsBefore = patient.CaptureSettings(), programsBefore = patient.SidesProgramsText();
			PatientRecord state = node.State.Clone();
			state.Sessions = patient.Record.Sessions;
			patient.Record = state;
			// the fine tuning is kept by program id: the programs first
			patient.RestoreSidesPrograms(node.Programs);
			patient.RestoreFineTuning(node.FineTuning);
			patient.RestoreSettings(node.Settings);
			patient.RestoreSidesFollowUp(node.FollowUp);
			if (undoable)
				{
				PatientStateCommand entry = new PatientStateCommand(_commandNode, node.Name, AppFramework.Side.Both, patient, before, fineTuningBefore) { SettingsBefore = settingsBefore, ProgramsBefore = programsBefore };
				entry.Done(patient.Record.Clone(), patient.CaptureFineTuning());
				entry.SettingsAfter = patient.CaptureSettings();
				entry.ProgramsAfter = patient.SidesProgramsText();
				// undoing the restore brings back the screen of the command done before it
				ZalleRo.AppPlatform.GuiFramework.ICompositeCommand last = _commandNode.CurrentCommandId < 0 ? null : _commandNode.Commands[_commandNode.CurrentCommandId] as ZalleRo.AppPlatform.GuiFramework.ICompositeCommand;
				if (last != null)
					entry.GuiSnapshotId = last.GuiSnapshotId;
				_commandNode.Add(entry);
			}
			// the module reloads its screens and open tools on these
			_root.FireEvent(_root, new WorkflowEventArgs(WorkflowEventArgs.EAction.ClientReload));
			_root.FireToolEvent(_root, new WorkflowEventArgs(WorkflowEventArgs.EAction.SnapshotRestored));
		}

		public void DeleteSnapshot(Guid snapshotId)
		{
			_openSession.DeleteSnapshot(snapshotId);
			foreach (SessionNode session in SavedSessions)
				session.DeleteSnapshot(snapshotId);
		}

		public void DeleteSession(Guid sessionId)
		{
			SavedSessions.RemoveAll(s => s.Id == sessionId);
			KeepSessions();
			if (_openSession.Id == sessionId)
				_openSession = new SessionNode();
		}

		/// <summary>Starts a new open session for a client that was just loaded.</summary>
		public void OpenSession(CurrentPatient patient)
		{
			_openSession = new SessionNode();
			_commandNode.DeleteCommands();
		}

		/// <summary>On save, the open session joins the client's saved sessions (a new one, or the last one).</summary>
		public void CloseSession(CurrentPatient patient, bool newSession)
		{
			List<SessionNode> saved = _root.Store.SessionsOf(patient.PatientID);
			if (saved == null)
				return;
			if (newSession || saved.Count == 0)
			{
				_openSession.Timestamp = DateTime.Now;
				saved.Add(_openSession);
			}
			else
			{
				foreach (ISnapshotNode s in _openSession.Snapshots)
					saved[saved.Count - 1].Add((SnapshotNode)s);
			}
			KeepSessions();
			_openSession = new SessionNode();
		}
	}
}
