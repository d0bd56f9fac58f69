/*
 * Gives a PlatformB_V client Audibility and Music programs in the first two manual slots, then
 * tunes, saves and exports. It then detunes, imports the file back and checks that the saved gain
 * and the slot order return. xUnit disposes the class after each test, so the default instruments
 * come back even when the test fails.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Xunit;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppPlatform.HIManager;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	/// <summary>A client with an Audibility program keeps Import settings and Export settings.</summary>
	public class AudibilityProgramJobTests : IDisposable
	{
		public void Dispose()
		{
			JobSteps.RestoreDefaultInstruments();
		}

		[Fact]
		public void ImportAndExportSettingsTakeTheSavedAudibilityProgram()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				ICurrentPatient client = InstrumentOptionsJobTests.Fit("PlatformB_V");
				client.GetPersonalData().LastName = "Quist";
				IProgramManagerNodeA programs = (IProgramManagerNodeA)client.ProgramManagerNode;
				Commands.Execute(Commands.CmdSelectForm, typeof(FormMFT));
				ProgramSelectorID slot = programs.GetManualProgramSelectors()[0];
				programs.SetProgramItem(slot, programs.GetPossibleProgramItems().Single(p => p.Type == ProgramTypeBaseType.Audibility));
				programs.SetProgramItem(programs.GetManualProgramSelectors()[1], programs.GetPossibleProgramItems().Single(p => p.Type == ProgramTypeBaseType.Music));
				programs.ApplyChanges();
				// Looks the node up by the slot's ProgramId on each call, so after the import it
				// reads whichever node then holds the program.
				Func<ProgramNode> program = () => (ProgramNode)FittingUtils.GetCurrentFitting(Side.Left).GetProgramNode(programs.GetProgramItem(slot).ProgramId);
				Action<int> tune = steps => program().MFTInterface.GetModifier(typeof(IMFTGlobalGainModifier), MFTModifierFrequencyArea.High).AddModification(steps);
				// tune adds global gain steps in the high area. +3 now and -5 later leaves the
				// program 2 steps below the saved state, so the gain at 4000 Hz equals tuned again
				// only if the import restores it.
				tune(3);
				double tuned = program().GainAt(4000);
				string name = GuiStrings.GetProgramItemString(programs.GetProgramItem(slot));
				JobSteps.Answer<FormSave>(() => JobSteps.Click("tbSave"), form => JobSteps.Click(form, "buttonOK"));
				string file = Path.Combine(UiThread.HomeDir, "audibility.tfb");
				JobSteps.Answer(() => JobSteps.Click("barButtonItemExportSettings"), JobSteps.FileDialog("Quist", file, "Save"));
				Assert.Contains(name, File.ReadAllText(file));
				tune(-5);
				// FormImportSettings must leave no program behind, and the
				// FormDataLoggingUPLWarning gets an empty reply.
				JobSteps.Answer(() => JobSteps.Click("barButtonItemImportSettings"), JobSteps.Reply.To<FormImportSettings>(form =>
				{
					JobSteps.Click(form, "btnImport");
					Assert.Equal(0, ((DataGridView)JobSteps.Find(form, "dgvNotTransferredPrograms")).RowCount);
					Assert.Equal(3, ((DataGridView)JobSteps.Find(form, "dgvTransferredPrograms")).RowCount);
				}), JobSteps.Reply.To<FormDataLoggingUPLWarning>(warning => { }));
				Assert.Equal(tuned, program().GainAt(4000));
				// the fine tuning's program list shows the imported programs in slot order
				TreeList list = (TreeList)JobSteps.Find(MainFormManager.Instance.CurrentForm.Control, "treeListPrograms");
				// The children of the second top-level node must carry, as Tags, the ProgramIds of
				// the first two manual slots in slot order.
				Assert.Equal(programs.GetManualProgramSelectors().Take(2).Select(s => (object)programs.GetProgramItem(s).ProgramId), list.Nodes[1].Nodes.Cast<TreeListNode>().Select(n => n.Tag));
			}, 120);
		}
	}
}
