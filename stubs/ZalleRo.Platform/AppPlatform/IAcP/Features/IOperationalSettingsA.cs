// Stand-in for the platform's operation settings of an accessory.
namespace ZalleRo.AppPlatform.IAcP.Features
{
	public interface IOperationalSettingsA
	{
		ActiveMyPilotSkin MyPilotSkin { get; set; }
	}
}
