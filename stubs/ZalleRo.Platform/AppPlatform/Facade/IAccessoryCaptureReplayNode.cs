// Stand-in for the platform's capture and replay of accessory configurations (device and client blob).
using System.Collections.Generic;
using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.AccessoryManager;
using ZalleRo.AppPlatform.IAcP;

namespace ZalleRo.AppPlatform.Facade
{
	public interface IAccessoryCaptureReplayNode
	{
		IExtendedAccessory ReadFromDevice(AcPAccessoryLinkId linkId);
		void SaveToDevice(IExtendedAccessory accessory, AcPAccessoryLinkId linkId, RebootBehavior reboot);
		List<IExtendedAccessory> ReadFromExtraBlob(IExtraBlobAccess extraBlob);
		void SaveToExtraBlob(List<IExtendedAccessory> accessories, IExtraBlobAccess extraBlob);
		void ClearInExtraBlob(IExtraBlobAccess extraBlob);
	}
}
