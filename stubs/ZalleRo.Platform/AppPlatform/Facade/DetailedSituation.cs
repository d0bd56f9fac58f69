// Stand-in for the platform's detailed detection situation of one side.
namespace ZalleRo.AppPlatform.Facade
{
	public enum DetailedSituation
	{
		NotSet,
		Standard,
		CalculatedDetect,
		CalculatedDetect1,
		HiRestarted,
		HINotWorking,
	}
}
