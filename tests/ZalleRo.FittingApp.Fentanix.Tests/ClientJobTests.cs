using System.IO;
using System.Linq;
using Xunit;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Gui;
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

				// with a changed client open, the import offers to save that client; Cancel keeps it with its change
				ICurrentPatient open = JobSteps.NewClient();
				open.GetPersonalData().LastName = "Huber";
				JobSteps.Answer(() => JobSteps.Click("barButtonItemImport"), JobSteps.FileDialog("", file, "Open"),
					JobSteps.Reply.To<FormSave>(save => { Assert.Same(open, FittingUtils.CurrentPatient); JobSteps.Click(save, "buttonCancel"); }));
				Assert.Same(open, FittingUtils.CurrentPatient);
				Assert.Equal("Huber", FittingUtils.CurrentPatient.GetPersonalData().LastName);

				// importing the open client's own file (as old as the stored client) keeps its unsaved change
				string own = Path.Combine(UiThread.HomeDir, "huber.ipfg");
				JobSteps.Answer(() => JobSteps.Click("barButtonItemExportFittingStatusNotAnonymized"),
					JobSteps.Reply.To<FormSave>(save => JobSteps.Click(save, "buttonOK")), JobSteps.FileDialog("Huber", own, "Save"));
				open.FittingComment = "after the export";
				JobSteps.Answer(() => JobSteps.Click("barButtonItemImport"), JobSteps.FileDialog("", own, "Open"));
				Assert.Same(open, FittingUtils.CurrentPatient);
				Assert.Equal("after the export", FittingUtils.CurrentPatient.FittingComment);
				Assert.True(FittingUtils.CurrentPatient.QuerySave().Db);

				// her own anonymized file, as old as her stored block, leaves that block as the screens show her
				string anonymized = Path.Combine(UiThread.HomeDir, "h.ipfg");
				JobSteps.Answer(() => JobSteps.Click("barButtonItemExportFittingStatusAnonymized"),
					JobSteps.Reply.To<FormSave>(save => JobSteps.Click(save, "buttonOK")), JobSteps.FileDialog("H_" + open.GetPersonalData().PatientNumber, anonymized, "Save"));
				JobSteps.Answer(() => JobSteps.Click("barButtonItemImport"), JobSteps.FileDialog("", anonymized, "Open"));
				Assert.Same(open, FittingUtils.CurrentPatient);
				Assert.Equal("Huber", FittingUtils.PatientNode.GetPersonalDataIterator().GetAll().Single(pd => pd.PatientID == open.GetPersonalData().PatientID).LastName);

				// a client whose value can't be read makes the file corrupt: a message, and nothing imported
				string corrupt = Path.Combine(UiThread.HomeDir, "huber-corrupt.ipfg"), message = null;
				File.WriteAllText(corrupt, File.ReadAllText(own).Replace("Gender=", "Gender=X"));
				MsgBoxHandler told = (sender, e) => message = e.Text;
				MsgBox.AfterShow += told;
				try { JobSteps.Answer(() => JobSteps.Click("barButtonItemImport"), JobSteps.FileDialog("", corrupt, "Open"), ModuleFaultUseTests.MessageBoxAnswer("OK")); }
				finally { MsgBox.AfterShow -= told; }
				Assert.Equal("Msg.FileCorrupt", message);
			}, 120);
		}
	}
}
