namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Tubing kinds stored in a byte; Standard is zero.
    /// </summary>
    public enum Tubing : byte
    {
        Standard,
        Slim,
    }
}
