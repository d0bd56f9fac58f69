// Stand-in for the platform's GUI data store; src/ names the class in an alias and uses none of its members.
namespace ZalleRo.AppPlatform.Facade.GuiFramework
{
	public static class DataStore
	{
	}
}
