// Stand-in for the platform's firmware update of one connected accessory.
using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.IAcP;

namespace ZalleRo.AppPlatform.Facade
{
	public interface IAccessoryFirmwareUpdateNode
	{
		AccTypeVersion[] GetAvailableUpdates(AcPFirmwareUpdateUserRole userRole);
		IInfoModelConfigure ReadAccessory();
		IInfoModelConfigure ConvertAccessory(IInfoModelConfigure original, AccTypeVersion version, out IInfoModelConfigureFromConflictCollection conflicts);
		void UpdateFirmware(AccTypeVersion version, IInfoModelConfigure configuration, AcPFirmwareUpdateUserRole userRole, AccessoryUpdateProgressDelegate progress);
		void RecoverFromFailedFirmwareUpdate(AccessoryUpdateProgressDelegate progress);
	}
}
