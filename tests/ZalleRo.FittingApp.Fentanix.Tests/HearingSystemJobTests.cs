/*
 * Clicks the main window's hearing-system toolbar and menu items on the UI thread and checks how
 * the instruments, the configuration and the fitting events change. Each test starts the module
 * host and runs its steps inside UiThread.Run. Most tests begin with a new client, so the toolbar
 * has a fitted client to act on. The dialog tests pair an action with a handler for the form it
 * opens through JobSteps.Answer. They subscribe to FittingTools events before acting and
 * unsubscribe in a finally block, so no handler stays attached after a failing test.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;
using ZalleRo.AppFramework;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	public class HearingSystemJobTests
	{
		[Fact]
		public void EachMuteButtonTogglesItsOwnSide()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				JobSteps.NewClient();
				// The right side is tested, then the left. After each side's first click, the
				// other side is checked as well, so a button that muted both ears would fail.
				foreach (Side side in new[] { Side.Right, Side.Left })
				{
					Side other = side == Side.Right ? Side.Left : Side.Right;
					Assert.False(HiTools.IsHiMuted(side));
					// The control name is built from the enum name, so Side.Right targets
					// tbMuteRight.
					JobSteps.Click("tbMute" + side);
					Assert.True(HiTools.IsHiMuted(side));
					Assert.False(HiTools.IsHiMuted(other));
					// The second click must unmute the side, leaving both ears unmuted for the
					// next pass of the loop.
					JobSteps.Click("tbMute" + side);
					Assert.False(HiTools.IsHiMuted(side));
				}
			});
		}

		[Fact]
		public void OnlineActivationItemSwitchesAndShowsTheSetting()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				// The starting value is read rather than assumed, because it is stored
				// configuration. The second click puts it back.
				bool before = GuiConfig.OnlineActivation;
				JobSteps.Click("barButtonItemOnlineActivation");
				Assert.Equal(!before, GuiConfig.OnlineActivation);
				// The command's Checked state is read only after an idle pass of the command
				// manager.
				Commands.Manager.Idle();
				Assert.Equal(!before, Commands.Manager.Commands[Commands.CmdOnlineActivation].Checked);
				JobSteps.Click("barButtonItemOnlineActivation");
				Assert.Equal(before, GuiConfig.OnlineActivation);
			});
		}

		[Fact]
		public void RecalculationIsConfirmedOrCancelledInItsDialog()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				JobSteps.NewClient();
				List<string> changes = new List<string>();
				ProgramChangedEventHandler onChange = (s, e) => changes.Add(e.Hint);
				FittingTools.ProgramChanged += onChange;
				try
				{
					// Cancelling the recalculation dialog must raise no ProgramChanged event at
					// all.
					JobSteps.Answer<FormRecalculate>(() => JobSteps.Click("tbRecalculate"), form => JobSteps.Click(form, "buttonCancel"));
					Assert.Empty(changes);

					// Complete recalculation confirmed with OK must raise exactly one event, with
					// hint ResetHI. Comparing the whole list also fails on any extra event.
					JobSteps.Answer(() => JobSteps.Click("tbRecalculate"), JobSteps.Reply.To<FormRecalculate>(form =>
					{
						((RadioButton)form.Controls.Find("radioButtonComplete", true)[0]).Checked = true;
						JobSteps.Click(form, "buttonOK");
					}));
					Assert.Equal(new[] { "ResetHI" }, changes);
				}
				finally
				{
					FittingTools.ProgramChanged -= onChange;
				}
			});
		}

		[Fact]
		public void RecalculationAskedForOneEarOffersThatEarAndReportsTheEarsChosen()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				JobSteps.NewClient();
				List<Side> changed = new List<Side>();
				ProgramChangedEventHandler onChange = (s, e) => changed.Add(e.Side);
				FittingTools.ProgramChanged += onChange;
				try
				{
					// Calling Recalculate for the right ear checks that the dialog preselects
					// Right. After widening the choice to Both, the single event must report Both.
					JobSteps.Answer<FormRecalculate>(() => FittingTools.Recalculate(Side.Right, 0, true), form =>
					{
						SideSelector sides = (SideSelector)JobSteps.Find(form, "sideSelector");
						Assert.Equal("Right", sides.SelectedSide.ToString());
						sides.SelectedSide = Side.Both;
						JobSteps.Click(form, "buttonOK");
					});
					Assert.Equal(new[] { "Both" }, changed.ConvertAll(side => side.ToString()));
				}
				finally
				{
					FittingTools.ProgramChanged -= onChange;
				}
			});
		}

		[Fact]
		public void HiOptionChangedAndConfirmedIsKept()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				JobSteps.NewClient();
				int changed = 0;
				System.EventHandler onChange = (s, e) => changed++;
				FittingTools.HiOptionsChanged += onChange;
				try
				{
					// beeps holds the value read in the first dialog, so the second dialog can be
					// checked against its negation.
					bool beeps = false;
					JobSteps.Answer<FormHiOptionsDialog>(() => JobSteps.Click("tbHiOptions"), form =>
					{
						CheckBox box = (CheckBox)form.Controls.Find("checkBoxConfirmationBeeps", true)[0];
						beeps = box.Checked;
						box.Checked = !beeps;
						JobSteps.Click(form, "buttonOK");
					});
					// Confirming a toggled option must raise HiOptionsChanged exactly once.
					// Reopening the dialog then shows that the toggled value was kept.
					Assert.Equal(1, changed);
					JobSteps.Answer<FormHiOptionsDialog>(() => JobSteps.Click("tbHiOptions"), form =>
						Assert.Equal(!beeps, ((CheckBox)form.Controls.Find("checkBoxConfirmationBeeps", true)[0]).Checked));
				}
				finally
				{
					FittingTools.HiOptionsChanged -= onChange;
				}
			});
		}
	}
}
