using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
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
				}), JobSteps.Reply.To<FormDataLoggingUPLWarning>(warning => { }));
				Assert.Equal(ProgramTypeBaseType.Noise, patient.ProgramManagerNode.GetProgramItem(ProgramSelectorID.EasyPhone).Type);
				Assert.True(patient.ProgramManagerNode.IsSnifferEnabled(ProgramSelectorID.EasyPhone));
			});
		}
	}
}
