/*
 * Exposes the current patient's global degree of compression for this program's side as a step
 * modifier with a fixed 0 to 100 range. GetModifierValues reads the live value on every call.
 * IsModificationPossible and AddModification take their bounds from index 0 and 1 of that array
 * and the current value from index 2, then test or clamp a step change. AddModification writes the
 * result back to the patient.
 */
using System;
using ZalleRo.AppPlatform.HIManager;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.FittingApp.Fentanix
{
	public class MFTGlobalCompressionModifier : IMFTGlobalCompressionModifier
	{

		IProgramNode _program;

		public MFTGlobalCompressionModifier(IProgramNode program)
		{
			_program = program;
		}
	

		public double[] GetModifierValues()
		{
			// Layout is {min 0, max 100, current, current-100, current, current-100}; a current
			// value of 40 gives {0, 100, 40, -60, 40, -60}.
			return new double[] { 0, 100, FittingUtils.CurrentPatient.GetGlobalDegreeOfCompression(_program.Side),
				FittingUtils.CurrentPatient.GetGlobalDegreeOfCompression(_program.Side) -100,
				FittingUtils.CurrentPatient.GetGlobalDegreeOfCompression(_program.Side),
				FittingUtils.CurrentPatient.GetGlobalDegreeOfCompression(_program.Side)-100};
		}

		#region IModifier Members

		public MFTModifierFrequencyArea ModifierFrequencyArea => MFTModifierFrequencyArea.LowMidHigh;

		public double UpperFrequencyBound => 10280;

		/// <summary>
		/// Half the band width: (10280 - 120) / 2 = 5080.
		/// </summary>
		public int MidFrequency => (int)(UpperFrequencyBound - LowerFrequencyBound) / 2;

		public double LowerFrequencyBound => 120;

		public void Dispose()
		{
			// After this, any member that reads _program cannot be used.
			_program = null;
		}

		public ushort ProgramID => this._program.ProgramID;

		public bool IsModificationPossible(bool oneStepUp)
		{
			return IsModificationPossible(oneStepUp ? 1 : -1);
		}

		public bool IsModificationPossible(int steps)
		{
			double[] curVals = GetModifierValues();
			// With current 99: one step up gives 100, which is allowed; two steps give 101, which
			// is refused.
			double newVal = curVals[2] + steps;
			return newVal <= curVals[1] && newVal >= curVals[0];
		}

		public void AddModification(int steps)
		{
			double[] curVals = GetModifierValues();
			double newVal = curVals[2] + steps;
			// Clamps instead of refusing: current 95 plus 10 steps stores 100.
			newVal = Math.Min(newVal, curVals[1]);
			newVal = Math.Max(newVal, curVals[0]);
			FittingUtils.CurrentPatient.SetGlobalDegreeOfCompression(_program.Side, (int)newVal);
		}

		/// <summary>
		/// Assigned handlers are discarded, so this class raises neither event.
		/// </summary>
		public EventHandler BeforeAddModificationEvent
		{
			set
			{

			}
		}

		public EventHandler AfterAddModificationEvent
		{
			set
			{

			}
		}

		#endregion


	}
}
