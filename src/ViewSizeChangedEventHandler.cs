namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Handler signature for view size changes, taking sender and event data.
    /// </summary>
    public delegate void ViewSizeChangedEventHandler(object sender, ViewSizeChangedEventArgs e);
}
