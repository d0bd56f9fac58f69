namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Handler signature for coupling code changes, carrying sender and event data.
    /// </summary>
    public delegate void CouplingCodeChangedHandler(object sender, CouplingCodeChangedEventArgs eventArgs);
}
