/*
 * Checks follow-up data after a save and restart: the AutoPilot priorities and sensitivity, a
 * right-side feedback measurement with its threshold, an extra data block, and a learnt volume
 * correction that must not be applied twice. AutoPilotPreferences hands the found combos and
 * trackbar to a caller. Program picks a combo's list entry by program type, both to set choices
 * and to check them. After the reload, each value is compared with what was set, and
 * HasUnsavedData must stay false after only looking.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.GuiFramework;
using ListEntry = ZalleRo.AppPlatform.Gui.ListEntry;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	public partial class SavedClientJobTests
	{
		/// <summary>Opens the AutoPilot preferences and runs answer on them.</summary>
		private static void AutoPilotPreferences(Action<ComboBox, ComboBox, TrackBar, Form> answer)
		{
			// The four controls are found by name before answer runs, so the setting pass and the
			// checking pass work on the same controls.
			JobSteps.Answer<FormAutoPilotPreferences>(() => Commands.Manager.Commands[Commands.CmdAutoPilotPreferences].Execute(), form => answer(
				(ComboBox)JobSteps.Find(form, "comboHighestPriority"), (ComboBox)JobSteps.Find(form, "comboLowestPriority"), (TrackBar)JobSteps.Find(form, "trackBarSensitivity"), form));
		}

		private static ListEntry Program(ComboBox combo, ProgramTypeBaseType type)
		{
			// Single throws when the program type is missing or listed twice, so each combo must
			// offer each program exactly once.
			return combo.Items.Cast<ListEntry>().Single(e => ((IProgramItem)e.Value).Type == type);
		}

		/// <summary>Items 6, 7 and 9: the AutoPilot preferences, the feedback test result and an extra data block.</summary>
		private static void AutoPilotPreferencesFeedbackResultAndExtraDataComeBack()
		{
			IProgramManagerNode programs = InstrumentOptionsJobTests.Fit("SIM.BTE.02").ProgramManagerNode;
			// Music and Comfort on P1 and P2 give the preferences two distinct program types to
			// rank; ApplyChanges makes them take effect before the save.
			programs.SetProgramItem(ProgramSelectorID.P1, new ProgramItem(ProgramTypeBaseType.Music, ProgramTypeBaseType.Base));
			programs.SetProgramItem(ProgramSelectorID.P2, new ProgramItem(ProgramTypeBaseType.Comfort, ProgramTypeBaseType.Base));
			programs.ApplyChanges();
			ClientStoreJobTests.Save();
			AutoPilotPreferences((high, low, sensitivity, form) =>
			{
				high.SelectedItem = Program(high, ProgramTypeBaseType.Music);
				low.SelectedItem = Program(low, ProgramTypeBaseType.Comfort);
				sensitivity.Value = 1;
				JobSteps.Click(form, "buttonOK");
			});
			OfferedAndSaved();
			// Only the right side is measured, so after the reload the right label must read
			// performed and the left label not performed.
			IFeedbackManagerNode right = FittingTools.GetCurrentFitting(Side.Right).GetInSituNode().FeedbackManagerNode;
			JobSteps.Answer<FormFeedbackDialog>(() => JobSteps.Click("tbFeedbackManager"), form =>
			{
				JobSteps.MeasureFeedback(form, right);
				JobSteps.Click(form, "buttonOK");
			});
			// The measured threshold is not known in advance, so its value at 3000 Hz is kept to
			// compare with the reloaded one.
			double threshold = right.FeedbackThreshold.ValueFromKey(3000);
			OfferedAndSaved();
			byte[] blob = { 0, 61, 10, 255, 37, 43 };
			// The block is set through the node rather than a screen, yet QuerySave must still
			// offer the client file for it.
			FittingUtils.CurrentPatient.GetExtraBlobNode().SetExtraBlob("Notes=1", 1, blob);
			Assert.True(FittingUtils.CurrentPatient.QuerySave().Db, "the extra data are not offered for saving");

			ClientStoreJobTests.SaveAndRestart();
			Assert.False(CommonData.HasUnsavedData(), "a client only loaded would ask to be saved");
			AutoPilotPreferences((high, low, sensitivity, form) =>
			{
				Assert.Same(Program(high, ProgramTypeBaseType.Music), high.SelectedItem);
				Assert.Same(Program(low, ProgramTypeBaseType.Comfort), low.SelectedItem);
				Assert.Equal(1, sensitivity.Value);
			});
			JobSteps.Answer<FormFeedbackDialog>(() => JobSteps.Click("tbFeedbackManager"), form =>
			{
				Assert.Equal("FBTest.TestPerformed", ((Control)JobSteps.Find(form, "labelFBTestDoneRight")).Text);
				Assert.Equal("FBTest.TestNotPerformed", ((Control)JobSteps.Find(form, "labelFBTestDoneLeft")).Text);
				JobSteps.Click(form, "buttonCancel");
			});
			// Read again after the reload, so the check runs against the loaded fitting and not
			// the node taken before the restart.
			right = FittingTools.GetCurrentFitting(Side.Right).GetInSituNode().FeedbackManagerNode;
			Assert.True(right.IsFeedbackThresholdApplied, "the measured threshold is not applied");
			Assert.Equal(threshold, right.FeedbackThreshold.ValueFromKey(3000));
			// Compared byte for byte with the block set before the restart.
			Assert.Equal(blob, FittingUtils.CurrentPatient.GetExtraBlobNode().GetExtraBlob("Notes=1"));
			Assert.False(CommonData.HasUnsavedData(), "looking at the screens would ask to save");
			MainFormManager.Instance.SelectForm(typeof(FormClientData));
		}

		[Fact]
		public void ALearntCorrectionAppliedAndSavedIsNotAppliedAgainAfterARestart()
		{
			ModuleHost.Start();
			UiThread.Run(() => InstrumentOptionsJobTests.WithNotices(() =>
			{
				InstrumentOptionsJobTests.Fit("PlatformB_V");
				// the follow-up's data logging reads the instruments and applies their learnt values
				Assert.NotNull(DataLoggingTools.CheckDataLogging());
				// The same 3.5 after the restart, rather than a larger offset, shows the saved
				// correction was not applied on top of itself.
				Assert.Equal(3.5, JobSteps.ActiveProgram(Side.Right).GainOffset);
				ClientStoreJobTests.SaveAndRestart();
				Assert.False(CommonData.HasUnsavedData(), "a client only loaded would ask to be saved");
				// Data logging is checked again after the reload, which is where a second
				// application would happen.
				Assert.NotNull(DataLoggingTools.CheckDataLogging());
				foreach (Side side in new[] { Side.Left, Side.Right })
				{
					Assert.Equal(3.5, JobSteps.ActiveProgram(side).GainOffset);
					// Both sides must report the average volume correction of their active program
					// as already applied.
					Assert.True(ZalleRo.AppPlatform.Gui.DataLoggingHelper.Instance.DLProvider(side).IsAverageVolCorrApplied(JobSteps.ActiveProgram(side).ProgramID), "the page shows the correction not applied");
				}
				Assert.False(CommonData.HasUnsavedData(), "leaving the client only looked at would ask to save");
				MainFormManager.Instance.SelectForm(typeof(FormClientData));
			}), 60);
		}
	}
}
