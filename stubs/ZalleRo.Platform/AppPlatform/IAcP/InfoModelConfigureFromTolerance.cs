// Stand-in for the platform's tolerances when an accessory configuration is converted.
namespace ZalleRo.AppPlatform.IAcP
{
	public enum InfoModelConfigureFromTolerance
	{
		Any,
		ConvertAccessory,
	}
}
