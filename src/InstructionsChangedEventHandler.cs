namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Handler signature for instruction changes, taking sender and event data.
    /// </summary>
    public delegate void InstructionsChangedEventHandler(object sender, InstructionsChangedEventArgs e);
}
