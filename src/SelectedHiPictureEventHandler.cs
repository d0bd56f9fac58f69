namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Handler signature for a selected instrument picture change, taking sender and arguments.
    /// </summary>
    public delegate void SelectedHiPictureEventHandler(object sender, SelectedHiPictureChangedEventArgs args);
}
