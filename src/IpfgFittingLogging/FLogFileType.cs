namespace ZalleRo.FittingApp.Fentanix.IpfgFittingLogging
{
    /// <summary>
    /// Log file kinds with explicit values 0 to 6; Undef is 100.
    /// </summary>
    public enum FLogFileType
    {
        Header = 0,
        FALog = 1,
        FSLog = 2,
        DumpPat = 3,
        DumpHi = 4,
        FAS = 5,
        DumpNoah = 6,
        Undef = 100,
    }
}
