// Stand-in for a facade command on the client data: undo and redo swap the client record (where the command changed it),
// the programs (where a snapshot restored changed them), the fine tuning of the fittings and their settings before and after
// the command, between the GUI's snapshot callbacks.
using System;
using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.GuiFramework;

namespace ZalleRo.AppPlatform.Facade
{
	public class PatientStateCommand : ICommand, ICompositeCommand
	{
		private readonly CommandNode _node;
		private readonly CurrentPatient _patient;
		private readonly PatientRecord _before;
		private PatientRecord _after;
		private readonly FineTuningState _fineTuningBefore;
		private FineTuningState _fineTuningAfter;

		public PatientStateCommand(CommandNode node, string description, Side side, CurrentPatient patient, PatientRecord before)
			: this(node, description, side, patient, before, null)
		{
		}

		public PatientStateCommand(CommandNode node, string description, Side side, CurrentPatient patient, PatientRecord before, FineTuningState fineTuningBefore)
		{
			_fineTuningBefore = fineTuningBefore;
			_node = node;
			Description = description;
			Side = side;
			_patient = patient;
			_before = before;
		}

		public string Description { get; private set; }
		public Side Side { get; private set; }
		public Guid GuiSnapshotId { get; set; }
		/// <summary>The settings before and after the command (CurrentPatient.CaptureSettings); null leaves them.</summary>
		public string SettingsBefore { get; set; }
		public string SettingsAfter { get; set; }
		/// <summary>Each side's programs before and after the command (CurrentPatient.SidesProgramsText), taken back before the fine tuning; null leaves them.</summary>
		public string ProgramsBefore { get; set; }
		public string ProgramsAfter { get; set; }

		/// <summary>Records the client data at the end of the command.</summary>
		public void Done(PatientRecord after)
		{
			_after = after;
		}

		/// <summary>Records the client data and the fine tuning at the end of the command.</summary>
		public void Done(PatientRecord after, FineTuningState fineTuningAfter)
		{
			_after = after;
			_fineTuningAfter = fineTuningAfter;
		}

		public void Undo()
		{
			Restore(_before, ProgramsBefore, _fineTuningBefore, SettingsBefore, true);
		}

		public void Redo()
		{
			Restore(_after, ProgramsAfter, _fineTuningAfter, SettingsAfter, false);
		}

		private void Restore(PatientRecord state, string programs, FineTuningState fineTuning, string settings, bool undo)
		{
			if (_node.PreRestoreGuiSnapshot != null)
				_node.PreRestoreGuiSnapshot(GuiSnapshotId, undo);
			if (_after != null)
				_patient.Record = state.Clone();
			_patient.RestoreSidesPrograms(programs);
			_patient.RestoreFineTuning(fineTuning);
			_patient.RestoreSettings(settings);
			if (_node.RestoreGuiSnapshot != null)
				_node.RestoreGuiSnapshot(GuiSnapshotId, undo);
		}
	}
}
