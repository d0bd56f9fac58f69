// Stand-in for the platform's fine tuning modifier of a program: a step control over a frequency area.
using System;
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.AppPlatform.HIManager
{
	public interface IMFTModifier : IDisposable
	{
		ushort ProgramID { get; }
		MFTModifierFrequencyArea ModifierFrequencyArea { get; }
		double LowerFrequencyBound { get; }
		double UpperFrequencyBound { get; }
		int MidFrequency { get; }
		EventHandler BeforeAddModificationEvent { set; }
		EventHandler AfterAddModificationEvent { set; }
		/// <summary>[0] minimum, [1] maximum, [2] current value, [3] current change; [4] and [5] repeat [2] and [3].</summary>
		double[] GetModifierValues();
		bool IsModificationPossible(bool oneStepUp);
		bool IsModificationPossible(int steps);
		void AddModification(int steps);
	}
}
