// Stand-in for the platform's data logging alerts: rules of this stand-in applied to what the instruments
// logged and to the history of the client's sessions.
using System;
using System.Collections.Generic;
using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.HIManager;

namespace ZalleRo.AppPlatform.DataLoggingManager
{
	public class DataLoggingAlertProvider : IDataLoggingAlertProvider
	{
		/// <summary>Below this share of the wearing time a manual program counts as hardly used.</summary>
		public const double LowUsagePercent = 5;
		/// <summary>From this average volume correction (dB) on, a correction counts as major.</summary>
		public const double MajorCorrection = 3;

		private readonly Func<Side, IDataLoggingProvider> _provider;
		private readonly Func<IDataLoggingSession[]> _sessions;
		private readonly Dictionary<Type, DataLoggingAlertInfo> _alerts = new Dictionary<Type, DataLoggingAlertInfo>();

		public DataLoggingAlertProvider(Func<Side, IDataLoggingProvider> provider, Func<IDataLoggingSession[]> sessions)
		{
			_provider = provider;
			_sessions = sessions;
		}

		private void Evaluate()
		{
			Dictionary<Type, Side> raised = new Dictionary<Type, Side>();
			foreach (Side side in new[] { Side.Left, Side.Right }) {
				IDataLoggingProvider p = _provider(side);
				if (p == null || p.HoursUsage <= 0)
					continue;
				foreach (ushort id in p.ManualProgramIDs)
					if (p.GetPercentageProgramUsageManualMode(id) < LowUsagePercent)
						Raise(raised, typeof(ILowUsageManualProgram), side);
				foreach (ushort id in p.AutomaticProgramIDs) {
					double c = p.GetProgramAverageVolCorrAutomaticMode(id);
					if (c >= MajorCorrection)
						Raise(raised, typeof(IMajorCorrectionsUPLForAutomaticProgram), side);
					else if (c <= -MajorCorrection)
						Raise(raised, typeof(IMajorCorrectionsUPTForAutomaticProgram), side);
				}
				foreach (ushort id in p.AverageVolCorrManualProgramIDs)
					if (p.GetProgramAverageVolCorrManualMode(id) <= -MajorCorrection)
						Raise(raised, typeof(IMajorCorrectionsUPTForManualProgram), side);
				IDataLoggingSession[] sessions = _sessions();
				IDataLoggingData last = sessions.Length > 1 ? sessions[sessions.Length - 2].GetDataLoggingData(side) : null;
				if (last != null && p.AverageUsage < last.AverageUsage)
					Raise(raised, typeof(IDecreaseAverageUsageSinceLastSession), side);
				if (sessions.Length >= 3) {
					IDataLoggingData first = sessions[sessions.Length - 3].GetDataLoggingData(side);
					if (first != null && Math.Abs(p.PercentageUsageManualMode - first.PercentageUsageManualMode) > 20)
						Raise(raised, typeof(IDeltaUsageManualProgramOver3Sessions), side);
				}
			}
			foreach (Type t in new List<Type>(_alerts.Keys))
				if (!raised.ContainsKey(t))
					_alerts.Remove(t);
			int ranking = 1;
			foreach (KeyValuePair<Type, Side> entry in raised) {
				DataLoggingAlertInfo alert;
				if (!_alerts.TryGetValue(entry.Key, out alert) || alert.SideRaised != entry.Value)
					_alerts[entry.Key] = new DataLoggingAlertInfo(entry.Key, ranking, entry.Value);
				ranking++;
			}
		}

		private static void Raise(Dictionary<Type, Side> raised, Type alertType, Side side)
		{
			Side already;
			raised[alertType] = raised.TryGetValue(alertType, out already) && already != side ? Side.Both : side;
		}

		public IDataLoggingAlert[] GetAlerts(bool onlyEnabled)
		{
			Evaluate();
			List<IDataLoggingAlert> list = new List<IDataLoggingAlert>();
			foreach (DataLoggingAlertInfo alert in _alerts.Values)
				if (!onlyEnabled || alert.Enabled)
					list.Add(alert);
			list.Sort((a, b) => a.Ranking.CompareTo(b.Ranking));
			return list.ToArray();
		}

		public IDataLoggingAlert GetAlert(Type alertType, bool onlyEnabled)
		{
			Evaluate();
			DataLoggingAlertInfo alert;
			return _alerts.TryGetValue(alertType, out alert) && (!onlyEnabled || alert.Enabled) ? alert : null;
		}
	}
}
