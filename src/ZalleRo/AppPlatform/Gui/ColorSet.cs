namespace ZalleRo.AppPlatform.Gui
{
    /// <summary>
    /// Colour source sets: system, web or custom.
    /// </summary>
    public enum ColorSet
    {
        System,
        Web,
        Custom
    }
}
