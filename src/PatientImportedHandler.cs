/*
 * Handler signature for a patient import, carrying import event data.
 */
using ZalleRo.AppPlatform.Patients;
namespace ZalleRo.FittingApp.Fentanix
{
    public delegate void PatientImportedHandler(object sender, PatientImportEventArgs e);
}
