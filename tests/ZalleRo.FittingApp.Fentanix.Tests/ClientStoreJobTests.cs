/*
 * Covers jobs that go through the client file: nothing left to save after a model is chosen by
 * hand, and programs and accessories that must survive a save and a reload. Save, SaveAndRestart,
 * Restart and Tile are shared with other test classes. Restart puts the record, as the file holds
 * it, into the facade's store, opens a new client and then selects the saved one by id, which is
 * how these tests play a restart. Dispose restores the default instruments after each test.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	/// <summary>The jobs of the client file: nothing left to save after a model chosen by hand, and the programs and
	/// accessories that a saved client has after a restart.</summary>
	public class ClientStoreJobTests : IDisposable
	{
		/// <summary>
		/// xUnit disposes the instance after every test, so each test here ends with the default
		/// instruments on both sides.
		/// </summary>
		public void Dispose()
		{
			JobSteps.RestoreDefaultInstruments();
		}

		/// <summary>Saves the client to the database as tbSave does, with FormSave's instruments box unticked (a test before
		/// may have left instruments of the model detected, whose writing asks more).</summary>
		internal static void Save()
		{
			JobSteps.Answer<FormSave>(() => JobSteps.Click("tbSave"), form =>
			{
				((CheckBox)JobSteps.Find(form, "checkBoxSaveHI")).Checked = false;
				JobSteps.Click(form, "buttonOK");
			});
		}

		/// <summary>Saves the client, then loads it from the client file as after a restart.</summary>
		internal static void SaveAndRestart()
		{
			// The id is taken before saving, because Restart replaces the current client and needs
			// the id afterwards.
			Guid id = FittingUtils.CurrentPatient.GetPersonalData().PatientID;
			Save();
			Restart(id);
		}

		/// <summary>Loads the client from the client file as after a restart.</summary>
		internal static void Restart(Guid id)
		{
			((FacadeRoot)CommonData.FacadeRoot).Store.Store(PatientStore.ReadFile(PatientStore.DefaultFileName).Single(r => r.PersonalData.PatientID == id));
			// A new client replaces the open one, so setting SelectedPatientID next loads the
			// record just stored and not the client still in memory.
			JobSteps.NewClient();
			ClientTools.SelectedPatientID = id;
		}

		[Fact]
		public void AfterAModelChosenOnTheSelectionScreenAndSavedNothingIsLeftToSave()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				// Two saved clients are created, so the test can switch from one to the other and
				// see whether the switch asks to save.
				Guid[] clients = new Guid[2];
				for (int i = 0; i < 2; i++)
				{
					ClientTools.CreateNewPatient(new PersonalData { LastName = i == 0 ? "Quast" : "Reiter" });
					clients[i] = ClientTools.SelectedPatientID;
				}
				ClientTools.SelectedPatientID = clients[0];
				Control instrument = MainFormManager.Instance.SelectForm(typeof(FormInstrument)).Control;
				JobSteps.Answer<FormHISelection>(() => JobSteps.Click(instrument, "buttonStandardSelection"), form =>
				{
					// The same product is chosen for both sides.
					form.SelectedHiInfo = new[] { ProductCatalog.FindByProductId("SIM.RIC.01"), ProductCatalog.FindByProductId("SIM.RIC.01") };
					JobSteps.Click(form, "buttonOK");
				});
				JobSteps.Answer<FormSave>(() => JobSteps.Click("tbSave"), form => JobSteps.Click(form, "buttonOK"));
				Assert.False(CommonData.HasUnsavedData(), "File > Exit would ask FormSave");
				ClientTools.SelectedPatientID = clients[1];
				Assert.False(CommonData.HasUnsavedData(), "the next client switch would ask FormSave");
				// Returns to the client screen, so the next test starts there.
				MainFormManager.Instance.SelectForm(typeof(FormClientData));
			}, 60);
		}

		[Fact]
		public void ASavedClientHasItsProgramsAfterARestart()
		{
			ModuleHost.Start();
			UiThread.Run(() => InstrumentOptionsJobTests.WithNotices(() =>
			{
				// Programs 1 to 3 get Comfort, Music and Tinnitus and are applied before the
				// program manager opens, so the dialog starts from these three.
				IProgramManagerNode programs = InstrumentOptionsJobTests.Fit("PlatformB_V").ProgramManagerNode;
				programs.SetProgramItem(ProgramSelectorID.Program1, new ProgramItem(ProgramTypeBaseType.Comfort, ProgramTypeBaseType.Base));
				programs.SetProgramItem(ProgramSelectorID.Program2, new ProgramItem(ProgramTypeBaseType.Music, ProgramTypeBaseType.Base));
				programs.SetProgramItem(ProgramSelectorID.Program3, new ProgramItem(ProgramTypeBaseType.Tinnitus, ProgramTypeBaseType.Base));
				programs.ApplyChanges();
				JobSteps.Answer<FormNewProgramManager>(() => Commands.Execute(Commands.CmdProgramManager), form =>
				{
					// structure is the program list; its captionPanel holds the move and delete
					// buttons clicked below.
					Control structure = form.Controls.Find("programStructureControl", true)[0], panel = structure.Controls["captionPanel"];
					// Music down, then Comfort deleted: Tinnitus, Music
					ReportLayoutJobTests.Select(structure, ProgramSelectorID.Program2);
					JobSteps.Click(panel, "buttonDown");
					ReportLayoutJobTests.Select(structure, ProgramSelectorID.Program1);
					JobSteps.Click(panel, "buttonDelete");
					JobSteps.Click(form, "buttonOK");
				});
				// After saving and reloading, the order Tinnitus then Music, with the third slot
				// empty, must be what the file held.
				SaveAndRestart();
				Assert.False(CommonData.HasUnsavedData(), "a client only loaded would ask to be saved");
				// the program manager's Cancel keeps them too
				JobSteps.Answer<FormNewProgramManager>(() => Commands.Execute(Commands.CmdProgramManager), form => JobSteps.Click(form, "buttonCancel"));
				// The node is fetched again because Restart loaded the client anew; the earlier
				// reference belongs to the client before the restart.
				programs = FittingUtils.CurrentPatient.ProgramManagerNode;
				Assert.Equal(ProgramTypeBaseType.Tinnitus, programs.GetProgramItem(ProgramSelectorID.Program1).Type);
				Assert.Equal(ProgramTypeBaseType.Music, programs.GetProgramItem(ProgramSelectorID.Program2).Type);
				Assert.True(programs.GetProgramItem(ProgramSelectorID.Program3).IsNoneProgram);
				// Music moved up after another restart: on both sides
				Restart(FittingUtils.CurrentPatient.GetPersonalData().PatientID);
				JobSteps.Answer<FormNewProgramManager>(() => Commands.Execute(Commands.CmdProgramManager), form =>
				{
					Control structure = form.Controls.Find("programStructureControl", true)[0];
					ReportLayoutJobTests.Select(structure, ProgramSelectorID.Program2);
					JobSteps.Click(structure.Controls["captionPanel"], "buttonUp");
					JobSteps.Click(form, "buttonOK");
				});
				// Each side's Music program must now sit on Program1, so the move reached both
				// ears' fittings.
				foreach (Side side in new[] { Side.Left, Side.Right })
					Assert.Equal(ProgramSelectorID.Program1, FittingUtils.GetCurrentFitting(side).ProgramNodes.Single(p => p.ProgramItem.Type == ProgramTypeBaseType.Music).ProgramItem.ProgramSelector);
			}), 60);
		}

		[Fact]
		public void ASavedClientHasItsAccessoriesAfterARestart()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				// Fits the default model, so the instruments screen has the accessories button and
				// its tiles.
				InstrumentOptionsJobTests.Fit(SimulatedProgrammingInterface.DefaultModel);
				Control instrument = MainFormManager.Instance.SelectForm(typeof(FormInstrument)).Control;
				JobSteps.Answer<FormAccessories>(() => JobSteps.Click(instrument, "buttonAccessories"), form =>
				{
					// Both selection and serial number are set on each tile, so both can be
					// checked after the reload.
					Tile(form, "SoundPilot2").Selected = true;
					Tile(form, "SoundPilot2").SerialNumber = "RC4711";
					Tile(form, "SmartLinkSX_Plus").Selected = true;
					Tile(form, "SmartLinkSX_Plus").SerialNumber = "SL2093";
					JobSteps.Click(form, "buttonOK");
				});
				SaveAndRestart();
				instrument = MainFormManager.Instance.SelectForm(typeof(FormInstrument)).Control;
				// The dialog is opened again after the reload, and its tiles must show the same
				// choices and serial numbers.
				JobSteps.Answer<FormAccessories>(() => JobSteps.Click(instrument, "buttonAccessories"), form =>
				{
					Assert.True(Tile(form, "SoundPilot2").Selected && Tile(form, "SmartLinkSX_Plus").Selected, "the accessories are not chosen");
					Assert.Equal("RC4711", Tile(form, "SoundPilot2").SerialNumber);
					Assert.Equal("SL2093", Tile(form, "SmartLinkSX_Plus").SerialNumber);
				});
				MainFormManager.Instance.SelectForm(typeof(FormClientData));
			}, 60);
		}

		/// <summary>
		/// Finds the one accessory tile with the given id among all of the form's descendants;
		/// Single throws when there is none or more than one, which fails the test.
		/// </summary>
		internal static AccessoryControl Tile(Control form, string accessory)
		{
			return JobSteps.Descendants(form).OfType<AccessoryControl>().Single(a => a.StringId == accessory);
		}
	}
}
