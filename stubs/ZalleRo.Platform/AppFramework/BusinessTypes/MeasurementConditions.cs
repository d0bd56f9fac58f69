// Stand-in for the platform's conditions of an audiometric measurement.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public class MeasurementConditions
	{
		public MeasurementConditions()
			: this(TransducerType.NotDefined, SignalSpectrumType.Undefined)
		{
		}

		public MeasurementConditions(TransducerType transducer, SignalSpectrumType signalSpectrum)
		{
			TransDucer = transducer;
			SignalSpectrum = signalSpectrum;
		}

		public TransducerType TransDucer { get; set; }
		public SignalSpectrumType SignalSpectrum { get; set; }

		public MeasurementConditions Clone()
		{
			return (MeasurementConditions)MemberwiseClone();
		}
	}
}
