namespace ZalleRo.AppPlatform.Gui
{
    /// <summary>
    /// Orders for sorting colours, with Unsorted as the last option.
    /// </summary>
    public enum ColorSortOrder
    {
        Name,
        Brightness,
        Hue,
        Saturation,
        Distance,
        Unsorted
    }
}
