namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Handler signature for new patient search results, carrying patient data.
    /// </summary>
    public delegate void NewPatientSearchResultHandler(object sender, PatientsEventArgs e);
}
