// Stand-in for the platform's error states of the communication with a hearing instrument.
namespace ZalleRo.AppPlatform.Hipi
{
	public enum ErrorState
	{
		None,
		CantPlayBeep,
		DeviceNotFound,
		HiDisplaysNoIdentifier,
		HiDisplaysNoSerialNumber,
		NoHIF2AMessageResponse,
		NoHIF2FAMessageResponse,
	}
}
