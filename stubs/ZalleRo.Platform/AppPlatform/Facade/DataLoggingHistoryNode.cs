// Stand-in for the platform's data logging history of the current client; a session is added when a fitting
// records what its instrument logged.
using System;
using System.Collections.Generic;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.DataLoggingManager;
using ZalleRo.AppPlatform.HIManager;

namespace ZalleRo.AppPlatform.Facade
{
	public class DataLoggingHistoryNode : IDataLoggingHistoryNode
	{
		private readonly List<DataLoggingSession> _sessions = new List<DataLoggingSession>();

		public IDataLoggingSession[] Sessions { get { return _sessions.ToArray(); } }

		/// <summary>Records the logged values of one ear into today's session (a new one on a new day).</summary>
		public void Record(FittingNode fitting, IDataLoggingProvider provider)
		{
			DataLoggingSession session = _sessions.Count > 0 ? _sessions[_sessions.Count - 1] : null;
			if (session == null || session.Timestamp.Date != DateTime.Today) {
				session = new DataLoggingSession(DateTime.Now);
				_sessions.Add(session);
			}
			DataLoggingData data = new DataLoggingData(provider.AverageUsage, provider.PercentageUsageManualMode, provider.LearningEnabled);
			foreach (ushort id in provider.AutomaticProgramIDs)
				AddCorrection(data.AverageVolumeCorrectionsAutomaticPrograms, fitting, id, provider.GetProgramAverageVolCorrAutomaticMode(id));
			foreach (ushort id in provider.AverageVolCorrManualProgramIDs)
				AddCorrection(data.AverageVolumeCorrectionsManualPrograms, fitting, id, provider.GetProgramAverageVolCorrManualMode(id));
			session.SetDataLoggingData(fitting.Side, data);
		}

		private static void AddCorrection(Dictionary<IProgramItem, double> corrections, FittingNode fitting, ushort id, double value)
		{
			IProgramNode program = fitting.GetProgramNode(id);
			if (program != null)
				corrections[program.ProgramItem] = value;
		}
	}
}
