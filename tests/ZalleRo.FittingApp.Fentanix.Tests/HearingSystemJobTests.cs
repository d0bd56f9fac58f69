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
				Assert.False(HiTools.IsHiMuted(Side.Right));
				JobSteps.Click("tbMuteRight");
				Assert.True(HiTools.IsHiMuted(Side.Right));
				Assert.False(HiTools.IsHiMuted(Side.Left));
				JobSteps.Click("tbMuteLeft");
				JobSteps.Click("tbMuteRight");
				Assert.False(HiTools.IsHiMuted(Side.Right));
				Assert.True(HiTools.IsHiMuted(Side.Left));
				JobSteps.Click("tbMuteLeft");
				Assert.False(HiTools.IsHiMuted(Side.Left));
			});
		}

		[Fact]
		public void OnlineActivationItemSwitchesAndShowsTheSetting()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				bool before = GuiConfig.OnlineActivation;
				JobSteps.Click("barButtonItemOnlineActivation");
				Assert.Equal(!before, GuiConfig.OnlineActivation);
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
					JobSteps.Answer<FormRecalculate>(() => JobSteps.Click("tbRecalculate"), form => JobSteps.Click(form, "buttonCancel"));
					Assert.Empty(changes);

					JobSteps.Answer<FormRecalculate>(() => JobSteps.Click("tbRecalculate"), form =>
					{
						((RadioButton)form.Controls.Find("radioButtonComplete", true)[0]).Checked = true;
						JobSteps.Click(form, "buttonOK");
					});
					Assert.Equal(new[] { "ResetHI" }, changes);
				}
				finally
				{
					FittingTools.ProgramChanged -= onChange;
				}
			});
		}
	}
}
