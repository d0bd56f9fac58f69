// Stand-in for the communication service's continuous sine tone.
namespace ZalleRo.CommunicationService
{
	public class ContinuousSinusoidalSignal : Signal
	{
	}
}
