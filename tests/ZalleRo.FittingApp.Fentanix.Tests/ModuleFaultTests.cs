/*
 * Checks the system setup dialog, the COSI outcome answers and their date, the HI selection's
 * audiogram check box and the program that automatic fine tuning opens with. RunWithDialog starts
 * a timer before it runs the action that opens a modal dialog, because the action blocks while the
 * dialog is shown. The timer's ticks run in the dialog's message loop, find the dialog and act on
 * it, and message box texts are collected through MsgBox.AfterShow. Global message box settings
 * are restored in finally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZalleRo.AppPlatform.Gui;
using Button = System.Windows.Forms.Button;
using CheckBox = System.Windows.Forms.CheckBox;
using ComboBox = System.Windows.Forms.ComboBox;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	public class ModuleFaultTests
	{
		/// <summary>Runs open and, once the modal dialog T that it opens is shown, acts on it; returns the message boxes' texts.</summary>
		private static List<string> RunWithDialog<T>(Action open, Action<T> onDialog) where T : Form
		{
			List<string> messages = new List<string>();
			MsgBoxHandler collect = (sender, e) => messages.Add(e.Text);
			// Ticks every 200 ms on the UI thread, inside the modal dialog's message loop.
			Timer timer = new Timer { Interval = 200 };
			timer.Tick += (sender, e) =>
			{
				T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
				if (dialog == null)
					return;
				// Stopped before onDialog runs, so the dialog is acted on only once.
				timer.Stop();
				// the dialog is shown; the message boxes it opens now take their default answers
				MsgBox.AutoExporting = true;
				onDialog(dialog);
			};
			bool autoExporting = MsgBox.AutoExporting;
			// Until the dialog is shown, message boxes are not answered automatically; the
			// previous setting is restored in finally.
			MsgBox.AutoExporting = false;
			MsgBox.AfterShow += collect;
			try
			{
				timer.Start();
				// Blocks while the modal dialog is open.
				open();
			}
			finally
			{
				// Disposes the timer even when the dialog never appeared and the timer never
				// stopped.
				timer.Dispose();
				MsgBox.AutoExporting = autoExporting;
				MsgBox.AfterShow -= collect;
			}
			return messages;
		}

		private static T Find<T>(Control parent, string name) where T : Control
		{
			// Indexing [0] throws when no control has that name.
			return (T)parent.Controls.Find(name, true)[0];
		}

		[Fact]
		public void SystemSetupOkKeepsTheSettingsWithoutAnErrorBox()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				bool simulation = GuiConfig.EnableDataLoggingSimulationMode;
				List<string> messages = RunWithDialog<FormSystemSetup>(() => Commands.Manager.Commands[Commands.CmdEditConfig].Execute(), form =>
				{
					// Flips the current simulation setting, so the test passes from either
					// starting value.
					Find<CheckBox>(form, "checkBoxEnableDLSimulationMode").Checked = !simulation;
					Find<Button>(form, "buttonOK").PerformClick();
				});
				Assert.Equal(!simulation, GuiConfig.EnableDataLoggingSimulationMode);
				// Assert.All also passes on an empty list, so no message box at all is fine; the
				// restart question is the only message allowed.
				Assert.All(messages, m => Assert.Equal("Msg.SystemSetupChangedAskToRestart", m));
			}, 60);
		}

		[Fact]
		public void OutcomeAnswersAreGivenAndKeptWithTheAssessment()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				AppPlatform.Facade.ICurrentPatient patient = JobSteps.NewClient();
				// before an outcome the needs screen shows no outcome date
				Control needs = (Control)AppPlatform.GuiFramework.MainFormManager.Instance.SelectForm(typeof(FormCosi));
				Assert.False(Find<Control>(needs, "dateTimeAssessed").Visible);
				Control outcome = (Control)AppPlatform.GuiFramework.MainFormManager.Instance.SelectForm(typeof(FormOutcome));
				ComboBox change = Find<ComboBox>(outcome, "comboBoxChange");
				ComboBox ability = Find<ComboBox>(outcome, "comboBoxAbility");
				Assert.True(change.Enabled && ability.Enabled);
				// only looking at the outcome assesses nothing
				((AppPlatform.GuiFramework.FormBase)outcome).UpdateData();
				// DateTime.MinValue in the first session means that the outcome is not yet
				// assessed, even after the screen has been saved.
				Assert.Equal(DateTime.MinValue, patient.GetAssessment().COSI.GetSessions()[0].OutcomeAssessedTime);
				change.SelectedIndex = 3;
				ability.SelectedIndex = 1;
				// the row's situation is the one of the client's COSI session that the screen keeps
				AppPlatform.Assessment.ISituation situation = ((CosiRowControl)change.Parent).Situation;
				Assert.Equal(3, situation.DegreeOfChange);
				Assert.Equal(1, situation.FinalAbility);
				// saved with its date untouched, the outcome is assessed on the day it is made
				((AppPlatform.GuiFramework.FormBase)outcome).UpdateData();
				// Only the date part is compared, since the time of day depends on when the data
				// was saved.
				Assert.Equal(DateTime.Today, patient.GetAssessment().COSI.GetSessions()[0].OutcomeAssessedTime.Date);
			});
		}

		[Fact]
		public void NeedsScreenKeepsAChangedOutcomeDate()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				AppPlatform.Facade.ICurrentPatient patient = JobSteps.NewClient();
				Control outcome = (Control)AppPlatform.GuiFramework.MainFormManager.Instance.SelectForm(typeof(FormOutcome));
				Find<ComboBox>(outcome, "comboBoxChange").SelectedIndex = 2;
				((AppPlatform.GuiFramework.FormBase)outcome).UpdateData();
				// the outcome assessed, its date is changed on the needs screen
				Control needs = (Control)AppPlatform.GuiFramework.MainFormManager.Instance.SelectForm(typeof(FormCosi));
				// Setting the picker's value changes the first session's outcome date directly,
				// with no save step.
				Find<AppPlatform.Gui.DateTimePicker>(needs, "dateTimeAssessed").Value = DateTime.Today.AddDays(-3);
				Assert.Equal(DateTime.Today.AddDays(-3), patient.GetAssessment().COSI.GetSessions()[0].OutcomeAssessedTime.Date);
			});
		}

		[Fact]
		public void HiSelectionMarksTheAudiogramCheckBoxWhenTicked()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				Control instrument = (Control)AppPlatform.GuiFramework.MainFormManager.Instance.SelectForm(typeof(FormInstrument));
				Button select = Find<Button>(instrument, "buttonStandardSelection");
				System.Drawing.Image image = null;
				// The button's PerformClick opens the dialog; RunWithDialog acts on it once it
				// shows.
				RunWithDialog<FormHISelection>(select.PerformClick, form =>
				{
					CheckBox audiogram = Find<CheckBox>(form, "checkBoxUseAudiogram");
					audiogram.Checked = false;
					// Unchecking first makes the check a real change, so the ticked state's
					// handling runs.
					audiogram.Checked = true;
					image = audiogram.Image;
					form.Close();
				});
				// The image was read before the form closed, while the box was ticked.
				Assert.NotNull(image);
			}, 60);
		}

		[Fact]
		public void AutomaticFineTuningOpensWithTheSelectedProgram()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				// Creates a new client from personal data alone.
				ClientTools.CreateNewPatient(new AppFramework.BusinessTypes.PersonalData { FirstName = "Anna", LastName = "Berg" });
				FormAFT aft = (FormAFT)AppPlatform.GuiFramework.MainFormManager.Instance.SelectForm(typeof(FormAFT));
				// The screen's selected program must be the one that FittingTools has selected.
				Assert.Equal(FittingTools.SelectedProgramID, aft.GetSelectedProgram().ProgramID);
			}, 60);
		}
	}
}
