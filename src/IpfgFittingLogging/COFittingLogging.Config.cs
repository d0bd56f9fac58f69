using ZalleRo.AppFramework;

namespace ZalleRo.FittingApp.Fentanix.IpfgFittingLogging
{
    /// <summary>
    /// Configuration items for fitting logging and for enabling fitting assessment.
    /// </summary>
    public enum FLogConfigItem
    {
        LogAllFittingActions,
        LogFittingActions,
        LogFittingStatus,
        EnableFittingAssessment
    }
}
