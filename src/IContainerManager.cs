namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Contract exposing one read-write ContainerTypes value for a manager.
    /// </summary>
    public interface IContainerManager
    {
        ContainerTypes ContainerType { get; set; }
    }
}
