// Stand-in for the platform's request of a recalculation: sides, program, measurement and what to reset.
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.AppPlatform.Facade
{
	public class Recalculation
	{
		public Side side = Side.Both;
		/// <summary>The measurement per side, [0] left, [1] right; None where the caller doesn't choose.</summary>
		public AudiogramType[] audiogramType = { AudiogramType.None, AudiogramType.None };

		/// <summary>The program to recalculate; 0 for all programs.</summary>
		public ushort ProgramID { get; set; }
		public bool ResetHi { get; set; }
		public bool ResetFineTuning { get; set; }
		public bool ResetFeedbackThreshold { get; set; }
		public bool ResetProgramOptions { get; set; }
		public bool KeepResponse { get; set; }
	}
}
