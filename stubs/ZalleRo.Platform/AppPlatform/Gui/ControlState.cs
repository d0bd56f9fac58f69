// Stand-in for the platform's visual states of a button.
namespace ZalleRo.AppPlatform.Gui
{
	public enum ControlState
	{
		Normal,
		Enabled,
		Active,
		Disabled,
	}
}
