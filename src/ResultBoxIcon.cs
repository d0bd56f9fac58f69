namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Icons a result box can show; None is the default.
    /// </summary>
    public enum ResultBoxIcon
    {
        None,
        Error,
        Check,
        Warning,
        Yes,
        No,
        Question
    }
}
