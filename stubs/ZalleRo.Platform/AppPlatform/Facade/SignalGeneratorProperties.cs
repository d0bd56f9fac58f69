// Stand-in for the platform's uses of the in-situ signal generator.
namespace ZalleRo.AppPlatform.Facade
{
	public enum SignalGeneratorProperties
	{
		None,
		InSituAudiometry,
	}
}
