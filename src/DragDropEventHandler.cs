namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Handler signature for drop events, taking sender and drag-drop data.
    /// </summary>
    public delegate void DragDropEventHandler(object sender, DragDropEventArgs e);
}
