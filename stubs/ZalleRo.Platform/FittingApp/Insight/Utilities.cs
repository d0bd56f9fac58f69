// Stand-in for the Insight demo's helpers: whether the current instruments offer directional listening.
using ZalleRo.AppPlatform.Facade;

namespace ZalleRo.FittingApp.Insight
{
	public static class Utilities
	{
		public static bool IsDirectionalListeningSupported
		{
			get
			{
				ICurrentPatient patient = FittingUtils.CurrentPatient;
				IProgramManagerNode programs = patient == null ? null : patient.ProgramManagerNode;
				return programs != null && programs.IsDirListeningPossible;
			}
		}
	}
}
