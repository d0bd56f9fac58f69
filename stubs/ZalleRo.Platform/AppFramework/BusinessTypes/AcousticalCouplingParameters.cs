// Stand-in for the platform's acoustic coupling of an instrument in the ear: vent, hook, tube, shell, receiver,
// the acoustically optimized vent (AOV) and the coupling code that encodes the choice.
using System;

namespace ZalleRo.AppFramework.BusinessTypes
{
	public class AcousticalCouplingParameters
	{
		public AcousticalCouplingParameters()
		{
			Vent = Vent.NotDefined;
			Hook = Hook.NotAvailable;
			Tube = Tube.NotAvailable;
			Shell = Shell.n;
			Receiver = Receiver.Standard;
			ProposedReceiver = Receiver.Standard;
		}

		public Vent Vent { get; private set; }
		public Hook Hook { get; private set; }
		public Tube Tube { get; private set; }
		public Shell Shell { get; private set; }
		public Receiver Receiver { get; private set; }
		public Receiver ProposedReceiver { get; set; }
		public Style Style { get; set; }
		public int AcousticalCouplingCode { get; set; }
		public bool AovEnabled { get; set; }
		public bool AovSelected { get; set; }
		public double? AovMass { get; set; }

		public string VentName { get { return Vent.ToString(); } }

		public bool IsProposedVent(Vent vent)
		{
			return Vent == vent;
		}

		public void SetVent(string vent) { Vent = (Vent)Enum.Parse(typeof(Vent), vent); }
		public void SetHook(string hook) { Hook = (Hook)Enum.Parse(typeof(Hook), hook); }
		public void SetTube(string tube) { Tube = (Tube)Enum.Parse(typeof(Tube), tube); }
		public void SetShell(string shell) { Shell = (Shell)Enum.Parse(typeof(Shell), shell); }
		public void SetReceiver(string receiver) { Receiver = (Receiver)Enum.Parse(typeof(Receiver), receiver); }

		/// <summary>The acoustic impedance class of a hook: slim tubes are low, open ear hooks high, the others standard.</summary>
		public static string GetImpedance(Hook hook)
		{
			if (hook == Hook.SlimTube)
				return "Low";
			if (hook == Hook.OpenEar)
				return "High";
			return "Standard";
		}

		public AcousticalCouplingParameters Clone()
		{
			return (AcousticalCouplingParameters)MemberwiseClone();
		}
	}
}
