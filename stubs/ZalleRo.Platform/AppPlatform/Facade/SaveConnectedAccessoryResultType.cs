// Stand-in for the platform's outcomes of saving a connected accessory.
namespace ZalleRo.AppPlatform.Facade
{
	public enum SaveConnectedAccessoryResultType
	{
		Unknown,
		Success,
		NewAccessory,
		FirmwareUpdateRequired,
		FirmwareUpdateSucceeded,
		DatabaseError,
		IllegalLicense,
		WrongState,
	}
}
