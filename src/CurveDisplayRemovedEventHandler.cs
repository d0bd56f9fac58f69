namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Handler signature raised when a curve display is removed.
    /// </summary>
    public delegate void CurveDisplayRemovedEventHandler(object sender, CurveDisplayEventArgs e);
}
