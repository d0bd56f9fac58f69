namespace ZalleRo.FittingApp.Fentanix.IpfgForms
{
    /// <summary>
    /// Internal kinds of support file: log, config or patient.
    /// </summary>
    internal enum SupportFileType
    {
        Log,
        Config,
        Patient
    }
}
