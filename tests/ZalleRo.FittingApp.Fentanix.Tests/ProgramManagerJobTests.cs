/*
 * Runs the program manager dialogs of several simulated models and checks what the client's
 * program manager node holds afterwards. Each test starts the module host, fits a client through
 * InstrumentOptionsJobTests.Fit, opens the manager with the program manager command and drives it
 * by control names. Reply entries handle the extra dialogs a job brings up, such as a message box
 * or the data logging warning. Dispose restores the default instruments after each test.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using Xunit;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppPlatform.Hipi;
using Reply = ZalleRo.FittingApp.Fentanix.Tests.JobSteps.Reply;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	/// <summary>The jobs of the program managers, the HI options' program toggle and detection from the Selection screen.</summary>
	public class ProgramManagerJobTests : IDisposable
	{
		public void Dispose()
		{
			JobSteps.RestoreDefaultInstruments();
		}

		private static void OpenProgramManager()
		{
			Commands.Manager.Commands[Commands.CmdProgramManager].Execute();
		}

		[Fact]
		public void ChicagoProgramManagerKeepsTheChosenStrategy()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				ICurrentPatient patient = InstrumentOptionsJobTests.Fit("Chicago_V");
				// The OK message box answer and the empty warning reply cover the dialogs that
				// follow OK on this model.
				JobSteps.Answer(OpenProgramManager, Reply.To<FormProgramManagerChicago>(form =>
				{
					System.Windows.Forms.ComboBox all = (System.Windows.Forms.ComboBox)JobSteps.Find(form, "cbx_FittingStrategyAll");
					all.SelectedItem = all.Items.Cast<ListEntry>().Single(e => (FittingStrategyType)e.Value == FittingStrategyType.Linear);
					JobSteps.Click(form, "buttonOK");
				}), ModuleFaultUseTests.MessageBoxAnswer("OK"), Reply.To<FormDataLoggingUPLWarning>(warning => { }));
				Assert.Equal(FittingStrategyType.Linear, patient.FittingStrategy);
				// On reopening, the combo for all strategies must select the stored Linear entry.
				JobSteps.Answer<FormProgramManagerChicago>(OpenProgramManager, form =>
					Assert.Equal(FittingStrategyType.Linear, ((ListEntry)((System.Windows.Forms.ComboBox)JobSteps.Find(form, "cbx_FittingStrategyAll")).SelectedItem).Value));
				// With a manual program, Mixed is offered at once and keeps that program's own strategy, also on reopening.
				JobSteps.Answer(OpenProgramManager, Reply.To<FormProgramManagerChicago>(form =>
				{
					((ModeSelector)JobSteps.Find(form, "modeSelectorChicago")).Selector = SelectorValue.Selector2;
					Choose(form, "comboP1", e => ((IProgramItem)e.Value).Type == ProgramTypeBaseType.P1UserProgram);
					Choose(form, "cbx_FittingStrategyAll", e => FittingStrategyType.Mixed.Equals(e.Value));
					// The program placed under the fixed Linear got it.
					Assert.Equal(FittingStrategyType.Linear, ((ListEntry)((System.Windows.Forms.ComboBox)JobSteps.Find(form, "comboFittingStrategy1")).SelectedItem).Value);
					Choose(form, "comboFittingStrategy1", e => FittingStrategyType.WDRC.Equals(e.Value));
					JobSteps.Click(form, "buttonOK");
				}), ModuleFaultUseTests.MessageBoxAnswer("OK"));
				// On reopening, the combined strategy must read Mixed, the AutoPilot program's
				// strategy Linear and the manual program's strategy WDRC, the value chosen above.
				JobSteps.Answer<FormProgramManagerChicago>(OpenProgramManager, form => Assert.Equal(new object[] { FittingStrategyType.Mixed, FittingStrategyType.Linear, FittingStrategyType.WDRC },
					new[] { "cbx_FittingStrategyAll", "comboFittingStrategyAutoPilot", "comboFittingStrategy1" }.Select(c => ((ListEntry)((System.Windows.Forms.ComboBox)JobSteps.Find(form, c)).SelectedItem).Value)));
			});
		}

		/// <summary>
		/// Single throws if the predicate matches no entry or several, and every item in the combo
		/// must be a ListEntry.
		/// </summary>
		private static void Choose(Form form, string combo, Func<ListEntry, bool> entry)
		{
			System.Windows.Forms.ComboBox box = (System.Windows.Forms.ComboBox)JobSteps.Find(form, combo);
			box.SelectedItem = box.Items.Cast<ListEntry>().Single(entry);
		}

		[Fact]
		public void JakartaProgramManagerMarksOnlyTheProgramsNotInUse()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				InstrumentOptionsJobTests.Fit("Jakarta_V");
				JobSteps.Answer(OpenProgramManager, Reply.To<FormProgramManagerJakarta>(form =>
				{
					Choose(form, "comboP1", e => ((IProgramItem)e.Value).Type == ProgramTypeBaseType.NFProgram5);
					System.Windows.Forms.ComboBox p1 = (System.Windows.Forms.ComboBox)JobSteps.Find(form, "comboP1");
					// Only the first two entries are checked: NFProgram5, now placed on P1, shows
					// no mark, while NFProgram6 carries the asterisk.
					Assert.Equal(new[] { "ProgramType.NFProgram5.Base", "ProgramType.NFProgram6.Base *" }, p1.Items.Cast<ListEntry>().Take(2).Select(e => e.Key));
					JobSteps.Click(form, "buttonCancel");
				}), Reply.To<FormDataLoggingUPLWarning>(warning => { }));
			});
		}

		[Fact]
		public void NairobiDProgramTileGoesToTheManualSlot()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				ICurrentPatient patient = InstrumentOptionsJobTests.Fit("NairobiD_III");
				JobSteps.Answer<FormNewProgramManagerNairobiD>(OpenProgramManager, form =>
				{
					// The Music tile is found among the panel's ProgramTypeControls through their
					// fields _progItemInfo and _programItem.
					Control music = JobSteps.Field<Control>(JobSteps.Find(form, "programTypeSelector"), "panelProgramItems").Controls.OfType<ProgramTypeControl>()
						.Single(t => JobSteps.Field<IProgramItem>(JobSteps.Field<ProgramItemInfo>(t, "_progItemInfo"), "_programItem").Type == ProgramTypeBaseType.Music);
					// OnClick is protected, so reflection raises the tile's click to select it
					// before buttonCopyToManual copies it.
					typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(music, new object[] { EventArgs.Empty });
					JobSteps.Click(form, "buttonCopyToManual");
					JobSteps.Click(form, "buttonOK");
				});
				// Program1 is the manual slot that must receive the copied Music program.
				Assert.Equal(ProgramTypeBaseType.Music, patient.ProgramManagerNode.GetProgramItem(ProgramSelectorID.Program1).Type);
			});
		}

		[Fact]
		public void AFullManualListTakesACopyOnlyAfterADelete()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				IProgramManagerNode programs = InstrumentOptionsJobTests.Fit("PlatformB_V").ProgramManagerNode;
				// The loop indexes types by slot, so it allows at most five manual slots, and the
				// later check reads slots[4], so it needs five.
				ProgramSelectorID[] slots = programs.GetManualProgramSelectors();
				ProgramTypeBaseType[] types = { ProgramTypeBaseType.Comfort, ProgramTypeBaseType.Speech, ProgramTypeBaseType.Music, ProgramTypeBaseType.Tinnitus, ProgramTypeBaseType.Telephone };
				for (int i = 0; i < slots.Length; i++)
					programs.SetProgramItem(slots[i], new ProgramItem(types[i], ProgramTypeBaseType.Base));
				programs.ApplyChanges();
				JobSteps.Answer(OpenProgramManager, Reply.To<FormNewProgramManager>(form =>
				{
					Control structure = (Control)JobSteps.Find(form, "programStructureControl"), panel = structure.Controls["captionPanel"];
					ReportLayoutJobTests.Select(structure, slots[1]);
					// With every manual slot filled, the copy button must be disabled.
					Assert.False(((Control)JobSteps.Find(panel, "buttonCopy")).Enabled, "a copy onto a full list");
					// Deleting the program in slots[1] frees a place, after which the copy of
					// slots[0] is allowed.
					JobSteps.Click(panel, "buttonDelete");
					ReportLayoutJobTests.Select(structure, slots[0]);
					JobSteps.Click(panel, "buttonCopy");
					JobSteps.Click(form, "buttonOK");
				}), Reply.To<FormDataLoggingUPLWarning>(warning => { }));
				// The copy ends up in the last slot as a Custom program.
				Assert.Equal(ProgramTypeBaseType.Custom, programs.GetProgramItem(slots[4]).Type);
				// the fine tuning's program list names each program's slot
				DevExpress.XtraTreeList.TreeList list = (DevExpress.XtraTreeList.TreeList)JobSteps.Find(MainFormManager.Instance.SelectForm(typeof(FormMFT)).Control, "treeListPrograms");
				// Column 1 of the children of the second top-level node must read Program1 to
				// Program5, in order.
				Assert.Equal(Enumerable.Range(1, 5).Select(i => (object)("Program" + i)), list.Nodes[1].Nodes.Cast<TreeListNode>().Select(n => n.GetValue(1)));
			});
		}

		[Fact]
		public void PushButtonModelKeepsTheProgramToggle()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				InstrumentOptionsJobTests.Fit("SIM.BTE.02");
				JobSteps.Answer<FormHiOptionsDialog>(() => JobSteps.Click("tbHiOptions"), form =>
				{
					((System.Windows.Forms.RadioButton)JobSteps.Find(form, "radioButtonPBVolumeControl")).Checked = true;
					((System.Windows.Forms.RadioButton)JobSteps.Find(form, "radioButtonPBProgramToggle")).Checked = true;
					JobSteps.Click(form, "buttonOK");
				});
				JobSteps.Answer<FormHiOptionsDialog>(() => JobSteps.Click("tbHiOptions"), form =>
					Assert.True(((System.Windows.Forms.RadioButton)JobSteps.Find(form, "radioButtonPBProgramToggle")).Checked));
			});
		}

		[Fact]
		public void SelectionScreensDetectGoesThroughTheAutomaticDevice()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				InstrumentOptionsJobTests.Fit("Chicago_V");
				Control instrument = MainFormManager.Instance.SelectForm(typeof(FormInstrument)).Control;
				JobSteps.Answer<FormUnifiedDetectionOk>(() => JobSteps.Click(instrument, "buttonDetectHI"), form =>
				{
					// The interface label must show exactly the ToString text of the automatic
					// device.
					Assert.Equal(SimulatedProgrammingInterface.AutomaticDevice.ToString(), ((Control)JobSteps.Find(form, "labelInterface")).Text);
					JobSteps.Click(form, "buttonOK");
				});
				Assert.Equal(SimulatedProgrammingInterface.AutomaticDevice, CommonData.HiNode.GetDetectionResult().Device);
			});
		}
	}
}
