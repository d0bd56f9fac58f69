namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Handler signature for save events, taking sender and save data.
    /// </summary>
    public delegate void SaveEventHandler(object sender, SaveEventArgs e);
}
