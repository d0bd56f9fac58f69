// Stand-in for the signal processing the client is used to (COSI assessment).
namespace ZalleRo.AppPlatform.Assessment
{
	public enum SignalProcessingType
	{
		Undefined,
		Linear,
		Compressive
	}
}
