/*
 * Acoustic parameter kinds stored in a byte; Undef is 0xff, apart from the values 0 to 7.
 */
namespace ZalleRo.FittingApp.Fentanix
{
    public enum AcParamType : byte
    {
        Tubing,
        DomeShell,
        Vent,
        Hook,
        Horn,
        UnitSize,
        Shell,
        Receiver,
        Undef = 0xff
    }
}
