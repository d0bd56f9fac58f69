namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Button sets for a result box, numbered explicitly from 0 to 3.
    /// </summary>
    public enum ResultBoxButtons
    {
        OK = 0,
        OKCancel = 1,
        YesNo = 2,
        RetryCancel = 3,
    }
}
