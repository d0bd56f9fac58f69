// Stand-in for the platform's data logging values of one ear recorded in a session.
using System.Collections.Generic;
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.AppPlatform.DataLoggingManager
{
	public interface IDataLoggingData
	{
		double AverageUsage { get; }
		double PercentageUsageManualMode { get; }
		bool LearningEnabled { get; }
		Dictionary<IProgramItem, double> AverageVolumeCorrectionsAutomaticPrograms { get; }
		Dictionary<IProgramItem, double> AverageVolumeCorrectionsManualPrograms { get; }
	}
}
