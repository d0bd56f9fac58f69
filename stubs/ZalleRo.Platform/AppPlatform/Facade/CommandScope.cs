// Stand-in for a facade command in progress. Commands started inside another one belong to it. When the
// outermost command ends after a change of the client data, of the fine tuning of its fittings, of their settings,
// feedback test results or learnt values applied (CurrentPatient.CaptureSettings), it becomes one entry of the undo list, and,
// unless it is silent, the GUI is told (AfterInvokeCommand). A command changing the accessories marks the client unsaved.
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.GUIResource;

namespace ZalleRo.AppPlatform.Facade
{
	public class CommandScope : ICommandCaller
	{
		private readonly FacadeRoot _root;
		private readonly CommandScope _outer;
		private readonly bool _silent;
		private readonly CurrentPatient _patient;
		private readonly PatientStateCommand _entry;
		private readonly int _changeCount;
		private readonly FineTuningState _fineTuning;
		private readonly string _settings;
		private bool _disposed;

		public CommandScope(FacadeRoot root, CommandScope outer, Command key, Side side, bool silent)
		{
			_root = root;
			_outer = outer;
			_silent = silent;
			Key = key;
			Side = side;
			if (outer != null)
				return;
			_patient = root.PatientNodeImpl.Current;
			_changeCount = _patient.ChangeCount;
			_fineTuning = _patient.CaptureFineTuning();
			_settings = _patient.CaptureSettings();
			CommandNode node = root.HistoryNodeImpl.CommandNodeImpl;
			_entry = new PatientStateCommand(node, key.ToString(), side, _patient, _patient.Record.Clone(), _fineTuning) { SettingsBefore = _settings };
			if (node.TakeGuiSnapshot != null)
				node.TakeGuiSnapshot(key, _entry);
		}

		public Command Key { get; private set; }
		public Side Side { get; private set; }

		public CommandScope Outer
		{
			get { return _outer; }
		}

		public void Dispose()
		{
			if (_disposed)
				return;
			_disposed = true;
			_root.EndCommand(this);
			if (Key == Command.ChangeAccUpdateOff)
				// the module changes the client's choice of accessories only inside this command
				_root.PatientNodeImpl.Current.AccessoriesChanged();
			if (_outer != null)
				return;
			FineTuningState fineTuning = _patient.CaptureFineTuning();
			string settings = _patient.CaptureSettings();
			if (_patient.ChangeCount != _changeCount || fineTuning.Text != _fineTuning.Text || settings != _settings)
			{
				// a record not changed by the command is left as it is (setting it counts as a change of the client)
				_entry.Done(_patient.ChangeCount != _changeCount ? _patient.Record.Clone() : null, fineTuning);
				_entry.SettingsAfter = settings;
				_root.HistoryNodeImpl.CommandNodeImpl.Add(_entry);
			}
			if (!_silent)
				_root.FireEvent(_root, new WorkflowEventArgs(WorkflowEventArgs.EAction.AfterInvokeCommand, Key) { Side = Side });
		}
	}
}
