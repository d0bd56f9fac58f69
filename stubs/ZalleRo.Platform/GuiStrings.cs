// Stand-in for the platform's GUI string lookup under the short name that the module's code uses
// without a using directive; it is the Facade.GuiFramework lookup.
namespace ZalleRo
{
	public class GuiStrings : ZalleRo.AppPlatform.Facade.GuiFramework.GuiStrings
	{
	}
}
