// Stand-in for the platform's recalculation: each fitting takes the hearing loss of the stored audiogram of its
// side (the in-situ audiogram when asked for) and recomputes its target from it. Where a side has both an
// audiogram and an in-situ audiogram and the caller chose neither, the GUI is asked (AskForAudiogramType).
using System;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.AppPlatform.Facade
{
	public class RecalcNode : IRecalcNode
	{
		private readonly Func<Side, FittingNode> _fitting;
		private readonly Func<Side, Diagnostics> _diagnostics;
		private readonly Action<WorkflowEventArgs> _fireEvent;

		public RecalcNode(Func<Side, FittingNode> fitting, Func<Side, Diagnostics> diagnostics, Action<WorkflowEventArgs> fireEvent)
		{
			_fitting = fitting;
			_diagnostics = diagnostics;
			_fireEvent = fireEvent;
		}

		private static bool HasInSituAudiogram(Diagnostics diagnostics)
		{
			return diagnostics != null && diagnostics.InSituAudiogram != null && diagnostics.InSituAudiogram.AC != null
				&& diagnostics.Audiogram != null && diagnostics.Audiogram.AC != null;
		}

		/// <summary>The audiogram type per side: the caller's, or the GUI's answer where both audiograms exist.</summary>
		private AudiogramType[] ChooseAudiogramTypes(Recalculation recalculation)
		{
			AudiogramType[] types = recalculation.audiogramType != null ? (AudiogramType[])recalculation.audiogramType.Clone()
				: new[] { AudiogramType.None, AudiogramType.None };
			Side ask = Side.NotSet;
			foreach (Side s in new[] { Side.Left, Side.Right })
				if (recalculation.side.Contains(s) && _fitting(s) != null && types[(int)s] == AudiogramType.None && HasInSituAudiogram(_diagnostics(s)))
					ask = ask | s;
			if (ask != Side.NotSet && _fireEvent != null)
			{
				WorkflowEventArgs e = new WorkflowEventArgs(WorkflowEventArgs.EAction.AskForAudiogramType, ask);
				_fireEvent(e);
				foreach (Side s in new[] { Side.Left, Side.Right })
					if (ask.Contains(s) && e.AudiogramType[(int)s] != AudiogramType.None)
						types[(int)s] = e.AudiogramType[(int)s];
			}
			return types;
		}

		public bool IsTransferFittingActive { get; set; }

		public void Recalculate(Recalculation recalculation)
		{
			AudiogramType[] types = ChooseAudiogramTypes(recalculation);
			foreach (Side s in new[] { Side.Left, Side.Right }) {
				if (recalculation.side != Side.Both && recalculation.side != s)
					continue;
				FittingNode fitting = _fitting(s);
				if (fitting == null)
					continue;
				bool inSitu = types[(int)s] == AudiogramType.InSitu;
				fitting.SetHearingLoss(HearingLoss(_diagnostics(s), inSitu));
				foreach (IProgramNode p in fitting.ProgramNodes) {
					if (recalculation.ProgramID != 0 && p.ProgramID != recalculation.ProgramID)
						continue;
					if (recalculation.ResetFineTuning || recalculation.ResetHi)
						p.ResetFineTuning();
				}
				if (recalculation.ResetFeedbackThreshold)
					fitting.GetInSituNode().FeedbackManagerNode.ResetFeedbackThreshold(false);
			}
		}

		/// <summary>Per side: UpdateDirty when the stored audiogram differs from the loss the fitting was calculated from.</summary>
		public RecalcResult[] QueryRecalculation()
		{
			RecalcResult[] result = { RecalcResult.None, RecalcResult.None };
			foreach (Side s in new[] { Side.Left, Side.Right }) {
				FittingNode fitting = _fitting(s);
				if (fitting == null)
					continue;
				double[] loss = HearingLoss(_diagnostics(s), false);
				for (int i = 0; i < loss.Length; i++)
					if (Math.Abs(loss[i] - fitting.HearingLossAt(FittingNode.Frequencies[i])) > 0.5)
						result[(int)s] = RecalcResult.UpdateDirty;
			}
			return result;
		}

		/// <summary>Takes over the stored audiogram into the target of each fitting, keeping the fine tuning.</summary>
		public void RecalculateTarget()
		{
			foreach (Side s in new[] { Side.Left, Side.Right }) {
				FittingNode fitting = _fitting(s);
				if (fitting != null)
					fitting.SetHearingLoss(HearingLoss(_diagnostics(s), false));
			}
		}

		/// <summary>The air conduction thresholds at the fitting's frequencies; no measurement means no loss.</summary>
		public static double[] HearingLoss(Diagnostics diagnostics, bool inSitu)
		{
			double[] loss = new double[FittingNode.Frequencies.Length];
			if (diagnostics == null)
				return loss;
			Audiogram audiogram = inSitu && diagnostics.InSituAudiogram != null && diagnostics.InSituAudiogram.AC != null
				? diagnostics.InSituAudiogram : diagnostics.Audiogram;
			if (audiogram == null || audiogram.AC == null || audiogram.AC.Points == null || audiogram.AC.Points.Count == 0)
				return loss;
			return audiogram.AC.Points.ValueFromKey(FittingNode.Frequencies);
		}
	}
}
