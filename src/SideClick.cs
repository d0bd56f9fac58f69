namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Handler signature for side clicks, taking sender and side click data.
    /// </summary>
    public delegate void SideClickEvent(object sender, SideClickEventArgs e);
}
