/*
 * Internal support mail sizes, running from slim to complete.
 */
using ZalleRo.AppFramework;
namespace ZalleRo.FittingApp.Fentanix.IpfgForms
{
    internal enum SupportMailType
    {
        Slim,
        Medium,
        Complete
    }
}
