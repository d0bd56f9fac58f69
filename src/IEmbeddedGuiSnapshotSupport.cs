namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Internal contract that hands out an embedded snapshot support object.
    /// </summary>
    interface IEmbeddedGuiSnapshotSupport
    {
        IGuiSnapshotSupport EmbeddedGuiSnapshotSupport { get; }
    }
}
