// Stand-in for the platform's fitting (programming) devices; values are bits so that devices can be combined. No
// [Flags]: Mono prints a flag value with every zero-valued name before it ("NotSet, FDNone, WFD"), and the module
// shows and stores a device by its name alone.
namespace ZalleRo.AppFramework
{
	public enum FittingDevice : uint
	{
		None = 0,
		NotSet = 0,
		FDNone = 0,
		HiPro = 0x1,
		HiPRO = 0x1,
		HIPro_Click = 0x2,
		HiPro1Link2 = 0x4,
		NoahLink = 0x8,
		NOAHLink = 0x8,
		NoahLinkUsb = 0x10,
		NOAHLinkOrUSBConverter = 0x18,
		MultiUSB = 0x20,
		MobiCont = 0x40,
		AudeoControl = 0x80,
		VariEasy = 0x100,
		HI_WA01 = 0x200,
		PC = 0x400,
		WFD = 0x800,
		WirelessFittingDevice = 0x800,
		WFPC = 0x1000,
		Wireless = 0x2000,
		WirelessDongle = 0x4000,
		FDSimulator = 0x8000,
		Gui = 0x10000,
		InvalidDevice = 0x20000,
		Automatic = 0x40000,
		Both = 0x80000,
	}
}
