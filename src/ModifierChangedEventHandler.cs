namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Handler signature for modifier changes, taking sender and event data.
    /// </summary>
    public delegate void ModifierChangedEventHandler(object sender, ModifierChangedEventArgs e);
}
