// Stand-in for the platform's data logging of one instrument: reads what the simulated instrument logged;
// applying the learnt volume correction of a program adds it to the program's gain.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ZalleRo.AppPlatform.DataLoggingManager;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppPlatform.HIManager
{
	public class DataLoggingProvider : IDataLoggingProvider
	{
		private readonly FittingNode _fitting;
		private readonly Dictionary<ushort, double> _appliedCorrections = new Dictionary<ushort, double>();
		private readonly BoolValueRange _learningRange = new BoolValueRange(true, true);
		private bool _learningEnabled;
		private bool _learntValuesRejected;
		private bool _learntValuesApplied;

		public DataLoggingProvider(FittingNode fitting)
		{
			_fitting = fitting;
			Enabled = true;
			_learningEnabled = _learningRange.DefaultValue;
		}

		private SimulatedDataLog Log
		{
			get
			{
				SimulatedInstrument instrument = SimulatedProgrammingInterface.Get(_fitting.Side);
				return instrument == null ? new SimulatedDataLog() : instrument.DataLog;
			}
		}

		public bool Enabled { get; set; }
		/// <summary>Every model but the completely-in-canal ones logs; premium models learn; wireless (remote) models log their wireless programs.</summary>
		public bool IsDataLoggingSupported { get { return _fitting.Model != null && _fitting.Model.Style != ZalleRo.AppFramework.BusinessTypes.Style.CIC; } }
		public bool IsLearningSupported { get { return _fitting.IsPremium; } }
		public bool IsWirelessProgramsLoggingSupported { get { return _fitting.Model != null && _fitting.Model.HasFeature(ZalleRo.AppFramework.BusinessTypes.SelectionFeatureInfo.Remote); } }
		/// <summary>Only a model that learns has learning on (and so learnt values to apply); each fitting starts with the range's default.</summary>
		public bool LearningEnabled { get { return IsLearningSupported && _learningEnabled; } set { _learningEnabled = value; } }
		public IBoolValueRange LearningEnabledRange { get { return _learningRange; } }
		public ModelSource DataLoggingSource { get { return ModelSource.HI; } }
		public DateTime LoggingStart { get { return Log.Start; } }
		public DateTime LoggingEnd { get { return Log.End; } }
		public double HoursUsage { get { return Log.TotalHours; } }
		public double AverageUsage { get { return Log.HoursPerDay.Count == 0 ? 0 : Log.TotalHours / Log.HoursPerDay.Count; } }
		public ushort[] AutomaticProgramIDs { get { return Fitted(Log.AutomaticProgramHours.Keys, false); } }
		public ushort[] ManualProgramIDs { get { return Fitted(Log.ProgramHours.Keys, false); } }

		/// <summary>Only a model that learns has learnt corrections of its automatic programs; the logged ones stay in GetProgramAverageVolCorrAutomaticMode.</summary>
		public ushort[] AverageVolCorrAutomaticProgramIDs { get { return IsLearningSupported ? Fitted(Log.AutomaticProgramHours.Keys, true) : new ushort[0]; } }
		public ushort[] AverageVolCorrManualProgramIDs { get { return Fitted(Log.ProgramHours.Keys, true); } }

		/// <summary>The logged programs that the fitting holds (with a volume correction, if asked).</summary>
		private ushort[] Fitted(IEnumerable<ushort> ids, bool corrected)
		{
			List<ushort> list = new List<ushort>();
			foreach (ushort id in ids)
				if (_fitting.GetProgramNode(id) != null && (!corrected || Log.VolumeCorrections.ContainsKey(id)))
					list.Add(id);
			return list.ToArray();
		}

		private static double Sum(Dictionary<ushort, double> hours)
		{
			double sum = 0;
			foreach (double h in hours.Values)
				sum += h;
			return sum;
		}

		private double Percent(double hours)
		{
			double total = Log.TotalHours;
			return total <= 0 ? 0 : Math.Min(100, 100.0 * hours / total);
		}

		public double PercentageUsageAutomaticMode { get { return Percent(Sum(Log.AutomaticProgramHours)); } }
		public double PercentageUsageManualMode { get { return Percent(Sum(Log.ProgramHours)); } }
		public double PercentageUsageWirelessMode { get { return Percent(Log.WirelessHours); } }

		public double PercentageUsageNoiseCanceller
		{
			get { return GetPercentageUsageNoiseCanceller("weak") + GetPercentageUsageNoiseCanceller("moderate") + GetPercentageUsageNoiseCanceller("strong"); }
		}

		public double PercentageUsageWindNoiseCanceller { get { return GetPercentageUsageNoiseCanceller("wind"); } }
		public double PercentageUsageReverberationCanceller { get { return GetPercentageUsageNoiseCanceller("reverberation"); } }

		public double GetPercentageUsageNoiseCanceller(string strength)
		{
			double hours;
			return Log.NoiseCancellerHours.TryGetValue(strength, out hours) ? Percent(hours) : 0;
		}

		public double GetPercentageMicMode(string mode)
		{
			double hours;
			return Log.MicModeHours.TryGetValue(mode, out hours) ? Percent(hours) : 0;
		}

		public double GetPercentageProgramUsageAutomaticMode(ushort programId)
		{
			double hours, all = Sum(Log.AutomaticProgramHours);
			return all > 0 && Log.AutomaticProgramHours.TryGetValue(programId, out hours) ? 100.0 * hours / all : 0;
		}

		public double GetPercentageProgramUsageManualMode(ushort programId)
		{
			double hours;
			return Log.ProgramHours.TryGetValue(programId, out hours) ? Percent(hours) : 0;
		}

		public double GetProgramAverageVolCorrAutomaticMode(ushort programId)
		{
			return Correction(programId);
		}

		public double GetProgramAverageVolCorrManualMode(ushort programId)
		{
			return Correction(programId);
		}

		private double Correction(ushort programId)
		{
			double correction;
			return Log.VolumeCorrections.TryGetValue(programId, out correction) ? correction : 0;
		}

		public bool IsAverageVolCorrApplied(ushort programId)
		{
			return _appliedCorrections.ContainsKey(programId);
		}

		public bool AverageVolCorrApplied { get { return _appliedCorrections.Count > 0; } }

		public bool ApplicableLearntValuesAvailable
		{
			get { return !_learntValuesRejected && !_learntValuesApplied && LearningEnabled && Log.VolumeCorrections.Count > _appliedCorrections.Count; }
		}

		/// <summary>Only a model that learns takes its automatic programs' corrections.</summary>
		public void ApplyAverageVolCorrAutomaticMode(ushort programId)
		{
			if (IsLearningSupported)
				Apply(programId);
		}

		public void ApplyAverageVolCorrManualMode(ushort programId)
		{
			Apply(programId);
		}

		private void Apply(ushort programId)
		{
			if (IsAverageVolCorrApplied(programId))
				return;
			ProgramNode program = _fitting.GetProgramNode(programId) as ProgramNode;
			double correction = Correction(programId);
			if (program == null || correction == 0)
				return;
			program.GainOffset += correction;
			_appliedCorrections[programId] = correction;
		}

		public void RestoreInitialValues(ushort programId)
		{
			double correction;
			if (!_appliedCorrections.TryGetValue(programId, out correction))
				return;
			ProgramNode program = _fitting.GetProgramNode(programId) as ProgramNode;
			if (program != null)
				program.GainOffset -= correction;
			_appliedCorrections.Remove(programId);
		}

		public bool IsFittingChangedBeforeApply(ushort programId)
		{
			ProgramNode program = _fitting.GetProgramNode(programId) as ProgramNode;
			return program != null && program.GainOffset != 0 && !IsAverageVolCorrApplied(programId);
		}

		public void ApplyLearntValues(bool allPrograms)
		{
			if (!LearningEnabled)
				return;
			foreach (ushort id in new List<ushort>(Log.VolumeCorrections.Keys))
				if (allPrograms || id == _fitting.ActiveProgramId)
					Apply(id);
			_learntValuesApplied = true;
		}

		public void ApplyLearntValuesRejected()
		{
			_learntValuesRejected = true;
		}

		/// <summary>Whether the learnt values were applied, then the corrections applied as "program id:dB" entries, separated by '|'.</summary>
		public string Text()
		{
			return string.Join("|", new[] { _learntValuesApplied.ToString() }.Concat(_appliedCorrections.OrderBy(c => c.Key)
				.Select(c => c.Key.ToString(CultureInfo.InvariantCulture) + ":" + c.Value.ToString("R", CultureInfo.InvariantCulture))).ToArray());
		}

		/// <summary>Takes what a Text says was applied, in place of what was; the corrections are in the fitting's programs already.</summary>
		public void Restore(string text)
		{
			string[] parts = text.Split('|');
			_learntValuesApplied = bool.Parse(parts[0]);
			_appliedCorrections.Clear();
			foreach (string part in parts.Skip(1)) {
				string[] f = part.Split(':');
				_appliedCorrections[ushort.Parse(f[0], CultureInfo.InvariantCulture)] = double.Parse(f[1], CultureInfo.InvariantCulture);
			}
		}
	}
}
