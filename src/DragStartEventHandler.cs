namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Handler signature for drag start, taking sender and start data.
    /// </summary>
    public delegate void DragStartEventHandler(object sender, DragStartEventArgs e);
}
