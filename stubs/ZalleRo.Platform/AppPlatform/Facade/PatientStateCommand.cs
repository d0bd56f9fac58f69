// Stand-in for a facade command on the client data: undo and redo swap the client record
// before and after the command.
using ZalleRo.AppFramework;

namespace ZalleRo.AppPlatform.Facade
{
	public class PatientStateCommand : ICommand
	{
		private readonly CurrentPatient _patient;
		private readonly PatientRecord _before;
		private readonly PatientRecord _after;

		public PatientStateCommand(string description, Side side, CurrentPatient patient, PatientRecord before, PatientRecord after)
		{
			Description = description;
			Side = side;
			_patient = patient;
			_before = before;
			_after = after;
		}

		public string Description { get; private set; }
		public Side Side { get; private set; }

		public void Undo()
		{
			_patient.Record = _before.Clone();
		}

		public void Redo()
		{
			_patient.Record = _after.Clone();
		}
	}
}
