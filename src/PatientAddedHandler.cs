namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Handler signature for an added patient, carrying patient data.
    /// </summary>
    public delegate void PatientAddedHandler(object sender, PatientEventArgs e);
}
