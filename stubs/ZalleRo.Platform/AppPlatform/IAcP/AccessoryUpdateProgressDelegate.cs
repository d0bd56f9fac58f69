// Stand-in for the platform's progress report of an accessory firmware update.
namespace ZalleRo.AppPlatform.IAcP
{
	public delegate void AccessoryUpdateProgressDelegate(int percentComplete, string symbolicMsg, string description);
}
