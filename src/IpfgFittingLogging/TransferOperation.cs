namespace ZalleRo.FittingApp.Fentanix.IpfgFittingLogging
{
    /// <summary>
    /// Three file transfer operations: send, export and delete.
    /// </summary>
    public enum TransferOperation
    {
        Send,
        Export,
        Delete,
    }
}
