using System.IO;
using Xunit;
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	public class FittingJobTests
	{
		[Fact]
		public void SettingsAreExportedToTheFileNamedForTheClient()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				string file = Path.Combine(UiThread.HomeDir, "settings.tfb");
				IPersonalData client = JobSteps.NewClient().GetPersonalData();
				client.LastName = "van Dijk";
				JobSteps.Answer(() => JobSteps.Click("barButtonItemExportSettings"), JobSteps.FileDialog("van_Dijk", file, "Save"));
				Assert.NotEqual(0, new FileInfo(file).Length);
			});
		}
	}
}
