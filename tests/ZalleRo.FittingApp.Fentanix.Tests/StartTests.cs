/*
 * Checks that a started module host shows the standard form container with the client data form as
 * the current form.
 */
using Xunit;
using ZalleRo.AppPlatform.GuiFramework;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	public class StartTests
	{
		[Fact]
		public void HostStartShowsStandardContainerWithClientScreen()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				FentanixGuiContainer container = (FentanixGuiContainer)ModuleHost.Container;
				Assert.IsType<StdFormContainer>(container.SelectedFormContainer);
				Assert.IsType<FormClientData>(MainFormManager.Instance.CurrentForm);
			});
		}
	}
}
