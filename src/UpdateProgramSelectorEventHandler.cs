namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Handler signature for program selector updates, taking sender and event data.
    /// </summary>
    public delegate void UpdateProgramSelectorEventHandler(object sender, UpdateProgramSelectorEventArgs e);
}
