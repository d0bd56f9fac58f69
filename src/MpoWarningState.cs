namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Internal MPO warning state; the default NotSet means no warning has been shown.
    /// </summary>
    internal enum MpoWarningState
    {
        NotSet,
        WarningDisplayed
    }
}
