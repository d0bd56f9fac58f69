// Stand-in for the platform's node of one accessory of the client.
using ZalleRo.AppPlatform.AccessoryManager;
using ZalleRo.AppPlatform.IAcP;

namespace ZalleRo.AppPlatform.Facade
{
	public interface IAccessoryNode
	{
		AccTypeVersion AccessoryTypeVersion { get; }
		string SerialNumber { get; }
		string SerialNumberCustom { set; }
		bool NeedsToBeSaved();
		void Remove();
		IExtendedAccessory CloneAccessory();
	}
}
