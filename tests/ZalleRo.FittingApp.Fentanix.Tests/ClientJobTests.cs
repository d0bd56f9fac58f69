using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Facade;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	public class ClientJobTests
	{
		/// <summary>Checks the name that the file dialog (Mono's own) suggests, types the path and presses Save/Open.</summary>
		private static JobSteps.Reply FileDialog(string suggested, string path, string button)
		{
			return JobSteps.Reply.To<Form>(form =>
			{
				System.Windows.Forms.ComboBox name = form.Controls.OfType<System.Windows.Forms.ComboBox>()
					.Single(c => c.GetType() == typeof(System.Windows.Forms.ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown);
				Assert.Equal(suggested, name.Text);
				name.Text = path;
				form.Controls.OfType<System.Windows.Forms.Button>().Single(b => b.Text == button).PerformClick();
			}, form => form.GetType().DeclaringType == typeof(CommonDialog));
		}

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
					JobSteps.Reply.To<FormSave>(save => JobSteps.Click(save, "buttonOK")), FileDialog("Meier_Anna", file, "Save"));
				Assert.True(File.Exists(file));

				ClientTools.UnSelectPatient();
				JobSteps.Answer(() => JobSteps.Click("barButtonItemImport"), FileDialog("", file, "Open"));
				Assert.Equal(client.PatientID, ClientTools.SelectedPatientID);
				Assert.Equal("Meier", FittingUtils.CurrentPatient.GetPersonalData().LastName);
			});
		}
	}
}
