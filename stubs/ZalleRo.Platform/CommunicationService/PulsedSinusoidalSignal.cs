// Stand-in for the communication service's pulsed sine tone.
namespace ZalleRo.CommunicationService
{
	public class PulsedSinusoidalSignal : Signal
	{
	}
}
