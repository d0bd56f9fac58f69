// Stand-in for the platform's test signal sent to a hearing instrument's in-situ signal generator.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public abstract class Signal
	{
		/// <summary>Centre frequency in Hz.</summary>
		public double fCenter;
		/// <summary>Level in dB HL.</summary>
		public double leveldBHl;
		/// <summary>The coupling under which the signal is measured.</summary>
		public InSituMeasurement measuredWith;
		/// <summary>The vent of the coupling during the measurement.</summary>
		public Vent vent;
	}
}
