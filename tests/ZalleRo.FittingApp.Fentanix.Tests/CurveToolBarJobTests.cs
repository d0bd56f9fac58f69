/*
 * Checks that the fine tuning screen's output list and the curve display controller's selected
 * output follow each other. Choosing in the list sets the controller, and updating the select
 * curve output command after the controller changes sets the list back. The previous output is
 * restored and the client screen selected again in finally.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	/// <summary>The lists of the curve display tool bar.</summary>
	public class CurveToolBarJobTests
	{
		[Fact]
		public void OutputListOfTheFineTuningScreenSelectsTheCurvesOutputAndFollowsIt()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				JobSteps.NewClient();
				Control mft = (Control)MainFormManager.Instance.SelectForm(typeof(FormMFT));
				CurveDisplayController cdc = CurveDisplayController.Instance;
				SignalReference before = cdc.SelectedOutput;
				try
				{
					System.Windows.Forms.ComboBox cbOutput = (System.Windows.Forms.ComboBox)mft.Controls.Find("cbOutput", true).First();
					// Takes the first index other than the current one, so the change is real;
					// this needs at least two items in the list.
					int other = Enumerable.Range(0, cbOutput.Items.Count).First(i => cbOutput.SelectedIndex != i);
					cbOutput.SelectedIndex = other;
					Assert.Equal(cbOutput.SelectedValue, cdc.SelectedOutput);
					Commands.Manager.Commands[Commands.CmdSelectCurveOutput].Update();
					cdc.SelectedOutput = before;
					Commands.Manager.Commands[Commands.CmdSelectCurveOutput].Update();
					Assert.Equal(before, cbOutput.SelectedValue);
				}
				finally
				{
					cdc.SelectedOutput = before;
					MainFormManager.Instance.SelectForm(typeof(FormClientData));
				}
			});
		}
	}
}
