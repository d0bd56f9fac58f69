namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Handler signature for a deleted patient, identified by Guid event data.
    /// </summary>
    public delegate void PatientDeletedHandler(object sender, GuidEventArgs e);
}
