/*
 * Recalculation dialog contract: callers set the sides, program ID, reset choices and extended
 * range, then call ShowDialog, which returns a DialogResult, and Dispose.
 */
using ZalleRo.AppFramework;
using System.Windows.Forms;

namespace ZalleRo.FittingApp.Fentanix
{
    public interface IFormRecalculate
    {
        Side Sides { get; set; }
        ushort ProgramID { get; set; }
        bool ResetHI { get; set; }
        bool ResetProgramOptions { get; set; }
        bool ResetFineTuning { get; set; }
        bool ResetFeedbackThreshold { get; set; }
        bool ExtendedRangeEnabled { get; set; }
        DialogResult ShowDialog();
        void Dispose();
    }
}
