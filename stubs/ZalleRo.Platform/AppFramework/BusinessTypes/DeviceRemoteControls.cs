// Stand-in for the platform's remote control capabilities of the connected devices, as further
// flags of RemoteControlType (see GetRemoteControls of the program manager).
namespace ZalleRo.AppFramework.BusinessTypes
{
	public static class DeviceRemoteControls
	{
		/// <summary>The devices can change the sound pressure level remotely.</summary>
		public const RemoteControlType SplChange = (RemoteControlType)0x100;
	}
}
