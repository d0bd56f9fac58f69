// Stand-in for the platform's audiometer signal spectrum.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public enum SignalSpectrumType
	{
		Undefined,
		PureTone,
		WarbleTone,
		NarrowBandNoise
	}
}
