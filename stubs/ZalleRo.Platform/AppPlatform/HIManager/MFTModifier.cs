// Stand-in for the platform's fine tuning modifier of a program: a value in steps of one (dB, or tenths for
// compression) within a range, kept by the program for its kind and frequency area.
using System;
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.AppPlatform.HIManager
{
	public abstract class MFTModifier : IMFTModifier
	{
		private readonly MFTProgram _program;

		protected MFTProgram Program { get; private set; }
		private EventHandler _before;
		private EventHandler _after;

		protected MFTModifier(MFTProgram program, MFTModifierFrequencyArea area)
		{
			Program = program;
			_program = program;
			ModifierFrequencyArea = area;
		}

		protected virtual double Min { get { return -20; } }
		protected virtual double Max { get { return 20; } }
		public ushort ProgramID { get { return _program.ProgramID; } }
		public MFTModifierFrequencyArea ModifierFrequencyArea { get; private set; }
		public double LowerFrequencyBound { get { return Bounds(ModifierFrequencyArea)[0]; } }
		public double UpperFrequencyBound { get { return Bounds(ModifierFrequencyArea)[1]; } }
		public int MidFrequency { get { return (int)Math.Sqrt(LowerFrequencyBound * UpperFrequencyBound); } }
		public EventHandler BeforeAddModificationEvent { set { _before = value; } }
		public EventHandler AfterAddModificationEvent { set { _after = value; } }

		private string Key { get { return GetType().Name + "." + ModifierFrequencyArea; } }
		private double Current { get { return _program.GetModification(Key); } }

		public static double[] Bounds(MFTModifierFrequencyArea area)
		{
			switch (area) {
				case MFTModifierFrequencyArea.Low: return new double[] { 120, 1000 };
				case MFTModifierFrequencyArea.Mid: return new double[] { 1000, 3000 };
				case MFTModifierFrequencyArea.High: return new double[] { 3000, 6000 };
				case MFTModifierFrequencyArea.VeryHigh: return new double[] { 6000, 10280 };
				default: return new double[] { 120, 10280 };
			}
		}

		public double[] GetModifierValues()
		{
			double current = Current;
			double change = _program.GetChange(Key);
			return new double[] { Min, Max, current, change, current, change };
		}

		public bool IsModificationPossible(bool oneStepUp)
		{
			return IsModificationPossible(oneStepUp ? 1 : -1);
		}

		public bool IsModificationPossible(int steps)
		{
			double value = Current + steps;
			return value >= Min && value <= Max;
		}

		public void AddModification(int steps)
		{
			if (_before != null)
				_before(this, EventArgs.Empty);
			_program.SetModification(Key, Math.Max(Min, Math.Min(Max, Current + steps)), IsGain, IsMpo, LowerFrequencyBound, UpperFrequencyBound);
			if (_after != null)
				_after(this, EventArgs.Empty);
		}

		protected virtual bool IsGain { get { return false; } }
		protected virtual bool IsMpo { get { return false; } }

		public void Dispose()
		{
			_before = null;
			_after = null;
		}
	}
}
