/*
 * These tests drive the started module through its own windows, each running its steps on the UI
 * thread after ModuleHost.Start. Each test creates or clears a client with JobSteps, clicks menu,
 * tool bar and dialog items by name, and answers the dialogs that open with JobSteps.Answer. The
 * module's state carries over from test to test: the current client, the open screen, the
 * container, the fitting mode, config values and the simulated instrument model. So most tests put
 * that state back in a finally clause. NavItem reaches screens through the visible navigation bar,
 * and SetFittingLogging switches fitting-action logging through the system setup dialog.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.GUIResource;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppPlatform.HIManager;
using ZalleRo.AppPlatform.Hipi;
using NavigationBar = ZalleRo.AppPlatform.Gui.NavigationBar;
using NavigationBarItem = ZalleRo.AppPlatform.Gui.NavigationBarItem;
using ListEntry = ZalleRo.AppPlatform.Gui.ListEntry;
using FormColorThemePicker = ZalleRo.AppPlatform.Gui.FormColorThemePicker;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	/// <summary>The jobs of the wizard, the Fitting menu, the media and status tool bars and the lab tools.</summary>
	public class RemainingJobTests
	{
		[Fact]
		public void CopyItemsOfTheFittingMenuCopyTheFineTuningToTheOtherSide()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				JobSteps.NewClient();
				// The fine-tuning screen is opened through the select-form command; the finally
				// clause returns to the client screen so the next test starts there.
				Commands.Execute(Commands.CmdSelectForm, typeof(FormMFT));
				try
				{
					// After the first pass both sides are equal, so the second pass needs its own
					// modification (-3 on the left) to make the sides differ before copying left
					// to right.
					foreach (Side from in new[] { Side.Right, Side.Left })
					{
						ProgramNode source = JobSteps.ActiveProgram(from), target = JobSteps.ActiveProgram(from == Side.Right ? Side.Left : Side.Right);
						// The gain change is added while the source side's FittingMFTModification
						// command is open, and the command ends when the using block disposes it.
						// For example, the right side gets +6 broadband global gain while the left
						// keeps its gain.
						using (CommonData.FacadeRoot.Command(Command.FittingMFTModification, from, true))
							source.MFTInterface.GetModifier(typeof(IMFTGlobalGainModifier), MFTModifierFrequencyArea.Broadband).AddModification(from == Side.Right ? 6 : -3);
						// The gains are compared to three decimal places; they must differ before
						// the copy, or the equality after it would prove nothing.
						Assert.NotEqual(source.GainAt(1000), target.GainAt(1000), 3);
						// Click runs the command manager's Idle first and fails if the item is
						// missing or disabled, so this also checks that the copy item is offered.
						JobSteps.Click(from == Side.Right ? "barButtonItemCopyRL" : "barButtonItemCopyLR");
						Assert.Equal(source.GainAt(1000), target.GainAt(1000), 3);
					}
				}
				finally { MainFormManager.Instance.SelectForm(typeof(FormClientData)); }
			});
		}

		[Fact]
		public void ImportSettingsRestoresTheSavedFitting()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				ICurrentPatient patient = JobSteps.NewClient();
				// Experience level 30 is saved with OK in FormSave and then changed to 80 without
				// saving, so the import must bring back 30.
				patient.ExperienceLevel = 30;
				JobSteps.Answer<FormSave>(() => JobSteps.Click("tbSave"), form => JobSteps.Click(form, "buttonOK"));
				patient.ExperienceLevel = 80;
				string[] transferred = null;
				// The reply clicks btnImport and reads the first cell of each row of the
				// transferred programs grid before Answer closes the dialog.
				JobSteps.Answer(() => JobSteps.Click("barButtonItemImportSettings"), JobSteps.Reply.To<FormImportSettings>(form =>
				{
					JobSteps.Click(form, "btnImport");
					transferred = ((DataGridView)JobSteps.Find(form, "dgvTransferredPrograms")).Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value).ToArray();
				}));
				// Getting 30 rather than the unsaved 80 shows that the import replaced the current
				// value with the saved fitting.
				Assert.Equal(30, FittingUtils.CurrentPatient.ExperienceLevel);
				Assert.NotEmpty(transferred);
				Assert.All(transferred, name => Assert.False(string.IsNullOrEmpty(name)));
			});
		}

		[Fact]
		public void PlainModeOfTheFineTuningScreenIsSwitchedOnAndOffWithASnapshotEach()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				JobSteps.NewClient();
				FormMFT mft = (FormMFT)MainFormManager.Instance.SelectForm(typeof(FormMFT));
				try
				{
					// Snapshots are counted over every session of the current client; switching
					// plain mode on and then off must add exactly two.
					int snapshots = CommonData.HistoryNode.SessionsForCurrentPatient.SelectMany(s => s.Snapshots).Count();
					JobSteps.Click("barButtonItemPlainMode");
					Assert.True(mft.PlainMode);
					Assert.True(Commands.IsPlainModeEnabled);
					// Idle updates the commands' enabled state as the idle loop does; saving must
					// be unavailable while plain mode is on.
					Commands.Manager.Idle();
					Assert.False(Commands.Manager.Commands[Commands.CmdSave].Enabled);
					JobSteps.Click("barButtonItemPlainMode");
					Assert.False(mft.PlainMode);
					Assert.False(Commands.IsPlainModeEnabled);
					Assert.Equal(snapshots + 2, CommonData.HistoryNode.SessionsForCurrentPatient.SelectMany(s => s.Snapshots).Count());
				}
				finally
				{
					// Both the screen's flag and the global flag are reset, because a failed
					// assertion could leave plain mode on for later tests.
					mft.PlainMode = Commands.IsPlainModeEnabled = false;
					MainFormManager.Instance.SelectForm(typeof(FormClientData));
				}
			});
		}

		[Fact]
		public void DataLoggingAlertMarkedSolvedStaysSolved()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				JobSteps.NewClient();
				// A new client is expected to start with at least one active data logging alert.
				Assert.True(DataLoggingTools.HasActiveAlerts);
				JobSteps.Answer<FormDataLoggingAlert>(() => JobSteps.Click("tbAlert"), form =>
				{
					// The search covers nested controls, so every checkBoxSolved is ticked before
					// Answer closes the dialog.
					Control[] boxes = form.Controls.Find("checkBoxSolved", true);
					Assert.NotEmpty(boxes);
					foreach (CheckBox box in boxes)
						box.Checked = true;
				});
				Assert.False(DataLoggingTools.HasActiveAlerts);
				// Opening the dialog again checks that the ticks were kept.
				JobSteps.Answer<FormDataLoggingAlert>(() => JobSteps.Click("tbAlert"), form =>
					Assert.All(form.Controls.Find("checkBoxSolved", true), box => Assert.True(((CheckBox)box).Checked)));
			});
		}

		[Fact]
		public void WizardStepsGoForwardAndBackAndNeedAClient()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				// With no client selected, the wizard's Next button must not leave the client
				// list.
				ClientTools.UnSelectPatient();
				MainFormManager.Instance.SelectForm(typeof(FormClientData));
				Commands.Execute(Commands.CmdSelectWizardContainer);
				try
				{
					// Single fails unless the window holds exactly one wizNavigation control.
					Control steps = ModuleHost.Window.Controls.Find("wizNavigation", true).Single();
					Assert.IsType<FormClientList>(MainFormManager.Instance.CurrentForm);
					JobSteps.Click(steps, "buttonNext");
					Assert.IsType<FormClientList>(MainFormManager.Instance.CurrentForm);

					// Once a client exists, Next moves to the audiogram and then to the instrument
					// screen, and Prev goes back one step.
					JobSteps.NewClient();
					JobSteps.Click(steps, "buttonNext");
					Assert.IsType<FormAudiogram>(MainFormManager.Instance.CurrentForm);
					JobSteps.Click(steps, "buttonNext");
					Assert.IsType<FormInstrument>(MainFormManager.Instance.CurrentForm);
					JobSteps.Click(steps, "buttonPrev");
					Assert.IsType<FormAudiogram>(MainFormManager.Instance.CurrentForm);
				}
				finally { Commands.Execute(Commands.CmdSelectStandardContainer); }
			}, 60);
		}

		[Fact]
		public void ThemeColourPickedInTheWizardBecomesItsBaseColour()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				// The wizard theme's base colour is kept so the finally clause can restore it.
				Color before = GuiTheme.Wizard.BaseColor;
				GuiConfig.SetValue("Forms.ThemeColorsEnabled", true);
				Commands.Execute(Commands.CmdSelectWizardContainer);
				try
				{
					JobSteps.Click("barButtonItemThemColors");
					FormColorThemePicker picker = Application.OpenForms.OfType<FormColorThemePicker>().Single();
					Control wells = picker.Controls[0];
					// OnMouseClick is not public, so it is invoked through reflection with a left
					// click at (10, 10) on the picker's first control.
					wells.GetType().GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
						.Invoke(wells, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0) });
					// The picked colour must differ from the old one, become the wizard theme's
					// base colour, and the wizard theme must be the current one.
					Assert.NotEqual(before, picker.Color);
					Assert.Equal(picker.Color, GuiTheme.Wizard.BaseColor);
					Assert.Same(GuiTheme.Wizard, GuiTheme.Current);
					picker.Close();
				}
				finally
				{
					GuiTheme.Wizard.BaseColor = before;
					GuiConfig.SetValue("Forms.ThemeColorsEnabled", false);
					Commands.Execute(Commands.CmdSelectStandardContainer);
				}
			}, 60);
		}

		[Fact]
		public void SceneChosenFromTheMediaToolBarIsPlayed()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				// In the player control, Controls[1] serves as the scene button and Controls[0] as
				// the play button.
				Control player = ModuleHost.Window.Controls.Find("mediaToolBar", true).Single().Controls.Find("playerControl", true).Single();
				var scenes = ZalleRo.AppPlatform.SoundScenes.SceneManager.Instance;
				Assert.NotNull(scenes);
				((Button)player.Controls[1]).PerformClick();
				// The first click on the scene button opens FormSceneSelection, which is reached
				// through its static Instance; the second click closes it, after which Instance is
				// null.
				ListBox list = ZalleRo.FittingApp.SoundScenes.FormSceneSelection.Instance.Controls.OfType<ListBox>().Single();
				Assert.True(list.Visible && list.Items.Count > 1);
				// The last entry is chosen, and the scene selector's name is read right away, so
				// the list selection is expected to reach the selector directly.
				list.SelectedIndex = list.Items.Count - 1;
				string chosen = scenes.SceneSelector.SelectedSceneName;
				((Button)player.Controls[1]).PerformClick();
				Assert.Null(ZalleRo.FittingApp.SoundScenes.FormSceneSelection.Instance);
				Assert.Equal(chosen, player.Controls[1].Text);

				((Button)player.Controls[0]).PerformClick();
				// The first click on the play button starts playing, and the second click leaves
				// the player in a state other than PLAYING.
				Assert.Equal(ZalleRo.AppPlatform.MultiMedia.PlayerState.PLAYING, scenes.ScenePlayer.State);
				((Button)player.Controls[0]).PerformClick();
				Assert.NotEqual(ZalleRo.AppPlatform.MultiMedia.PlayerState.PLAYING, scenes.ScenePlayer.State);
			});
		}

		/// <summary>The navigation bar's item that opens the screen, after the commands' update; opens it when asked.</summary>
		private static NavigationBarItem NavItem(Type screen, bool open = false)
		{
			// Idle runs first so the items' Enabled flags reflect the current client and fitting
			// mode.
			Commands.Manager.Idle();
			// Only the visible navigation bar is used; Single fails if none, or more than one, is
			// visible.
			NavigationBar bar = ModuleHost.Window.Controls.Find("navigationBar", true).OfType<NavigationBar>().Single(b => b.Visible);
			// Items are matched by a Tag that holds the screen type's full name, so the result is
			// null when the bar does not list the screen.
			NavigationBarItem item = bar.Groups.SelectMany(g => g.Items).SingleOrDefault(i => (string)i.Tag == screen.FullName);
			if (open)
			{
				// The null check comes before Enabled, so a screen the bar does not list fails
				// with a message instead of throwing.
				Assert.True(item != null && item.Enabled, screen.Name + " is not offered");
				// a collapsed group opens on its first screen, as a click on its heading does; then the item is clicked
				bar.SelectedItem = item;
				bar.SelectedItem = item;
				Assert.IsType(screen, MainFormManager.Instance.CurrentForm);
			}
			// The item is returned even without opening; callers that read Enabled on it rely on
			// the screen being listed.
			return item;
		}

		[Fact]
		public void NeedsAssessmentIsOpenInTheCustomFittingModeAndKeepsTheSituation()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				ICurrentPatient patient = JobSteps.NewClient();
				ZalleRo.AppPlatform.IPreferencesNode preferences = CommonData.FacadeRoot.GetPreferencesNode();
				try
				{
					// The COSI item must be disabled in the JuniorChild mode and openable in the
					// Custom mode.
					preferences.SwitchActiveFittingMode(ZalleRo.AppPlatform.FittingMode.JuniorChild);
					Assert.False(NavItem(typeof(FormCosi)).Enabled);
					preferences.SwitchActiveFittingMode(ZalleRo.AppPlatform.FittingMode.Custom);
					NavItem(typeof(FormCosi), true);
					// Typing into the first COSI row must show up at once in the first situation
					// of the assessment's first session.
					MainFormManager.Instance.CurrentForm.Control.Controls.Find("cosiRowControl1", true)[0].Controls.Find("textBoxDescription", true)[0].Text = "Church choir";
					Assert.Equal("Church choir", patient.GetAssessment().COSI.GetSessions()[0].GetSituations()[0].SituationDescription);
				}
				finally
				{
					// The mode is set back to Standard whether or not the test passed.
					preferences.SwitchActiveFittingMode(ZalleRo.AppPlatform.FittingMode.Standard);
					MainFormManager.Instance.SelectForm(typeof(FormClientData));
				}
			});
		}

		[Fact]
		public void SignalProcessingOfAFamilyThatHasItSetsEveryProgramsStrategy()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				// Both sides get the named simulated model; the finally clause restores
				// DefaultModel and clears the client fitted with it.
				SimulatedProgrammingInterface.Configure("Hongkong_I", "Hongkong_I");
				try
				{
					JobSteps.NewClient();
					NavItem(typeof(IpfgForms.FormSignalProcessing), true);
					Control screen = MainFormManager.Instance.CurrentForm.Control;
					ComboBox strategies = (ComboBox)screen.Controls.Find("cbx_FittingStrategyAll", true).Single();
					Assert.True(strategies.Items.Count > 1);
					// The last strategy in the combo box is chosen, and its value is taken from
					// the ListEntry.
					strategies.SelectedIndex = strategies.Items.Count - 1;
					FittingStrategyType chosen = (FittingStrategyType)((ListEntry)strategies.SelectedItem).Value;
					// Every program of the left fitting must carry the strategy chosen in the
					// combo box for all programs.
					Assert.All(FittingUtils.GetCurrentFitting(Side.Left).ProgramNodes, p => Assert.Equal(chosen, p.FittingStrategy));
				}
				finally
				{
					SimulatedProgrammingInterface.Configure(SimulatedProgrammingInterface.DefaultModel, SimulatedProgrammingInterface.DefaultModel);
					ClientTools.UnSelectPatient();
					MainFormManager.Instance.SelectForm(typeof(FormClientData));
				}
			});
		}

		[Fact]
		public void ExchangeAmmOpensReadyToDetectAfterTheClientIsSaved()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				JobSteps.NewClient();
				// Idle refreshes the command states, so the lab tool's command is checked for the
				// new client.
				Commands.Manager.Idle();
				Assert.True(Commands.Manager.Commands[Commands.CmdExchangeAMM].Enabled);
				// the menu item shows in a development installation only: the job runs through its command
				// the lab tool asks to save the client first
				JobSteps.Answer(() => Commands.Execute(Commands.CmdExchangeAMM), JobSteps.Reply.To<FormSave>(save => JobSteps.Click(save, "buttonOK")),
					JobSteps.Reply.To<FormExchangeAMM>(form =>
					{
						// The detect button must be enabled as soon as the dialog opens after the
						// save.
						Assert.True(form.Controls.Find("buttonDetectHI", true).Single().Enabled);
						JobSteps.Click(form, "buttonClose");
					}));
			});
		}

		/// <summary>Switches the logging of fitting actions on the system setup's fitting logging page.</summary>
		private static void SetFittingLogging(bool on)
		{
			// The system setup dialog is opened through the edit-config command and answered,
			// which ticks or clears both logging boxes.
			JobSteps.Answer<FormSystemSetup>(() => Commands.Execute(Commands.CmdEditConfig), form =>
			{
				((CheckBox)form.Controls.Find("checkBoxLogAllFittingActions", true).Single()).Checked = on;
				((CheckBox)form.Controls.Find("checkBoxLogFittingActions", true).Single()).Checked = on;
				ZalleRo.AppPlatform.Gui.MsgBox.AutoExporting = true; // the setup's notices take their default answers
				JobSteps.Click(form, "buttonOK");
			});
		}

		[Fact]
		public void LoggedSessionsAreListedForSendingAndDeletedOnRequest()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				// Logging is switched on only for this test and switched off again in finally.
				SetFittingLogging(true);
				try
				{
					// a session is logged from leaving the client screen to the next client
					JobSteps.NewClient();
					MainFormManager.Instance.SelectForm(typeof(FormAudiogram));
					// Clicking the mute item twice gives the session fitting actions to log.
					JobSteps.Click("tbMuteRight");
					JobSteps.Click("tbMuteRight");
					MainFormManager.Instance.SelectForm(typeof(FormClientData));
					JobSteps.NewClient();
					// Two dialogs are answered in turn: the log transfer dialog, whose Delete
					// button opens a message box (a form type nested in MessageBox), and then that
					// box's Yes button, matched with its mnemonic ampersand removed.
					JobSteps.Answer(() => JobSteps.Click("barButtonItemSendFittingActionLogFile"), JobSteps.Reply.To<IpfgFittingLogging.FormFLogTransferData>(form =>
					{
						Assert.NotEmpty(((ZalleRo.AppPlatform.Gui.TreeList)form.Controls.Find("treeList1", true).Single()).Nodes);
						Assert.False(form.Controls.Find("buttonSelectAll", true).Single().Enabled, "the logged sessions are not all selected");
						JobSteps.Click(form, "buttonDelete");
					}), JobSteps.Reply.To<Form>(box => box.Controls.OfType<Button>().Single(b => b.Text.Replace("&", "") == "Yes").PerformClick(),
						box => box.GetType().DeclaringType == typeof(MessageBox)));
					// After the delete nothing is left to send, so the send command must be
					// disabled once the commands are updated.
					Commands.Manager.Idle();
					Assert.False(Commands.Manager.Commands[Commands.CmdSendFittingActionLogs].Enabled);
				}
				finally { SetFittingLogging(false); }
			}, 60);
		}

		[Fact]
		public void ExceptionFormLogsAnExceptionThatWasNeverThrown()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				// The GUID makes the message unique, so the file search cannot match a log left by
				// an earlier run.
				string message = "Not thrown " + System.Guid.NewGuid();
				SetFittingLogging(true);
				try
				{
					// a session is logged from leaving the client screen to the next client
					JobSteps.NewClient();
					MainFormManager.Instance.SelectForm(typeof(FormAudiogram));
					// The exception is created but never thrown; the empty reply only lets Answer
					// close the form.
					JobSteps.Answer<FormException>(() => FormException.Display(new System.Exception(message)), form => { });
					MainFormManager.Instance.SelectForm(typeof(FormClientData));
					JobSteps.NewClient();
				}
				finally { SetFittingLogging(false); }
				// The log folder is searched recursively, after logging has been switched off, for
				// any file whose text holds the message.
				string folder = System.IO.Path.Combine(ZalleRo.AppFramework.Utils.AppEnvironment.ApplicationEnvironment.Instance.LogDirectory, "FLog");
				Assert.Contains(System.IO.Directory.GetFiles(folder, "*", System.IO.SearchOption.AllDirectories), f => System.IO.File.ReadAllText(f).Contains(message));
			}, 60);
		}
	}
}
