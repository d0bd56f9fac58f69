namespace ZalleRo.FittingApp.Fentanix.IpfgFittingLogging
{
    /// <summary>
    /// Three choices for cancelled uploads: restore, keep or delete.
    /// </summary>
    public enum CancelUploadsOption
    {
        Restore,
        Keep,
        Delete
    }
}
