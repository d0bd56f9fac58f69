namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Chooses the first or second result box button as the default.
    /// </summary>
    public enum ResultBoxDefaultButton
    {
        Button1,
        Button2
    }
}
