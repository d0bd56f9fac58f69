// Stand-in for the handlers of the event raised when an imported client is already stored.
namespace ZalleRo.AppPlatform.Patients
{
	public delegate void PatientRecordConflictEventHandler(object sender, PatientRecordConflictEventArgs e);
}
