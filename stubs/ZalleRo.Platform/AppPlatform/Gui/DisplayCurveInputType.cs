// Stand-in for the curve display's input signal type.
namespace ZalleRo.AppPlatform.Gui
{
	public enum DisplayCurveInputType
	{
		FreeField,
		HeadTelephone
	}
}
