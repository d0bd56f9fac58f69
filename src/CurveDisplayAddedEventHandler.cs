namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Handler signature raised when a curve display is added.
    /// </summary>
    public delegate void CurveDisplayAddedEventHandler(object sender, CurveDisplayEventArgs e);
}
