// Stand-in for the platform's dialog result; src/ names the type in an alias and uses none of its values.
namespace ZalleRo.AppPlatform.GuiFramework
{
	public enum DialogResult
	{
	}
}
