namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Handler signature for a selected shell colour change, taking sender and arguments.
    /// </summary>
    public delegate void SelectedShellColorEventHandler(object sender, SelectedShellColorChangedEventArgs args);
}
