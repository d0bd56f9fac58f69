// Stand-in for the platform's dialog; src/ names the class in an alias and uses none of its members.
namespace ZalleRo.AppPlatform.GuiFramework
{
	public static class Dialog
	{
	}
}
