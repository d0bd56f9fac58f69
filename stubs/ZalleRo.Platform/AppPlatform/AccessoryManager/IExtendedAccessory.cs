// Stand-in for the platform's accessory with its identity (factory and custom serial number, pairing id).
using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.Hipi;
using ZalleRo.AppPlatform.IAcP;
using ZalleRo.AppPlatform.IAcP.InfoModel;
using ZalleRo.AppPlatform.ValueTypes;

namespace ZalleRo.AppPlatform.AccessoryManager
{
	public interface IExtendedAccessory
	{
		IAccessory Accessory { get; }
		string SerialNumberFactory { get; }
		string SerialNumberCustom { get; set; }
		IStringValueRange SerialNumberCustomRange { get; }
		int PairingId { get; set; }
		IIntValueRange PairingIdRange { get; }
		bool SetEndUserName(string name, out string validName);
		IExtendedAccessory ConvertTo(AccTypeVersion typeVersion);
		IInfoModelConfigureFromConflictCollection CheckConvertTo(AccTypeVersion typeVersion);
	}
}
