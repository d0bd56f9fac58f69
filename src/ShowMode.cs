namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Display policy: never, always, or only when the result is not OK.
    /// </summary>
    public enum ShowMode
    {
        Never,
        Always,
        OnlyIfNok
    }
}
