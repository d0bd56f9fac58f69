// Stand-in for the platform's interfaces a wireless fitting device is reached through; flags, as a
// model supports several.
using System;

namespace ZalleRo.AppPlatform.PropertyProgram
{
	[Flags]
	public enum PhysicalInterface
	{
		None = 0,
		USB = 0x1,
		Bluetooth = 0x2,
		WFD = 0x4,
		PhysicalInterfaceMultiUSB = 0x8,
		PhysicalInterfaceShare = 0x10,
	}
}
