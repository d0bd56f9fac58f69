using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	/// <summary>Jobs of the simulated instruments' models, used as a user does from the start.</summary>
	public class InstrumentUseJobTests : IDisposable
	{
		public void Dispose()
		{
			UiThread.Run(() =>
			{
				SimulatedProgrammingInterface.Configure(SimulatedProgrammingInterface.DefaultModel, SimulatedProgrammingInterface.DefaultModel);
				ClientTools.UnSelectPatient();
				Commands.Execute(Commands.CmdSelectForm, typeof(FormClientData));
			});
		}

		private static ICurrentPatient Fit(string model)
		{
			SimulatedProgrammingInterface.Configure(model, model);
			return JobSteps.NewClient();
		}

		private static void Choose(Form form, string combo, ProgramTypeBaseType type)
		{
			System.Windows.Forms.ComboBox box = (System.Windows.Forms.ComboBox)JobSteps.Find(form, combo);
			box.SelectedItem = box.Items.Cast<ListEntry>().First(i => ((IProgramItem)i.Value).Type == type);
		}

		[Fact]
		public void ProgramManagersOfOtherFamiliesChangeTheProgramsOnTheirSlots()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				ICurrentPatient patient = Fit("Bangkok_V");
				JobSteps.Answer(() => Commands.Manager.Commands[Commands.CmdProgramManager].Execute(), JobSteps.Reply.To<FormProgramManagerBangkok>(form =>
				{
					Choose(form, "comboP1", ProgramTypeBaseType.P2);
					Choose(form, "comboP2", ProgramTypeBaseType.P3);
					JobSteps.Click(form, "buttonOK");
				}), JobSteps.Reply.To<FormDataLoggingUPLWarning>(warning => { }));
				IProgramManagerNode pm = patient.ProgramManagerNode;
				Assert.Equal(ProgramTypeBaseType.P2, pm.GetProgramItem(ProgramSelectorID.P1).Type);
				Assert.Equal(ProgramTypeBaseType.P3, pm.GetProgramItem(ProgramSelectorID.P2).Type);
				Assert.Equal(FittingStrategyType.DWDRC, patient.FittingStrategy);
				patient = Fit("MicroPower_III");
				JobSteps.Answer(() => Commands.Manager.Commands[Commands.CmdProgramManager].Execute(), JobSteps.Reply.To<FormProgramManagerMicroPowerIII>(form =>
				{
					((System.Windows.Forms.CheckBox)JobSteps.Find(form, "checkBoxEasyPhone")).Checked = true;
					Choose(form, "comboEasyPhone", ProgramTypeBaseType.Noise);
					JobSteps.Click(form, "buttonOK");
				}));
				Assert.Equal(ProgramTypeBaseType.Noise, patient.ProgramManagerNode.GetProgramItem(ProgramSelectorID.EasyPhone).Type);
				Assert.True(patient.ProgramManagerNode.IsSnifferEnabled(ProgramSelectorID.EasyPhone));
			});
		}

		/// <summary>Runs open until the predicate holds, as the message loop does, for at most 20 s.</summary>
		private static void Until(Func<bool> done)
		{
			DateTime end = DateTime.Now.AddSeconds(20);
			while (!done() && DateTime.Now < end)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(20);
			}
		}

		[Fact]
		public void SavingSynchronizesTheAccessoriesAndTheUpgradeListsTheConnectedOne()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				Fit(SimulatedProgrammingInterface.DefaultModel);
				CommonData.AccessoryManagerNode.AddAccessory(AccessoriesHelper.CommButtonId);
				string question = null;
				MsgBoxHandler asked = (sender, e) => question = question ?? e.Text;
				MsgBox.AfterShow += asked;
				try
				{
					JobSteps.Answer(() => Commands.Manager.Commands[Commands.CmdSynchronizeAccessories].Execute(),
						JobSteps.Reply.To<Form>(box => box.DialogResult = DialogResult.Yes, box => box.GetType().DeclaringType == typeof(MessageBox)),
						JobSteps.Reply.To<FormAccessorySynchronizationDialog>(form => { }));
				}
				finally { MsgBox.AfterShow -= asked; }
				Assert.Equal("Accessories.SaveResult.Unknown", question);
				Assert.True(AccessoriesHelper.GetIsAccessoryHibanSelected(AccessoriesHelper.MyPilotId));
				int listed = -1;
				JobSteps.Answer<FormAccessoriesUpgrade>(() => Commands.Manager.Commands[Commands.CmdAccessoriesUpgrade].Execute(), form =>
				{
					Until(() => ((DevExpress.XtraTreeList.TreeList)JobSteps.Find(form, "treeListDetectedAccessories")).Nodes.Count > 0);
					listed = ((DevExpress.XtraTreeList.TreeList)JobSteps.Find(form, "treeListDetectedAccessories")).Nodes.Count;
				});
				Assert.Equal(1, listed);
			}, 60);
		}

		[Fact]
		public void SignalProcessingShowsItsStrategiesAndTheResponseFollowsTheChoice()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				Fit("Hongkong_I");
				((ProgramNode)FittingUtils.CurrentPatient.GetCurrentFitting(Side.Left).BaseProgramNode).GainOffset = 10;
				Control form = MainFormManager.Instance.SelectForm(typeof(IpfgForms.FormSignalProcessing)).Control;
				System.Windows.Forms.ComboBox strategies = (System.Windows.Forms.ComboBox)JobSteps.Find(form, "cbx_FittingStrategyAll");
				Assert.True(strategies.ItemHeight >= strategies.Font.Height, "the strategies are drawn " + strategies.ItemHeight + " px high");
				ZalleRo.AppPlatform.Gui.CurveDisplayControl left = ((BinauralCurveDisplay)form.Controls.Find("binauralCurveDisplay", true).First()).CurveDisplay[0];
				Func<double> at1k = () => left.GraphLines.Single(l => l.TextLegend == "Curve.Response").DataPoints.YValues[Array.IndexOf(FittingNode.Frequencies, 1000.0)];
				Assert.Equal(75, at1k(), 1);
				strategies.SelectedItem = strategies.Items.Cast<ListEntry>().Single(e => (FittingStrategyType)e.Value == FittingStrategyType.Linear);
				Assert.Equal(70, at1k(), 1);
				MainFormManager.Instance.SelectForm(typeof(FormClientData));
			});
		}

		[Fact]
		public void FollowUpOpensTheDataLoggingView()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				Fit(SimulatedProgrammingInterface.DefaultModel);
				Control followUp = MainFormManager.Instance.SelectForm(typeof(FormFollowUp)).Control;
				Assert.NotNull(JobSteps.Answer<FormDataLoggingDialog>(() => JobSteps.Click(followUp, "buttonDataLogging"), form => { }));
				MainFormManager.Instance.SelectForm(typeof(FormClientData));
			});
		}
	}
}
