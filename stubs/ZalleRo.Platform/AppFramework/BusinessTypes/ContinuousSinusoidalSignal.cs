// Stand-in for the platform's continuous sine tone of the in-situ signal generator.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public class ContinuousSinusoidalSignal : Signal
	{
	}
}
