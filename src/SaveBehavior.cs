namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Save modes: force or skip the dialog, do not save, or normal.
    /// </summary>
    public enum SaveBehavior
    {
        ForceDialog,
        SkipDialog,
        NoSave,
        Normal
    }
}
