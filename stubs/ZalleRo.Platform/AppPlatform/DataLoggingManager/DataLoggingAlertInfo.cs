// Stand-in for a data logging alert raised by the rules of the alert provider.
using System;
using ZalleRo.AppFramework;

namespace ZalleRo.AppPlatform.DataLoggingManager
{
	public class DataLoggingAlertInfo : ILowUsageManualProgram, IDeltaUsageManualProgramOver3Sessions, IDecreaseAverageUsageSinceLastSession,
		IMajorCorrectionsUPLForAutomaticProgram, IMajorCorrectionsUPTForAutomaticProgram, IMajorCorrectionsUPTForManualProgram
	{
		public DataLoggingAlertInfo(Type alertType, int ranking, Side sideRaised)
		{
			AlertType = alertType;
			Name = "DataLogging.Alert." + alertType.Name.Substring(1);
			Ranking = ranking;
			SideRaised = sideRaised;
			Enabled = true;
		}

		public Type AlertType { get; private set; }
		public string Name { get; private set; }
		public bool Enabled { get; set; }
		public int Ranking { get; private set; }
		public bool Resolved { get; set; }
		public Side SideRaised { get; private set; }
	}
}
