namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Handler signature for parameter changes, taking sender and event data.
    /// </summary>
    public delegate void ParamChangedEventHandler(object sender, ParamChangedEventArgs e);
}
