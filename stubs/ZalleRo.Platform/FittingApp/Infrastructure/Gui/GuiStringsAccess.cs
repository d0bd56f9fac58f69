// Stand-in for the platform's access of the business layer to the GUI strings.
namespace ZalleRo.FittingApp.Infrastructure.Gui
{
	public class GuiStringsAccess : IBusinessResourceProvider
	{
		public string GetString(string key)
		{
			return ZalleRo.AppPlatform.Facade.GuiFramework.GuiStrings.GetString(key);
		}
	}
}
