// Stand-in for the current client's assessment: its COSI session is kept in the client record; an update
// changes the client only when the session differs from what it was when the assessment was taken or last updated.
using ZalleRo.AppPlatform.Assessment;

namespace ZalleRo.AppPlatform.Facade
{
	public class PatientAssessment : IAssessment, ICosi
	{
		private readonly CurrentPatient _patient;
		private Session _updated;

		public PatientAssessment(CurrentPatient patient)
		{
			_patient = patient;
			_updated = patient.Record.Cosi.Clone();
		}

		public ICosi COSI
		{
			get { return this; }
		}

		public ISession[] GetSessions()
		{
			return new ISession[] { _patient.Record.Cosi };
		}

		public void Update(Type type)
		{
			if (_updated.SameAs(_patient.Record.Cosi))
				return;
			_updated = _patient.Record.Cosi.Clone();
			_patient.UpdatePersonalData();
		}
	}
}
