// Stand-in for the platform's accessory manager: the client's accessories, detection, saving and firmware update.
using System;
using System.Collections;
using ZalleRo.AppPlatform.AccessoryManager;
using ZalleRo.AppPlatform.IAcP;

namespace ZalleRo.AppPlatform.Facade
{
	public interface IAccessoryManagerNode
	{
		string DefaultLanguage { get; set; }
		string[] SupportedLanguages { get; }
		bool ContainsAccessories(string accType);
		bool MayAddAccessory(string accType);
		IAccessoryNode AddAccessory(string accType);
		ICollection GetAccessories(string accType);
		int GetAccessoryCount(string accType);
		IAccessoryNode GetNewestAccessory(string accType);
		ICollection GetAccessoriesThatNeedToBeConfigured();
		bool NeedsToBeConfigured(string accType);
		bool NeedsToBeSaved();
		bool AccessoryEqualsExactly(IExtendedAccessory accessory1, IExtendedAccessory accessory2);
		void DistributeConfigurationAcrossEqualType(IExtendedAccessory configuration);
		IAccessoryLinkIdCollection<AcPAccessoryLinkId> DetectAccessories();
		ISaveAccessoriesSession GetNewSaveAccessoriesSession();
		IAccessoryCaptureReplayNode GetCaptureReplayNode();
		IAccessoryFirmwareUpdateNode GetUpdateNode(AcPAccessoryLinkId linkId);
		AcPFirmwareUpdateUserRole GetUserRole();
		IDisposable PauseHipMonitoring();
	}
}
