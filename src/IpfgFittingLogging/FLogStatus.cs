namespace ZalleRo.FittingApp.Fentanix.IpfgFittingLogging
{
    /// <summary>
    /// Fitting log lifecycle states; None is last, with value 4.
    /// </summary>
    public enum FLogStatus
    {
        Logging,
        Logged,
        Uploading,
        UploadCancelled,
        None
    }
}
