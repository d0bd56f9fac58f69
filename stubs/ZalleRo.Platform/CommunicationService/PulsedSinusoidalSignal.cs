// Stand-in for the communication service's pulsed sine tone.
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.CommunicationService
{
	public class PulsedSinusoidalSignal : Signal
	{
	}
}
