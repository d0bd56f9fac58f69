// Stand-in for the platform's access to the setting groups of an accessory.
using ZalleRo.AppPlatform.IAcP.InfoModel;
using ZalleRo.AppPlatform.IAcP.Features;

namespace ZalleRo.AppPlatform.AccessoryManager
{
	public static class SettingsSynch
	{
		public static IFitterDataA GetAccessoryFitterDataA(IAccessory accessory)
		{
			return accessory == null ? null : accessory.GetFirstGroupSupportingInterface(typeof(IFitterDataA)) as IFitterDataA;
		}
	}
}
