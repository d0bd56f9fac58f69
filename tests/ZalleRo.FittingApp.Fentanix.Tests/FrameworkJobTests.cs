/*
 * Drives jobs through the GUI framework after starting the module host, with every step run on the
 * UI thread. The tests cover reselecting a screen, a panel button bound to a command, the mode
 * popup that swaps form containers, context help and restoring a history snapshot. Each test that
 * moves away from the standard state returns to the client screen or the standard container, so
 * later tests start from it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.GuiFramework;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	/// <summary>Jobs that run through the GUI framework: navigation, buttons bound to commands, the mode popup, help, restore.</summary>
	public class FrameworkJobTests
	{
		/// <summary>
		/// The module host's container, cast to the app's own GUI container so a test can read
		/// which form container is selected.
		/// </summary>
		private static FentanixGuiContainer Gui
		{
			get { return (FentanixGuiContainer)ModuleHost.Container; }
		}

		[Fact]
		public void LeavingTheClientScreenAndComingBackShowsTheSameScreen()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				IFormBase clientScreen = MainFormManager.Instance.SelectForm(typeof(FormClientData));
				Assert.IsType<FormAudiogram>(MainFormManager.Instance.SelectForm(typeof(FormAudiogram)));
				// kept, not disposed: its handlers of the commands' updates stay valid
				Assert.False(clientScreen.Control.IsDisposed);
				// SelectForm hands back the very instance it built before rather than a new
				// screen.
				Assert.Same(clientScreen, MainFormManager.Instance.SelectForm(typeof(FormClientData)));
			});
		}

		[Fact]
		public void ProgramManagerButtonSitsInItsPanelShowsItsCommandsStateAndRunsIt()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				FormInitialFit form = (FormInitialFit)MainFormManager.Instance.SelectForm(typeof(FormInitialFit));
				Control button = JobSteps.Field<Control>(form, "buttonProgramManager");
				// The button must be the control at index 1 of its parent panel.
				Assert.Same(button, button.Parent.Controls[1]);
				IAppCommand command = Commands.Manager.Commands[Commands.CmdProgramManager];
				// Enabled is checked in both directions, so the button must follow the command's
				// state rather than keep its first value.
				command.Enabled = false;
				Assert.False(button.Enabled);
				command.Enabled = true;
				Assert.True(button.Enabled);
				// This handler throws with the command's key, so a click that reaches the
				// command's execution surfaces as this exception carrying that key.
				ExecuteHandler stop = (cmd, p) => { throw new OperationCanceledException(cmd.Key.Value); };
				Commands.Manager.CommandExecuting += stop;
				try
				{
					// the command's handler would open the program manager; the click is seen reaching it
					Exception e = Assert.Throws<OperationCanceledException>(() => ((Button)button).PerformClick());
					Assert.Equal(Commands.CmdProgramManager.Value, e.Message);
				}
				finally
				{
					Commands.Manager.CommandExecuting -= stop;
					// The handler is removed and the client screen reselected even when an
					// assertion fails, so later tests don't inherit either.
					MainFormManager.Instance.SelectForm(typeof(FormClientData));
				}
			});
		}

		[Fact]
		public void ModePopupSwitchesToTheWizardWhoseToolBarShowsTheCommandsImagesAndBack()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				IAppCommand mute = Commands.Manager.Commands[Commands.CmdMuteHiLeft];
				// The image is set before the switch, so the wizard's tool bar must pick it up
				// when it binds.
				mute.ImageIndex = ToolBarImageSet.VolumeInaktiveLeft;
				StdFormContainer std = Assert.IsType<StdFormContainer>(Gui.SelectedFormContainer);
				JobSteps.Field<Button>(std, "buttonFittingMode").PerformClick();
				ContextMenuStrip popup = JobSteps.Field<ContextMenuStrip>(std, "popupMenuModes");
				Assert.True(popup.Visible);
				ToolStripItem wizard = popup.Items.Cast<ToolStripItem>().Single(i => i.Text == "barButtonItemWizardMode");
				popup.Close();
				wizard.PerformClick();
				WizFormContainer wiz = Assert.IsType<WizFormContainer>(Gui.SelectedFormContainer);
				// the wizard's tool bar, bound after the command's image was set, shows it
				Assert.Same(ToolBarImageSet.GetImage(mute.ImageIndex), JobSteps.Field<Button>(JobSteps.Field<WizToolBar>(wiz, "wizToolBar"), "tbMuteLeft").Image);
				// Executing the set-standard-mode command with its argument switches back, leaving
				// the standard container for the tests that follow.
				Commands.Manager.Commands[Commands.CmdSetStandardFittingMode].Execute("Standard");
				Assert.IsType<StdFormContainer>(Gui.SelectedFormContainer);
			}, 60);
		}

		[Fact]
		public void HelpShowsTheTopicOfTheScreenInAWindow()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				MainFormManager.Instance.SelectForm(typeof(FormClientData));
				Commands.Manager.Commands[Commands.CmdHelpContext].Execute();
				Form viewer = ZalleRo.Help.Viewer;
				Assert.True(viewer.Visible);
				// The viewer's first control must contain the screen's type name as its topic.
				Assert.Contains("FormClientData", viewer.Controls[0].Text);
				viewer.Close();
			});
		}

		[Fact]
		public void RestoringASnapshotReloadsTheScreen()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				FittingUtils.PatientNode.CreateNewPatient();
				FormBase screen = (FormBase)MainFormManager.Instance.SelectForm(typeof(FormAudiogram));
				int reloads = 0;
				// Counts Reloading events; restoring must raise at least one.
				screen.Reloading += (sender, e) => reloads++;
				IHistoryNode history = CommonData.HistoryNode;
				// The snapshot is found again by the returned ID across all sessions of the
				// current patient; Single fails if it is missing or appears twice.
				Guid id = history.AddSnapshot("before", "");
				ISnapshotNode snapshot = history.SessionsForCurrentPatient.SelectMany(s => s.Snapshots).Single(s => s.Id == id);
				snapshot.Restore(true);
				Assert.True(reloads > 0);
				MainFormManager.Instance.SelectForm(typeof(FormClientData));
			});
		}
	}
}
