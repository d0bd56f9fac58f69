// Stand-in for the platform's tolerances when a fitting is configured from another one.
namespace ZalleRo.AppPlatform.Facade
{
	public enum ConfigureFromTolerance
	{
		Any,
		ConvertAccessory,
	}
}
