// Stand-in for the platform's data logging values of one ear recorded in a session.
using System.Collections.Generic;
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.AppPlatform.DataLoggingManager
{
	public class DataLoggingData : IDataLoggingData
	{
		/// <summary>The value of a logged quantity that the instrument could not log.</summary>
		public const double InvalidDataLoggingData = -1;

		public DataLoggingData(double averageUsage, double percentageUsageManualMode, bool learningEnabled)
		{
			AverageUsage = averageUsage;
			PercentageUsageManualMode = percentageUsageManualMode;
			LearningEnabled = learningEnabled;
			AverageVolumeCorrectionsAutomaticPrograms = new Dictionary<IProgramItem, double>();
			AverageVolumeCorrectionsManualPrograms = new Dictionary<IProgramItem, double>();
		}

		public double AverageUsage { get; private set; }
		public double PercentageUsageManualMode { get; private set; }
		public bool LearningEnabled { get; private set; }
		public Dictionary<IProgramItem, double> AverageVolumeCorrectionsAutomaticPrograms { get; private set; }
		public Dictionary<IProgramItem, double> AverageVolumeCorrectionsManualPrograms { get; private set; }
	}
}
