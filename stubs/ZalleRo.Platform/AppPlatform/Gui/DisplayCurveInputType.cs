// Stand-in for the platform's input signals of a curve display.
namespace ZalleRo.AppPlatform.Gui
{
	public enum DisplayCurveInputType
	{
		FreeField45Azimuth0Elevation,
		HeadTelephone,
	}
}
