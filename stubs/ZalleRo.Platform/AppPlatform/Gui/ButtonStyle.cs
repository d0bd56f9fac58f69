// Stand-in for the platform's styles of a button.
namespace ZalleRo.AppPlatform.Gui
{
	public enum ButtonStyle
	{
		PushButton,
		DropDown,
		LightButton,
		White,
	}
}
