// Stand-in for the platform's box styles of a check box.
namespace ZalleRo.AppPlatform.Gui
{
	public enum CheckBoxStyle
	{
		Normal,
	}
}
