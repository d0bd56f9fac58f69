namespace ZalleRo.AppPlatform.Gui
{
    /// <summary>
    /// Handler signature for colour changes, taking sender and colour event data.
    /// </summary>
    public delegate void ColorChangedEventHandler(object sender, ColorChangedEventArgs e);
}
