namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Handler signature for a selected instrument, taking sender and arguments.
    /// </summary>
    public delegate void SelectedHiEventHandler(object sender, SelectedHiEventArgs args);
}
