namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Handler signature for a patient export, using plain EventArgs.
    /// </summary>
    public delegate void PatientExportedHandler(object sender, System.EventArgs e);
}
