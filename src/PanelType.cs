namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Three panel kinds: picture, curves or modifications.
    /// </summary>
    public enum PanelType
    {
        Picture,
        Curves,
        Modifications
    }
}
