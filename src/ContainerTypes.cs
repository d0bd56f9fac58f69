/*
 * Three container modes; the default zero value is StandardContainer.
 */
namespace ZalleRo.FittingApp.Fentanix
{
    public enum ContainerTypes
    {
        StandardContainer,
        WizardContainer,
        NoContainer
    }
}
