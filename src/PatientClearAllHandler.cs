namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Handler signature for clearing all patients, using plain EventArgs.
    /// </summary>
    public delegate void PatientClearAllHandler(object sender, System.EventArgs e);
}
