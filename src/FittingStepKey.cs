/*
 * Keys for the fitting steps, each given an explicit integer value.
 */
namespace ZalleRo.FittingApp.Fentanix
{
    public enum FittingStepKey
    {
        Client=0,
        ClientEntry=1,
        Audiogram=2,
        Instruments=3,
        Feedback=4,
        AcousticParams=5,
        Fitting=6,
        DataLoggingOverview=7,
        DataLoggingUserPreference=8,
        EndFitting=9,
        InstructionMovies=10,
        AccessorySynchronization=11,
        /// <summary>
        /// Undefined is 12 and comes after every real step.
        /// </summary>
        Undefined=12,
    }
}
