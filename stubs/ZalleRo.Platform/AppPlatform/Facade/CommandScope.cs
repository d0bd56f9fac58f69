// Stand-in for a facade command in progress. Commands started inside another one belong to it; when the
// outermost undoable command ends after a change of the client data, it becomes one entry of the undo list.
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.GUIResource;

namespace ZalleRo.AppPlatform.Facade
{
	public class CommandScope : ICommandCaller
	{
		private readonly FacadeRoot _root;
		private readonly CommandScope _outer;
		private readonly CurrentPatient _patient;
		private readonly PatientStateCommand _entry;
		private readonly int _changeCount;
		private bool _disposed;

		public CommandScope(FacadeRoot root, CommandScope outer, Command key, Side side, bool undoable)
		{
			_root = root;
			_outer = outer;
			Key = key;
			Side = side;
			if (outer != null || !undoable)
				return;
			_patient = (CurrentPatient)root.PatientNodeImpl.GetCurrentPatient();
			_changeCount = _patient.ChangeCount;
			CommandNode node = root.HistoryNodeImpl.CommandNodeImpl;
			_entry = new PatientStateCommand(node, key.ToString(), side, _patient, _patient.Record.Clone());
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
			if (_entry != null && _patient.ChangeCount != _changeCount)
			{
				_entry.Done(_patient.Record.Clone());
				_root.HistoryNodeImpl.CommandNodeImpl.Add(_entry);
			}
		}
	}
}
