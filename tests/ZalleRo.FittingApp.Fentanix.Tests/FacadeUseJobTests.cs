/*
 * Runs jobs that open a dialog from the facade and answers it: the audiogram type asked for when
 * both audiogram kinds exist, the lab options detecting through the WFD link, and the audiogram
 * source asked for when a client is imported from a file. Each job gives JobSteps.Answer the
 * action that opens the dialog and what to do in it, then checks the data that the choice left
 * behind. Flat builds the audiograms whose levels tell the choices apart.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.GUIResource;
using ZalleRo.AppFramework.Utils;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppPlatform.HIManager;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	/// <summary>The jobs that wait for an event of the facade: the audiogram type, the audiogram source and the wireless fitting device's detection.</summary>
	public class FacadeUseJobTests
	{
		private static AudiogramMeasurement Flat(double level)
		{
			// Four points from 500 Hz to 4 kHz, all at the same level and marked as measured by an
			// audiometer.
			FrequencyResponse fr = new FrequencyResponse(4);
			double[] frequencies = { 500, 1000, 2000, 4000 };
			for (int i = 0; i < frequencies.Length; i++)
			{
				fr.Key[i] = frequencies[i];
				fr.Value[i] = level;
			}
			return new AudiogramMeasurement(DataSource.Audiometer, fr, new MeasurementConditions());
		}

		[Fact]
		public void RecalculationAsksForTheAudiogramTypeWhereBothAudiogramsExist()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				ICurrentPatient patient = JobSteps.NewClient();
				foreach (Side side in new[] { Side.Left, Side.Right })
				{
					// The standard audiogram is 40 and the in-situ one 60 on each side, so the
					// hearing loss at 1 kHz shows which one each side took.
					patient.GetDiagnostics(side).Audiogram.AC = Flat(40);
					patient.GetDiagnostics(side).InSituAudiogram.AC = Flat(60);
				}
				JobSteps.Answer<FormAudiogramType>(() => FittingTools.RecalculateFromScratch(), form =>
				{
					// Only the left in-situ choice is checked, so the left side reads 60 and the
					// right side keeps 40.
					form.rbInsituLeft.Checked = true;
					JobSteps.Click(form, "buttonOK");
				});
				Assert.Equal(60, ((FittingNode)FittingUtils.GetCurrentFitting(Side.Left)).HearingLossAt(1000), 3);
				Assert.Equal(40, ((FittingNode)FittingUtils.GetCurrentFitting(Side.Right)).HearingLossAt(1000), 3);
			});
		}

		[Fact]
		public void LabOptionsDetectThroughTheWirelessFittingDeviceAfterTheSidesAreChosen()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				JobSteps.NewClient();
				// The available links are kept here and restored in finally, because the WFD-only
				// list is a setting that other tests would otherwise see.
				string[] links = ChinookConfig.CommunicationAvailableLinks;
				ChinookConfig.CommunicationAvailableLinks = new[] { FittingDevice.WFD.ToString() };
				try
				{
					// the lab options detect when they first show; their options open once the instruments are found, and OK writes them
					JobSteps.Answer(() => Commands.Manager.Commands[Commands.CmdLabOptions].Execute(),
						JobSteps.Reply.To<FormWFDDetection>(form =>
						{
							Control list = form.Controls.Find("pnHIList", true).Single();
							// Waits until the list has filled, then takes the first detected
							// instrument and assigns it to the left side.
							JobSteps.Until(() => list.Controls.Count > 0);
							WFDHIItemControl found = list.Controls.OfType<WFDHIItemControl>().First(c => c.IsHiDetected);
							((RadioButton)found.Controls.Find("rbLeft", true).Single()).PerformClick();
							JobSteps.Click(form, "buttonReadHi");
						}),
						JobSteps.Reply.To<FormLabOptions>(form =>
						{
							((CheckBox)form.Controls.Find("checkBoxOR", true).Single()).Checked = true;
							JobSteps.Click(form, "buttonOK");
						}, form => form.Controls.Find("checkBoxOR", true).Single().Visible)); // shown once the right side's options are read (the load has ended)
				}
				finally
				{
					ChinookConfig.CommunicationAvailableLinks = links;
				}
			});
		}

		[Fact]
		public void ImportedClientKeepsTheAudiogramChosenInTheSourceDialog()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				string file = Path.Combine(UiThread.HomeDir, "relation.ipfg");
				ICurrentPatient patient = JobSteps.NewClient();
				System.Guid id = patient.GetPersonalData().PatientID;
				patient.GetDiagnostics(Side.Left).Audiogram.AC = Flat(40);
				patient.SaveToDB(false);
				// The file is written while the left audiogram is 40, and the store then gets 60,
				// so the two answers of the source dialog give different results.
				FittingUtils.PatientNode.DumpPatientsToFile(new[] { patient.GetPersonalData() }, file, false);
				patient.GetDiagnostics(Side.Left).Audiogram.AC = Flat(60);
				patient.SaveToDB(false);

				// the client's global audiogram stays; then the one linked to the file's fitting is taken
				JobSteps.Answer<FormAudiogramSource>(() => FittingUtils.PatientNode.LoadPatientsFromFile(file, null), form =>
				{
					((RadioButton)form.Controls.Find("radioButtonGlobal", true).Single()).Checked = true;
					JobSteps.Click(form, "buttonOK");
				});
				Assert.Equal(60, FittingUtils.PatientNode.GetCurrentPatient(id).GetDiagnostics(Side.Left).Audiogram.AC.Points.ValueFromKey(1000), 3);
				// The second import leaves the dialog's choice as it opens and yields 40.
				JobSteps.Answer<FormAudiogramSource>(() => FittingUtils.PatientNode.LoadPatientsFromFile(file, null), form => JobSteps.Click(form, "buttonOK"));
				Assert.Equal(40, FittingUtils.PatientNode.GetCurrentPatient(id).GetDiagnostics(Side.Left).Audiogram.AC.Points.ValueFromKey(1000), 3);
			});
		}
	}
}
