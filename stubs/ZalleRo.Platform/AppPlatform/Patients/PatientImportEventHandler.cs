// Stand-in for the handlers of the events about imported clients.
namespace ZalleRo.AppPlatform.Patients
{
	public delegate void PatientImportEventHandler(object sender, PatientImportEventArgs e);
}
