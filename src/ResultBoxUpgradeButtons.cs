namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Three upgrade prompt kinds: mandatory, recommended or required for a feature.
    /// </summary>
    public enum ResultBoxUpgradeButtons
    {
        UpgradeMandatory,
        UpgradeRecommended,
        UpgradeRequiredForFeature
    }
}
