
/*
 * Fitting status triggers; None is 100, apart from the values 0 to 7.
 */
namespace ZalleRo.FittingApp.Fentanix.IpfgFittingLogging
{
    public enum Trigger
    {
        Start,
        ReadHI,
        SaveHI,
        SaveDB,
        End,
        HiOptionsChanged,
        Precalc,
        Precalc2,
        None = 100
    }
}
