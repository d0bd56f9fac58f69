// Stand-in for the platform's reboot behaviours after writing an accessory.
namespace ZalleRo.AppPlatform.AccessoryManager
{
	public enum RebootBehavior
	{
		NoReboot,
		Reboot,
	}
}
