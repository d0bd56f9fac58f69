/*
 * Follows a client's fitting through the client file. Saving writes the model and fine tuning into
 * the record, and storing that record again and selecting the client brings them back without
 * marking the client as changed. Detection with other instruments connected then raises the model
 * conflict, and cancelling it keeps the model from the file. The second test shows that only
 * loading saved clients leaves nothing to save, while one fine tuning change does. Both tests
 * unselect the client at the end, so later tests start without one.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.HIManager;
using ZalleRo.AppPlatform.Hipi;
using Reply = ZalleRo.FittingApp.Fentanix.Tests.JobSteps.Reply;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	/// <summary>A client's own fitting (model, options, fine tuning) kept in the client file, and switching between clients only loaded.</summary>
	public class ClientFittingJobTests
	{
		[Fact]
		public void ALoadedClientHasTheModelAndFineTuningOfTheClientFileAndDetectionRaisesTheModelConflict()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				SimulatedProgrammingInterface.Configure(Side.Both);
				try
				{
					Guid otto = JobSteps.NewClient().GetPersonalData().PatientID;
					// Sets the model for both sides directly; the assertion makes sure the switch
					// succeeded before the tuning.
					Assert.True(CommonData.SetCurrentHiProductIDs(null, Side.Both, new[] { "Chicago_V", "Chicago_V" }, CommonData.CurrentHiProductIDs, false));
					JobSteps.ActiveProgram(Side.Left).MFTInterface.GetModifier(typeof(IMFTGlobalGainModifier), MFTModifierFrequencyArea.Mid).AddModification(2);
					// The gain at 2000 after +2 in the mid area is kept, to compare after the
					// reload.
					double tuned = JobSteps.ActiveProgram(Side.Left).GainAt(2000);
					JobSteps.Answer<FormSave>(() => JobSteps.Click("tbSave"), form => JobSteps.Click(form, "buttonOK"));

					// The record is read back from the file itself, so the checks cover what was
					// written and not what is held in memory.
					PatientRecord saved = PatientStore.ReadFile(PatientStore.DefaultFileName).Single(r => r.PersonalData.PatientID == otto);
					Assert.Equal(new[] { "Chicago_V", "Chicago_V" }, saved.FittingHiid.Select(h => h.Id).ToArray());
					Assert.Contains("MFTGlobalGainModifier.Mid=2", saved.FineTuning[(int)Side.Left]);

					// a restart: the client as the file holds it, loaded while the default instruments are connected
					((FacadeRoot)CommonData.FacadeRoot).Store.Store(saved);
					// A new client replaces the open one first, so setting SelectedPatientID then
					// loads the stored record.
					JobSteps.NewClient();
					ClientTools.SelectedPatientID = otto;
					Assert.Equal("Chicago V", CommonData.GetCurrentHiName(Side.Left));
					// The gain is compared to three decimal places.
					Assert.Equal(tuned, JobSteps.ActiveProgram(Side.Left).GainAt(2000), 3);
					Assert.False(CommonData.HasUnsavedData(), "a client only loaded would ask to be saved");

					// Accepting the detected instruments opens the version mismatch form; Cancel
					// there must leave the fitting on the model from the file.
					JobSteps.Answer(() => Commands.Manager.Commands[Commands.CmdDetectHi].Execute(),
						Reply.To<FormUnifiedDetectionOk>(f => JobSteps.Click(f, "buttonAcceptHi")),
						Reply.To<FormHiVersionMismatch>(f => f.DialogResult = DialogResult.Cancel));
					Assert.Equal("Chicago_V", FittingTools.GetCurrentFitting(Side.Left).ComposedHiid.Id);
				}
				finally
				{
					ClientTools.UnSelectPatient();
				}
			}, 60);
		}

		[Fact]
		public void SwitchingAwayFromASavedClientOnlyLoadedHasNothingToSave()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				// Starts with no client selected, so the first new client is not weighed against
				// one left over from an earlier test.
				ClientTools.UnSelectPatient();
				Guid[] clients = new Guid[2];
				for (int i = 0; i < 2; i++)
				{
					// as the client screen creates and saves a new client
					ClientTools.CreateNewPatient(new PersonalData { LastName = i == 0 ? "Anker" : "Brandt" });
					clients[i] = ClientTools.SelectedPatientID;
				}
				ClientTools.SelectedPatientID = clients[0];
				Assert.False(CommonData.HasUnsavedData(), "FormSave would open");
				ClientTools.SelectedPatientID = clients[1];
				// A single fine tuning change on the right must be enough to make the client
				// unsaved.
				JobSteps.ActiveProgram(Side.Right).MFTInterface.GetModifier(typeof(IMFTGlobalGainModifier), MFTModifierFrequencyArea.High).AddModification(-1);
				Assert.True(CommonData.HasUnsavedData(), "a changed client would not ask to be saved");
				ClientTools.UnSelectPatient();
			}, 60);
		}
	}
}
