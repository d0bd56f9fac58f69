// Stand-in for the platform's interfaces a wireless fitting device is reached through.
namespace ZalleRo.AppPlatform.PropertyProgram
{
	public enum PhysicalInterface
	{
		USB,
		Bluetooth,
		WFD,
		PhysicalInterfaceMultiUSB,
		PhysicalInterfaceShare,
	}
}
