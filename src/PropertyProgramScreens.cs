namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Screens of a property-program flow; None is first and is the default zero value.
    /// </summary>
    public enum PropertyProgramScreens
    {
        None,
        Selection,
        USBInfo,
        USBRetry,
        USBDone,
        CheckBT,
        Welcome,
        Searching,
        FoundNone,
        FoundMany,
        FoundOne,
        FoundFailed,
        PairingExists
    }
}
