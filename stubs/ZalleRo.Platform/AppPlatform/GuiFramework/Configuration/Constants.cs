// Stand-in for the platform's GUI configuration constants; src/ names the class in an alias and uses none of its members.
namespace ZalleRo.AppPlatform.GuiFramework.Configuration
{
	public static class Constants
	{
	}
}
