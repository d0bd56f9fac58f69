// Stand-in for the platform's interface of a GUI part that can close the application window.
namespace ZalleRo.AppPlatform.GuiFramework
{
	public interface IClosable
	{
		void Close();

		void CloseAndSave(bool bShowDialog);
	}
}
