// Stand-in for the platform's data logging of one instrument: what it logged and what was learnt from it.
using System;
using ZalleRo.AppPlatform.DataLoggingManager;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppPlatform.HIManager
{
	public interface IDataLoggingProvider
	{
		bool Enabled { get; set; }
		bool IsDataLoggingSupported { get; }
		bool IsLearningSupported { get; }
		bool IsWirelessProgramsLoggingSupported { get; }
		bool LearningEnabled { get; set; }
		IBoolValueRange LearningEnabledRange { get; }
		ModelSource DataLoggingSource { get; }
		DateTime LoggingStart { get; }
		DateTime LoggingEnd { get; }
		double HoursUsage { get; }
		double AverageUsage { get; }
		ushort[] AutomaticProgramIDs { get; }
		ushort[] ManualProgramIDs { get; }
		ushort[] AverageVolCorrAutomaticProgramIDs { get; }
		ushort[] AverageVolCorrManualProgramIDs { get; }
		double PercentageUsageAutomaticMode { get; }
		double PercentageUsageManualMode { get; }
		double PercentageUsageWirelessMode { get; }
		double PercentageUsageNoiseCanceller { get; }
		double PercentageUsageWindNoiseCanceller { get; }
		double PercentageUsageReverberationCanceller { get; }
		bool AverageVolCorrApplied { get; }
		bool ApplicableLearntValuesAvailable { get; }
		double GetPercentageProgramUsageAutomaticMode(ushort programId);
		double GetPercentageProgramUsageManualMode(ushort programId);
		double GetPercentageUsageNoiseCanceller(string strength);
		double GetProgramAverageVolCorrAutomaticMode(ushort programId);
		double GetProgramAverageVolCorrManualMode(ushort programId);
		bool IsAverageVolCorrApplied(ushort programId);
		void ApplyAverageVolCorrAutomaticMode(ushort programId);
		void ApplyAverageVolCorrManualMode(ushort programId);
		void RestoreInitialValues(ushort programId);
		bool IsFittingChangedBeforeApply(ushort programId);
		void ApplyLearntValues(bool allPrograms);
		void ApplyLearntValuesRejected();
	}
}
