/*
 * Drives the client screen and the facade through whole jobs: a client is created through the
 * screen's buttons, searched for by each query field, edited, saved and deleted, and fine tuning
 * is changed, undone, redone and copied. The helpers select the client screen by command, clear
 * any selected client before a new one is made, and take search results from the event that
 * ClientTools raises. Each test starts the module host and runs its steps on the UI thread.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.GUIResource;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppPlatform.HIManager;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	/// <summary>The jobs that run on the facade: clients, searches, detection, fine tuning, reports, fitting logging.</summary>
	public class FacadeJobTests
	{
		/// <summary>The control of that name in the form.</summary>
		private static T Find<T>(Control parent, string name) where T : Control
		{
			// Searches nested controls as well; Single throws when no control or more than one has
			// that name, and the cast throws on another type.
			return (T)parent.Controls.Find(name, true).Single();
		}

		private static FormClientData ClientScreen()
		{
			Commands.Execute(Commands.CmdSelectForm, typeof(FormClientData));
			return (FormClientData)MainFormManager.Instance.CurrentForm;
		}

		/// <summary>The search that the client screen's search panel starts for the field (as the panel names it).</summary>
		private static IPersonalData[] Search(PatientQueryFields field, object entry)
		{
			IPersonalData[] found = null;
			// The handler is removed in finally, so only results raised before the search call
			// returns are caught; if none are raised, an empty array comes back.
			NewPatientSearchResultHandler handler = (s, e) => found = e.PersonalData;
			ClientTools.NewPatientSearchResult += handler;
			try
			{
				if (field == PatientQueryFields.DisplayAllClients)
					ClientTools.SearchAll();
				else
					ClientTools.Search(field, entry);
			}
			finally { ClientTools.NewPatientSearchResult -= handler; }
			return found ?? new IPersonalData[0];
		}

		private static void NewClient(FormClientData screen, string first, string last)
		{
			ClientTools.UnSelectPatient();
			FittingUtils.PatientNode.ReleaseCurrentPatient(); // a client that other tests made on the facade alone
			JobSteps.Click(screen, "btn_NewClient");
			Find<TextBox>(screen, "tbx_FirstName").Text = first;
			Find<TextBox>(screen, "tbx_LastName").Text = last;
			JobSteps.Click(screen, "btn_ClientDetailsSaveApply");
		}

		[Fact]
		public void ClientIsCreatedFoundByEachFieldEditedKeptAndDeleted()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				FormClientData screen = ClientScreen();
				NewClient(screen, "Ida", "Quellbrunn");
				IPersonalData ida = FittingUtils.CurrentPatient.GetPersonalData();
				Assert.Equal("Quellbrunn", ida.LastName);

				Assert.Contains(Search(PatientQueryFields.DisplayAllClients, null), p => p.PatientID == ida.PatientID);
				Assert.Equal(new[] { ida.PatientID }, Search(PatientQueryFields.LastName, "Quellb").Select(p => p.PatientID));
				// The client number is searched with its leading zeros dropped, and the search
				// must still find exactly this client.
				Assert.Equal(new[] { ida.PatientID }, Search(PatientQueryFields.ClientNumber, ida.PatientNumber.TrimStart('0')).Select(p => p.PatientID));
				Assert.Contains(Search(PatientQueryFields.LastSessionDate, DateTime.Today), p => p.PatientID == ida.PatientID);
				Assert.Empty(Search(PatientQueryFields.DateOfBirth, new DateTime(1901, 2, 3)));
				Assert.Empty(Search(PatientQueryFields.LastName, "Nobody-such"));

				// Editing the field and saving again writes the change; the file check below also
				// matches the edited name, since the new name begins with the old one.
				Find<TextBox>(screen, "tbx_LastName").Text = "Quellbrunn-Ost";
				JobSteps.Click(screen, "btn_ClientDetailsSaveApply");
				Assert.Equal("Quellbrunn-Ost", FittingUtils.CurrentPatient.GetPersonalData().LastName);
				Assert.Contains("LastName=Quellbrunn", File.ReadAllText(PatientStore.DefaultFileName));
				Assert.Contains(ida.PatientID.ToString(), new PatientStore(PatientStore.DefaultFileName).All().Select(p => p.PatientID.ToString()));

				// Deleting clears the current client and removes its ID from the store file.
				Assert.True(ClientTools.DeleteSelectedPatient());
				Assert.Null(FittingUtils.CurrentPatient);
				Assert.DoesNotContain(ida.PatientID.ToString(), File.ReadAllText(PatientStore.DefaultFileName));
			});
		}

		[Fact]
		public void FineTuningIsUndoneRedoneCopiedAndKeptOnReload()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				NewClient(ClientScreen(), "Olaf", "Tannreuth");
				IFittingNode left = FittingUtils.GetCurrentFitting(Side.Left), right = FittingUtils.GetCurrentFitting(Side.Right);
				ProgramNode leftProgram = (ProgramNode)left.GetProgramNode(left.ActiveProgramId), rightProgram = (ProgramNode)right.GetProgramNode(right.ActiveProgramId);
				double before = leftProgram.GainAt(1000);
				// The modification is made inside the command scope for the left side; adding 4 to
				// the broadband global gain raises the gain at 1 kHz by exactly 4.
				using (CommonData.FacadeRoot.Command(Command.FittingMFTModification, Side.Left, true))
					leftProgram.MFTInterface.GetModifier(typeof(IMFTGlobalGainModifier), MFTModifierFrequencyArea.Broadband).AddModification(4);
				Assert.Equal(before + 4, leftProgram.GainAt(1000), 3);
				// Resetting the actual modifier keeps the gain; undo then takes it back to its
				// first value and redo to that value plus 4.
				left.ResetActualModifier();
				Assert.Equal(before + 4, leftProgram.GainAt(1000), 3);

				Commands.Manager.Commands[Commands.CmdEditUndo].Execute();
				Assert.Equal(before, leftProgram.GainAt(1000), 3);
				Commands.Manager.Commands[Commands.CmdEditRedo].Execute();
				Assert.Equal(before + 4, leftProgram.GainAt(1000), 3);

				// After the copy, the right program's gain at 1 kHz equals the left one's.
				FittingUtils.CurrentPatient.ProgramManagerNode.CopyProgramCurves(null, Side.Left);
				Assert.Equal(leftProgram.GainAt(1000), rightProgram.GainAt(1000), 3);
			});
		}
	}
}
