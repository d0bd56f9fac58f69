// Stand-in for the platform's physical interfaces of an accessory.
namespace ZalleRo.AppPlatform
{
	public enum AcDPhysIf
	{
		NotSet,
		AcDIrDA,
		Bluetooth,
		FENTANIX,
	}
}
