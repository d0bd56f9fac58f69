namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Describes the coupling code state.
    /// </summary>
    public enum CouplingCodeState
    {
        /// <summary>
        /// Validation progress of an entered coupling code, ending with Valid.
        /// </summary>
        NoCodeUsed,
        Undefined = NoCodeUsed,
        NotSet,
        ValidationNotSet = NotSet,
        NotComplete,
        InvalidCode,
        CannotApplyToHi,
        Valid
    }
}
