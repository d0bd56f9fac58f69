namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Callback that takes only a text string when the program type changes.
    /// </summary>
    public delegate void ProgramTypeChangedDelegate(string text);
}
