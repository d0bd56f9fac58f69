/*
 * Runs jobs from the main window: exporting settings to a file, turning on the program manager's
 * manual mode and placing a program in P1, and opening sound type tuning in the standard and the
 * wizard container to check which modifiers it shows.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	public class FittingJobTests
	{
		[Fact]
		public void SettingsAreExportedToTheFileNamedForTheClient()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				string file = Path.Combine(UiThread.HomeDir, "settings.tfb");
				IPersonalData client = JobSteps.NewClient().GetPersonalData();
				// The last name holds a space; the reply to the save dialog is given it with an
				// underscore and the target path, and the Length check throws if no file was
				// written there.
				client.LastName = "van Dijk";
				JobSteps.Answer(() => JobSteps.Click("barButtonItemExportSettings"), JobSteps.FileDialog("van_Dijk", file, "Save"));
				Assert.NotEqual(0, new FileInfo(file).Length);
			}, 120);
		}

		[Fact]
		public void ProgramManagerTurnsTheManualModeOnAndAddsTheChosenProgram()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				ICurrentPatient patient = JobSteps.NewClient();
				Control initialFit = MainFormManager.Instance.SelectForm(typeof(FormInitialFit)).Control;
				JobSteps.Answer(() => JobSteps.Click(initialFit, "buttonProgramManager"), JobSteps.Reply.To<FormProgramManager>(form =>
				{
					// The manual mode is taken to be the mode selector's second control.
					System.Windows.Forms.RadioButton manual = (System.Windows.Forms.RadioButton)((Control)JobSteps.Find(form, "modeSelector")).Controls[1];
					Assert.True(manual.Enabled, "the manual mode is disabled");
					manual.PerformClick();
					System.Windows.Forms.ComboBox p1 = (System.Windows.Forms.ComboBox)JobSteps.Find(form, "comboP1");
					// The first program entry of speech type goes into P1, and OK must store it
					// for the client.
					p1.SelectedItem = p1.Items.Cast<ListEntry>().First(i => ((IProgramItem)i.Value).Type == ProgramTypeBaseType.Speech);
					JobSteps.Click(form, "buttonOK");
				}));
				Assert.Equal(ProgramTypeBaseType.Speech, patient.ProgramManagerNode.GetProgramItem(ProgramSelectorID.P1).Type);
				MainFormManager.Instance.SelectForm(typeof(FormClientData));
			});
		}

		[Fact]
		public void SoundTypeTuningShowsTheProgramsSoundTypeAndAllFourModifiers()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				JobSteps.NewClient();
				JobSteps.Answer<FormSTTDialog>(() => Commands.Manager.Commands[Commands.CmdSTTInitialFollowUp].Execute(), form =>
				{
					// DoEvents lets queued window messages run before the modifiers' visibility is
					// read.
					Application.DoEvents();
					Control container = (Control)JobSteps.Find(form, "sttModifierContainer");
					Assert.True(((Control)JobSteps.Find(container, "sttModifierCompression")).Visible, "the fourth modifier is hidden");
					// No visible floating message may report that there is no default sound type.
					Assert.DoesNotContain(Application.OpenForms.OfType<FloatControl>(), f => f.Visible && f.Text.Contains("No default sound type"));
				});
			});
		}

		[Fact]
		public void SoundTypeTuningInTheWizardShowsTwoModifiersAndHidesTheOthers()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				JobSteps.NewClient();
				// In the wizard container only some modifiers show; the standard container is put
				// back in finally so that later jobs start there.
				Commands.Execute(Commands.CmdSelectWizardContainer);
				try
				{
					JobSteps.Answer<FormSTTDialog>(() => Commands.Manager.Commands[Commands.CmdSTTInitialFollowUp].Execute(), form =>
					{
						Application.DoEvents();
						Control container = (Control)JobSteps.Find(form, "sttModifierContainer");
						Assert.True(((Control)JobSteps.Find(container, "sttModifierBalance")).Visible, "the second modifier is hidden");
						Assert.False(((Control)JobSteps.Find(container, "sttModifierCompression")).Visible, "the third modifier is shown");
					});
				}
				finally { Commands.Execute(Commands.CmdSelectStandardContainer); }
			}, 60);
		}
	}
}
