// Stand-in for the platform's highlight styles of check boxes and radio buttons.
namespace ZalleRo.AppPlatform.Gui
{
	public enum HighlightStyle
	{
		Undefined,
		Default,
		Normal,
	}
}
