// Stand-in for the platform's skins of a remote control.
namespace ZalleRo.AppPlatform.IAcP.Features
{
	public enum ActiveMyPilotSkin
	{
		NamibGrey,
		HansabeGreyGreen,
	}
}
