// Stand-in for what the current client keeps of its follow-up: the AutoPilot preferences (classifier sensitivity,
// programs of highest and lowest priority), each side's feedback test result and the learnt values applied from
// each side's data logging.
using System.Linq;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.HIManager;

namespace ZalleRo.AppPlatform.Facade
{
	public partial class CurrentPatient
	{
		/// <summary>The classifier sensitivity and, in mixed mode, the names of the programs of highest and lowest priority.</summary>
		private string AutoPilotText()
		{
			IMixedModeManager mixedMode = MixedModeManager;
			return ProgramManagerNode.ClassifierSensitivity + (mixedMode == null ? null : ";" + mixedMode.HighPriority.Name + ";" + mixedMode.LowPriority.Name);
		}

		private string FeedbackText(Side side)
		{
			FittingNode fitting = MadeFitting(side);
			return fitting == null ? string.Empty : ((FeedbackManagerNode)fitting.GetInSituNode().FeedbackManagerNode).Text();
		}

		private string LearntValuesText(Side side)
		{
			FittingNode fitting = MadeFitting(side);
			return fitting == null ? string.Empty : ((DataLoggingProvider)fitting.DataLoggingInterface).Text();
		}

		/// <summary>All of it as text: equal for equal states.</summary>
		private string FollowUpText()
		{
			return AutoPilotText() + "/" + SidesFollowUpText();
		}

		/// <summary>Each side's feedback test result and learnt values applied, for undo (CaptureSettings) and snapshots.</summary>
		internal string SidesFollowUpText()
		{
			return string.Join("/", new[] { FeedbackText(Side.Left), FeedbackText(Side.Right), LearntValuesText(Side.Left), LearntValuesText(Side.Right) });
		}

		/// <summary>Takes back a SidesFollowUpText; a side whose fitting was not made keeps its own.</summary>
		internal void RestoreSidesFollowUp(string text)
		{
			string[] parts = text.Split('/');
			foreach (Side s in new[] { Side.Left, Side.Right }) {
				FittingNode fitting = MadeFitting(s);
				if (fitting != null && parts[(int)s].Length > 0)
					((FeedbackManagerNode)fitting.GetInSituNode().FeedbackManagerNode).Restore(parts[(int)s]);
				if (fitting != null && parts[2 + (int)s].Length > 0)
					((DataLoggingProvider)fitting.DataLoggingInterface).Restore(parts[2 + (int)s]);
			}
		}

		/// <summary>Keeps it with the client.</summary>
		private void KeepFollowUp()
		{
			_record.AutoPilot = AutoPilotText();
			_record.Feedback = new[] { FeedbackText(Side.Left), FeedbackText(Side.Right) };
			_record.LearntValues = new[] { LearntValuesText(Side.Left), LearntValuesText(Side.Right) };
		}

		/// <summary>Gives the fittings made from the client's record what the client kept of it.</summary>
		private void RestoreFollowUp()
		{
			foreach (Side s in new[] { Side.Left, Side.Right }) {
				FittingNode fitting = MadeFitting(s);
				if (fitting != null && _record.Feedback[(int)s].Length > 0)
					((FeedbackManagerNode)fitting.GetInSituNode().FeedbackManagerNode).Restore(_record.Feedback[(int)s]);
				if (fitting != null && _record.LearntValues[(int)s].Length > 0)
					((DataLoggingProvider)fitting.DataLoggingInterface).Restore(_record.LearntValues[(int)s]);
			}
			string[] autoPilot = (_record.AutoPilot ?? string.Empty).Split(';');
			if (autoPilot[0].Length > 0)
				ProgramManagerNode.ClassifierSensitivity = autoPilot[0];
			IMixedModeManager mixedMode = MixedModeManager;
			if (mixedMode != null && autoPilot.Length == 3) {
				IProgramItem[] programs = mixedMode.GetPossibleProgramItems();
				mixedMode.HighPriority = programs.FirstOrDefault(p => p.Name == autoPilot[1]) ?? mixedMode.HighPriority;
				mixedMode.LowPriority = programs.FirstOrDefault(p => p.Name == autoPilot[2]) ?? mixedMode.LowPriority;
			}
		}
	}
}
