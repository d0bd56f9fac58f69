/*
 * Checks that HI options, a program's microphone mode and the program manager's fitting strategy
 * survive a save and restart on a Chicago_V fitting. Each dialog is changed and confirmed, and
 * OfferedAndSaved follows each change. The client is then reloaded, and each dialog is opened
 * again to read the stored choice. The strategy is also checked on every program node of the left
 * fitting.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.GuiFramework;
using ImageComboBoxItem = ZalleRo.AppPlatform.Gui.ImageComboBoxItem;
using ListEntry = ZalleRo.AppPlatform.Gui.ListEntry;
using Reply = ZalleRo.FittingApp.Fentanix.Tests.JobSteps.Reply;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	public partial class SavedClientJobTests
	{
		/// <summary>The microphone mode box of the program options for the AutoPilot program.</summary>
		private static ComboBox MicrophoneMode(Form form)
		{
			// The combo is reached as the field cbBinaural of the microphone mode control, not by
			// a control name on the form.
			return JobSteps.Field<ComboBox>(JobSteps.Find(form, "microphoneModeControl"), "cbBinaural");
		}

		/// <summary>Items 1, 2 and 8: HI options, a program's microphone mode and Chicago's fitting strategy.</summary>
		private static void HiOptionsProgramFeaturesAndStrategyComeBack()
		{
			InstrumentOptionsJobTests.Fit("Chicago_V");
			// Saving first makes every later change an unsaved one that OfferedAndSaved must find
			// offered.
			ClientStoreJobTests.Save();
			JobSteps.Answer<FormHiOptionsDialog>(() => JobSteps.Click("tbHiOptions"), form =>
			{
				((CheckBox)JobSteps.Find(form, "checkBoxConfirmationBeeps")).Checked = true;
				((RadioButton)JobSteps.Find(form, "radioButtonLongDelay")).Checked = true;
				JobSteps.Click(form, "buttonOK");
			});
			OfferedAndSaved();
			JobSteps.Answer<FormProgramOptEx>(() => JobSteps.Click("tbProgramOptions"), form =>
			{
				// Calling Equals on the literal keeps an item with a null tag from throwing.
				MicrophoneMode(form).SelectedItem = MicrophoneMode(form).Items.Cast<ImageComboBoxItem>().Single(i => "static".Equals(i.Tag));
				JobSteps.Click(form, "buttonOK");
			});
			OfferedAndSaved();
			// The strategy change is followed by a message box, which the second reply answers
			// with OK.
			JobSteps.Answer(() => Commands.Execute(Commands.CmdProgramManager), Reply.To<FormProgramManagerChicago>(form =>
			{
				ComboBox all = (ComboBox)JobSteps.Find(form, "cbx_FittingStrategyAll");
				all.SelectedItem = all.Items.Cast<ListEntry>().Single(e => (FittingStrategyType)e.Value == FittingStrategyType.Linear);
				JobSteps.Click(form, "buttonOK");
			}), ModuleFaultUseTests.MessageBoxAnswer("OK"));
			OfferedAndSaved();
			ClientStoreJobTests.SaveAndRestart();
			Assert.False(CommonData.HasUnsavedData(), "a client only loaded would ask to be saved");
			JobSteps.Answer<FormHiOptionsDialog>(() => JobSteps.Click("tbHiOptions"), form =>
			{
				Assert.True(((CheckBox)JobSteps.Find(form, "checkBoxConfirmationBeeps")).Checked, "confirmation beeps");
				Assert.True(((RadioButton)JobSteps.Find(form, "radioButtonLongDelay")).Checked, "start-up delay");
			});
			JobSteps.Answer<FormProgramOptEx>(() => JobSteps.Click("tbProgramOptions"), form =>
				Assert.Equal("static", ((ImageComboBoxItem)MicrophoneMode(form).SelectedItem).Tag));
			JobSteps.Answer<FormProgramManagerChicago>(() => Commands.Execute(Commands.CmdProgramManager), form =>
				Assert.Equal(FittingStrategyType.Linear, ((ListEntry)((ComboBox)JobSteps.Find(form, "cbx_FittingStrategyAll")).SelectedItem).Value));
			// The strategy chosen for all programs must reach every program node of the fitting,
			// not only the one shown.
			Assert.All(FittingUtils.GetCurrentFitting(Side.Left).ProgramNodes, p => Assert.Equal(FittingStrategyType.Linear, p.FittingStrategy));
			MainFormManager.Instance.SelectForm(typeof(FormClientData));
		}
	}
}
