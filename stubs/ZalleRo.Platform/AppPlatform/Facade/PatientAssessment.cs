// Stand-in for the current client's assessment: its COSI session is kept in the client record.
using ZalleRo.AppPlatform.Assessment;

namespace ZalleRo.AppPlatform.Facade
{
	public class PatientAssessment : IAssessment, ICosi
	{
		private readonly CurrentPatient _patient;

		public PatientAssessment(CurrentPatient patient)
		{
			_patient = patient;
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
			_patient.UpdatePersonalData();
		}
	}
}
