// Stand-in for the platform's data logging of both instruments (the helper's provider for Side.Both): reads the
// logging of the first fitted side, lists the programs that either side logged, learns and has learnt values to apply
// when either side does, and applies, restores or rejects on each side's own provider.
using System;
using System.Collections.Generic;
using ZalleRo.AppPlatform.DataLoggingManager;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppPlatform.HIManager
{
	public class BinauralDataLoggingProvider : IDataLoggingProvider
	{
		private readonly IDataLoggingProvider[] _sides;
		private readonly IDataLoggingProvider _first;

		public BinauralDataLoggingProvider(IDataLoggingProvider left, IDataLoggingProvider right)
		{
			_sides = new[] { left, right };
			_first = left ?? right;
		}

		private ushort[] Union(Func<IDataLoggingProvider, ushort[]> ids)
		{
			List<ushort> list = new List<ushort>();
			foreach (IDataLoggingProvider side in _sides)
				if (side != null)
					foreach (ushort id in ids(side))
						if (!list.Contains(id))
							list.Add(id);
			return list.ToArray();
		}

		private void Each(Action<IDataLoggingProvider> action)
		{
			foreach (IDataLoggingProvider side in _sides)
				if (side != null)
					action(side);
		}

		public bool Enabled { get { return _first.Enabled; } set { Each(p => p.Enabled = value); } }
		public bool IsDataLoggingSupported { get { return _first.IsDataLoggingSupported; } }
		public bool IsLearningSupported { get { return Array.Exists(_sides, p => p != null && p.IsLearningSupported); } }
		public bool IsWirelessProgramsLoggingSupported { get { return _first.IsWirelessProgramsLoggingSupported; } }
		public bool LearningEnabled { get { return Array.Exists(_sides, p => p != null && p.LearningEnabled); } set { Each(p => p.LearningEnabled = value); } }
		public IBoolValueRange LearningEnabledRange { get { return _first.LearningEnabledRange; } }
		public ModelSource DataLoggingSource { get { return _first.DataLoggingSource; } }
		public DateTime LoggingStart { get { return _first.LoggingStart; } }
		public DateTime LoggingEnd { get { return _first.LoggingEnd; } }
		public double HoursUsage { get { return _first.HoursUsage; } }
		public double AverageUsage { get { return _first.AverageUsage; } }
		public ushort[] AutomaticProgramIDs { get { return Union(p => p.AutomaticProgramIDs); } }
		public ushort[] ManualProgramIDs { get { return Union(p => p.ManualProgramIDs); } }
		public ushort[] AverageVolCorrAutomaticProgramIDs { get { return Union(p => p.AverageVolCorrAutomaticProgramIDs); } }
		public ushort[] AverageVolCorrManualProgramIDs { get { return Union(p => p.AverageVolCorrManualProgramIDs); } }
		public double PercentageUsageAutomaticMode { get { return _first.PercentageUsageAutomaticMode; } }
		public double PercentageUsageManualMode { get { return _first.PercentageUsageManualMode; } }
		public double PercentageUsageWirelessMode { get { return _first.PercentageUsageWirelessMode; } }
		public double PercentageUsageNoiseCanceller { get { return _first.PercentageUsageNoiseCanceller; } }
		public double PercentageUsageWindNoiseCanceller { get { return _first.PercentageUsageWindNoiseCanceller; } }
		public double PercentageUsageReverberationCanceller { get { return _first.PercentageUsageReverberationCanceller; } }
		public bool AverageVolCorrApplied { get { return _first.AverageVolCorrApplied; } }
		public bool ApplicableLearntValuesAvailable { get { return Array.Exists(_sides, p => p != null && p.ApplicableLearntValuesAvailable); } }
		public double GetPercentageProgramUsageAutomaticMode(ushort programId) { return _first.GetPercentageProgramUsageAutomaticMode(programId); }
		public double GetPercentageProgramUsageManualMode(ushort programId) { return _first.GetPercentageProgramUsageManualMode(programId); }
		public double GetPercentageUsageNoiseCanceller(string strength) { return _first.GetPercentageUsageNoiseCanceller(strength); }
		public double GetProgramAverageVolCorrAutomaticMode(ushort programId) { return _first.GetProgramAverageVolCorrAutomaticMode(programId); }
		public double GetProgramAverageVolCorrManualMode(ushort programId) { return _first.GetProgramAverageVolCorrManualMode(programId); }
		public bool IsAverageVolCorrApplied(ushort programId) { return _first.IsAverageVolCorrApplied(programId); }
		public void ApplyAverageVolCorrAutomaticMode(ushort programId) { Each(p => p.ApplyAverageVolCorrAutomaticMode(programId)); }
		public void ApplyAverageVolCorrManualMode(ushort programId) { Each(p => p.ApplyAverageVolCorrManualMode(programId)); }
		public void RestoreInitialValues(ushort programId) { Each(p => p.RestoreInitialValues(programId)); }
		public bool IsFittingChangedBeforeApply(ushort programId) { return _first.IsFittingChangedBeforeApply(programId); }
		public void ApplyLearntValues(bool allPrograms) { Each(p => p.ApplyLearntValues(allPrograms)); }
		public void ApplyLearntValuesRejected() { Each(p => p.ApplyLearntValuesRejected()); }
	}
}
