// Stand-in for the platform's accessory firmware update user roles.
namespace ZalleRo.AppPlatform.IAcP
{
	public enum AcPFirmwareUpdateUserRole
	{
		User,
		ServiceOrManufacturer,
	}
}
