// Stand-in for the platform's physical interfaces of accessories and fitting devices; flags, as interfaces combine.
using System;

namespace ZalleRo.AppPlatform
{
	[Flags]
	public enum AcDPhysIf
	{
		NotSet = 0,
		AcDIrDA = 0x1,
		Bluetooth = 0x2,
		FENTANIX = 0x4,
	}
}
