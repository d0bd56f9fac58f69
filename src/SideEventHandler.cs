namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Handler signature for side events, taking sender and side data.
    /// </summary>
    public delegate void SideEventHandler(object sender, SideEventArgs e);
}
