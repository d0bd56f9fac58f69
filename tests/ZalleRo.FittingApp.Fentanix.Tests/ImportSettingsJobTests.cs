/*
 * Tests the import job, which takes a client's saved settings back into the current fitting. The
 * theory fits one model, fills its manual slots, tunes each program's high-frequency gain, saves,
 * detunes and imports, then checks that slots and gains come back. It continues with another model
 * detected under the same client, checking which programs transfer, and then with swapped
 * programs. The facts cover a rejected file chosen after a valid one, and an import into a model
 * with frequency compression.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppPlatform.HIManager;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	/// <summary>Import settings brings back a client's manual programs.</summary>
	public class ImportSettingsJobTests : IDisposable
	{
		/// <summary>
		/// xUnit disposes the test class after each test, so every test leaves the default
		/// instruments behind, whatever model it configured.
		/// </summary>
		public void Dispose()
		{
			JobSteps.RestoreDefaultInstruments();
		}

		/// <summary>
		/// Each row gives the model fitted first and the model detected later under the same
		/// client.
		/// </summary>
		[Theory]
		[InlineData("PlatformB_V", "Jakarta_V")]
		[InlineData("Chicago_V", "NairobiD_V")]
		[InlineData("Bangkok_V", "PlatformB_V")]
		public void ImportPutsEachManualProgramOnItsOwnSlotWithItsTuning(string model, string other)
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				// The program manager node is kept and reused after the later detection; only the
				// slot list is read again.
				IProgramManagerNode programs = InstrumentOptionsJobTests.Fit(model).ProgramManagerNode;
				Commands.Execute(Commands.CmdSelectForm, typeof(FormMFT));
				ProgramSelectorID[] slots = programs.GetManualProgramSelectors();
				// as many programs as the family's program manager shows slots (Bangkok two)
				ProgramTypeBaseType[] types = new[] { ProgramTypeBaseType.Speech, ProgramTypeBaseType.Telephone, ProgramTypeBaseType.Music, ProgramTypeBaseType.Comfort }.Take(slots.Length).ToArray();
				// With two slots, Take keeps Speech and Telephone. With four or more slots, all
				// four types are placed, one per slot in order.
				for (int i = 0; i < types.Length; i++)
					programs.SetProgramItem(slots[i], new ProgramItem(types[i], ProgramTypeBaseType.Base));
				programs.ApplyChanges();
				// Finds the left ear's program node through the id of the one item of that type.
				// Single throws if two items share a type.
				Func<ProgramTypeBaseType, ProgramNode> program = type =>
					(ProgramNode)FittingUtils.GetCurrentFitting(Side.Left).GetProgramNode(programs.GetAllProgramItems().Single(p => p.Type == type).ProgramId);
				// Adds sign*(i+2) to each program's high-area global gain. tune(1) adds 2, 3, 4,
				// 5, and tune(-2) then subtracts 4, 6, 8, 10, so every program ends up differing
				// from its saved gain.
				Action<int> tune = sign =>
				{
					for (int i = 0; i < types.Length; i++)
						program(types[i]).MFTInterface.GetModifier(typeof(IMFTGlobalGainModifier), MFTModifierFrequencyArea.High).AddModification(sign * (i + 2));
				};
				tune(1);
				// These gains at 4000 Hz, taken after tune(1), are what the import must restore.
				double[] tuned = types.Select(t => program(t).GainAt(4000)).ToArray();
				JobSteps.Answer<FormSave>(() => JobSteps.Click("tbSave"), form => JobSteps.Click(form, "buttonOK"));
				tune(-2);
				// Answer receives two replies: the import form, which checks the two result grids,
				// and a data-logging warning that is closed without any action.
				JobSteps.Answer(() => JobSteps.Click("barButtonItemImportSettings"), JobSteps.Reply.To<FormImportSettings>(form =>
				{
					JobSteps.Click(form, "btnImport");
					Assert.Equal(0, ((DataGridView)JobSteps.Find(form, "dgvNotTransferredPrograms")).RowCount);
					// The transferred grid must show one row more than the number of manual
					// programs placed.
					Assert.Equal(types.Length + 1, ((DataGridView)JobSteps.Find(form, "dgvTransferredPrograms")).RowCount);
				}), JobSteps.Reply.To<FormDataLoggingUPLWarning>(warning => { }));
				Assert.Equal(types, slots.Take(types.Length).Select(s => programs.GetProgramItem(s).Type).ToArray());
				Assert.Equal(tuned, types.Select(t => program(t).GainAt(4000)));
				// Bangkok's EasyPhone program (P2's on EasyTC) saved and imported into a family without EasyTC: not transferred
				int easyTC = model == "Bangkok_V" ? 1 : 0;
				// Putting P2's program on EasyTC must return NoError only where easyTC is 1.
				// easyTC also counts the extra untransferred row expected later.
				Assert.Equal(easyTC == 1, programs.SetProgramItem(ProgramSelectorID.EasyTC, programs.GetProgramItem(slots[1])) == ProgramManagerErrorCodes.NoError);
				JobSteps.Answer<FormSave>(() => JobSteps.Click("tbSave"), form => JobSteps.Click(form, "buttonOK"));
				// into a family naming its slots otherwise: its free slots in order, those beyond them not transferred
				SimulatedProgrammingInterface.Configure(other, other);
				// Accepting the detected instruments and continuing past the version mismatch lets
				// the other model take the client's fitting.
				DetectionConflictJobTests.Detect(JobSteps.Reply.To<FormUnifiedDetectionOk>(f => JobSteps.Click(f, "buttonAcceptHi")),
					JobSteps.Reply.To<FormHiVersionMismatch>(f => JobSteps.Click(f, "buttonContinue")));
				// The slots are read again because the other family names its slots differently.
				slots = programs.GetManualProgramSelectors();
				JobSteps.Answer(() => JobSteps.Click("barButtonItemImportSettings"), JobSteps.Reply.To<FormImportSettings>(form =>
				{
					JobSteps.Click(form, "btnImport");
					// The untransferred rows are the programs beyond the new slots, plus the
					// EasyTC program. For example, four programs into three slots with easyTC 0
					// gives 1, and two programs into three slots with easyTC 1 also gives 1.
					Assert.Equal(Math.Max(0, types.Length - slots.Length) + easyTC, ((DataGridView)JobSteps.Find(form, "dgvNotTransferredPrograms")).RowCount);
				}));
				Assert.Null(programs.GetProgramItem(ProgramSelectorID.EasyTC));
				// Only non-AutoPilot programs are compared, in order, with the types that fit into
				// the new slots.
				Assert.Equal(types.Take(slots.Length), programs.GetAllProgramItems().Where(p => !p.IsAutoPilotProgram).Select(p => p.Type));
				// the first two programs swapped, saved and imported: they keep their slots, not the order they were made
				programs.SwapPrograms(slots[0], slots[1]);
				programs.ApplyChanges();
				JobSteps.Answer<FormSave>(() => JobSteps.Click("tbSave"), form => JobSteps.Click(form, "buttonOK"));
				JobSteps.Answer(() => JobSteps.Click("barButtonItemImportSettings"), JobSteps.Reply.To<FormImportSettings>(form => JobSteps.Click(form, "btnImport")));
				// After the import, slot 0 holds types[1] and slot 1 holds types[0], as swapped
				// before saving.
				Assert.Equal(new[] { types[1], types[0] }, slots.Take(2).Select(s => programs.GetProgramItem(s).Type).ToArray());
				// an imported program chosen from the list for another slot trades slots
				programs.SetProgramItem(slots[0], programs.GetPossibleProgramItems(slots[0]).First(p => p.Type == types[0]), false, true);
				// Choosing types[0] for slot 0 moves it back, so the pair reads in its first order
				// again.
				Assert.Equal(new[] { types[0], types[1] }, slots.Take(2).Select(s => programs.GetProgramItem(s).Type).ToArray());
			});
		}

		/// <summary>A file that the reader rejects, chosen after a valid one, leaves nothing to import.</summary>
		[Fact]
		public void ARejectedFileChosenAfterAValidOneLeavesNothingToImport()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				// The last name set here is the one the export's save dialog is answered with.
				JobSteps.NewClient().GetPersonalData().LastName = "Brandt";
				string valid = Path.Combine(UiThread.HomeDir, "brandt.tfb"), rejected = Path.Combine(UiThread.HomeDir, "notes.tfb");
				JobSteps.Answer(() => JobSteps.Click("barButtonItemExportSettings"), JobSteps.FileDialog("Brandt", valid, "Save"));
				// The rejected file carries the settings extension but contains only plain text.
				File.WriteAllText(rejected, "notes, not settings");
				// The option's own value is kept so it can be restored in finally. validImportable
				// starts false and rejectedImportable starts true, so each assertion fails if the
				// form callback never ran.
				bool fromFile = GuiConfig.GetBoolValue("TransferSettings.EnableLoadingFromFile", false), validImportable = false, rejectedImportable = true;
				GuiConfig.SetValue("TransferSettings.EnableLoadingFromFile", true);
				try
				{
					// The replies are consumed in order: the first file dialog gives the valid
					// file, the second gives the rejected one, and the rejection's message box is
					// answered OK.
					JobSteps.Answer(() => JobSteps.Click("barButtonItemImportSettings"), JobSteps.Reply.To<FormImportSettings>(form =>
					{
						((RadioButton)JobSteps.Find(form, "rbnLoadFromFile")).Checked = true;
						JobSteps.Click(form, "btnSelectFile");
						validImportable = ((Control)JobSteps.Find(form, "btnImport")).Enabled;
						JobSteps.Click(form, "btnSelectFile");
						rejectedImportable = ((Control)JobSteps.Find(form, "btnImport")).Enabled;
						Commands.Manager.Idle(); // the rejection's message
					}), JobSteps.FileDialog("", valid, "Open"), JobSteps.FileDialog("", rejected, "Open"), ModuleFaultUseTests.MessageBoxAnswer("OK"));
				}
				finally { GuiConfig.SetValue("TransferSettings.EnableLoadingFromFile", fromFile); }
				// Import must be enabled for the valid file and disabled once the rejected file
				// replaces it.
				Assert.True(validImportable);
				Assert.False(rejectedImportable);
			}, 120);
		}

		/// <summary>Settings saved with a model without frequency compression, imported into one with it, switch it off.</summary>
		[Fact]
		public void ImportFromAModelWithoutFrequencyCompressionSwitchesItOff()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				// The settings saved here come from the first model, with a Speech program on P1.
				IProgramManagerNode programs = InstrumentOptionsJobTests.Fit("SIM.BTE.01").ProgramManagerNode;
				programs.SetProgramItem(ProgramSelectorID.P1, new ProgramItem(ProgramTypeBaseType.Speech, ProgramTypeBaseType.Base));
				programs.ApplyChanges();
				JobSteps.Answer<FormSave>(() => JobSteps.Click("tbSave"), form => JobSteps.Click(form, "buttonOK"));
				// Detecting the second model under the same client sets up the import into a model
				// with frequency compression.
				SimulatedProgrammingInterface.Configure("Bangkok_V", "Bangkok_V");
				DetectionConflictJobTests.Detect(JobSteps.Reply.To<FormUnifiedDetectionOk>(f => JobSteps.Click(f, "buttonAcceptHi")),
					JobSteps.Reply.To<FormHiVersionMismatch>(f => JobSteps.Click(f, "buttonContinue")));
				Commands.Execute(Commands.CmdSelectForm, typeof(FormMFT));
				JobSteps.Answer(() => JobSteps.Click("barButtonItemImportSettings"), JobSteps.Reply.To<FormImportSettings>(form => JobSteps.Click(form, "btnImport")),
					JobSteps.Reply.To<FormDataLoggingUPLWarning>(warning => { }));
				// The imported Speech program's left-ear node must have frequency compression
				// disabled.
				IProgramItem speech = programs.GetAllProgramItems().Single(p => p.Type == ProgramTypeBaseType.Speech);
				Assert.False(((IFrequencyCompressionA)FittingUtils.GetCurrentFitting(Side.Left).GetProgramNode(speech.ProgramId)
					.GetFeature(typeof(IFrequencyCompressionA))).Enabled);
			});
		}
	}
}
