namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Handler signature for program changes, taking sender and event data.
    /// </summary>
    public delegate void ProgramChangedEventHandler(object sender, ProgramChangedEventArgs e);
}
