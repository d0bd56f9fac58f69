using System.IO;
using Xunit;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Facade;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	public class ClientJobTests
	{
		[Fact]
		public void ClientExportedToAFileIsImportedAndSelectedAgain()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				string file = Path.Combine(UiThread.HomeDir, "meier.ipfg");
				IPersonalData client = JobSteps.NewClient().GetPersonalData();
				client.LastName = "Meier";
				client.FirstName = "Anna";
				JobSteps.Answer(() => JobSteps.Click("barButtonItemExportFittingStatusNotAnonymized"),
					JobSteps.Reply.To<FormSave>(save => JobSteps.Click(save, "buttonOK")), JobSteps.FileDialog("Meier_Anna", file, "Save"));
				Assert.True(File.Exists(file));

				ClientTools.UnSelectPatient();
				JobSteps.Answer(() => JobSteps.Click("barButtonItemImport"), JobSteps.FileDialog("", file, "Open"));
				Assert.Equal(client.PatientID, ClientTools.SelectedPatientID);
				Assert.Equal("Meier", FittingUtils.CurrentPatient.GetPersonalData().LastName);
			}, 120);
		}
	}
}
