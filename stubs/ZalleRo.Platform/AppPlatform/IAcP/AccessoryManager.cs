// Stand-in for the platform's accessory manager definitions that the GUI reads: the accessory types
// of the hearing instrument body area network (their names are the type part of AccTypeVersion).
namespace ZalleRo.AppPlatform.IAcP
{
	public static class AccessoryManager
	{
		public enum HiBanAccessoryType
		{
			MyPilot,
			CommButton,
			RemoteControl,
			StreamingDevice,
		}
	}
}
