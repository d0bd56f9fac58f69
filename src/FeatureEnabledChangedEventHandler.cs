namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Handler signature for feature enable changes, taking sender and event data.
    /// </summary>
    public delegate void FeatureEnabledChangedEventHandler(object sender, FeatureEnabledChangedEventArgs e);	
}
