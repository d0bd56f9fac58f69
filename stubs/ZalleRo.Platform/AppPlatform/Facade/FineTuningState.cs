// Stand-in for the fine tuning of a client's fittings as the platform's undo keeps it: per ear and program the
// gain and output offsets and the fine-tuning modifications.
using System;
using System.Collections.Generic;
using System.Globalization;
using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.HIManager;

namespace ZalleRo.AppPlatform.Facade
{
	public class FineTuningState
	{
		private class Entry
		{
			public Side Side;
			public ushort ProgramId;
			public double GainOffset;
			public double MpoOffset;
			public MFTProgram Mft;
		}

		private readonly List<Entry> _entries = new List<Entry>();

		/// <summary>A copy of the fine tuning of the fittings.</summary>
		public static FineTuningState Capture(Func<Side, FittingNode> fitting)
		{
			FineTuningState state = new FineTuningState();
			foreach (Side side in new[] { Side.Left, Side.Right }) {
				FittingNode node = fitting(side);
				if (node == null)
					continue;
				foreach (IProgramNode p in node.ProgramNodes) {
					ProgramNode program = (ProgramNode)p;
					MFTProgram mft = new MFTProgram(program.ProgramID);
					mft.CopyFrom(program.Mft);
					state._entries.Add(new Entry { Side = side, ProgramId = program.ProgramID, GainOffset = program.GainOffset, MpoOffset = program.MpoOffset, Mft = mft });
				}
			}
			return state;
		}

		/// <summary>Gives the programs of the fittings the fine tuning of the copy.</summary>
		public void Restore(Func<Side, FittingNode> fitting)
		{
			foreach (Entry entry in _entries) {
				FittingNode node = fitting(entry.Side);
				ProgramNode program = node == null ? null : (ProgramNode)node.GetProgramNode(entry.ProgramId);
				if (program == null)
					continue;
				program.GainOffset = entry.GainOffset;
				program.MpoOffset = entry.MpoOffset;
				program.Mft.CopyFrom(entry.Mft);
			}
		}

		/// <summary>The fine tuning of a Text.</summary>
		public static FineTuningState Parse(string text)
		{
			FineTuningState state = new FineTuningState();
			foreach (string part in text.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries)) {
				string[] f = part.Split(':');
				Entry entry = new Entry { Side = int.Parse(f[0], CultureInfo.InvariantCulture), ProgramId = ushort.Parse(f[1], CultureInfo.InvariantCulture) };
				entry.GainOffset = double.Parse(f[2], CultureInfo.InvariantCulture);
				entry.MpoOffset = double.Parse(f[3], CultureInfo.InvariantCulture);
				entry.Mft = new MFTProgram(entry.ProgramId) { State = f[4] };
				state._entries.Add(entry);
			}
			return state;
		}

		/// <summary>The fine tuning as text, equal for equal fine tuning.</summary>
		public string Text
		{
			get
			{
				List<string> parts = new List<string>();
				foreach (Entry e in _entries)
					parts.Add(string.Format(CultureInfo.InvariantCulture, "{0}:{1}:{2}:{3}:{4}", (int)e.Side, e.ProgramId, e.GainOffset, e.MpoOffset, e.Mft.State));
				return string.Join("|", parts.ToArray());
			}
		}
	}
}
