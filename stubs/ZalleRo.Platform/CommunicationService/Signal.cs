// Stand-in for the communication service's test signal sent to a hearing instrument's signal generator.
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.CommunicationService
{
	public abstract class Signal
	{
		/// <summary>Centre frequency in Hz.</summary>
		public double fCenter;
		/// <summary>Level in dB HL.</summary>
		public double leveldBHl;
		/// <summary>The coupling under which the signal is measured.</summary>
		public InSituMeasurement measuredWith;
	}
}
