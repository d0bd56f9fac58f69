namespace ZalleRo.AppPlatform.Gui
{
    /// <summary>
    /// Three colour axis choices with lower-case names: red, blue and green.
    /// </summary>
    public enum ZAxis
    {
        red,
        blue,
        green
    }
}
