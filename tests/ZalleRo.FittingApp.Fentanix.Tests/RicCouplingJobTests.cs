using System;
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
	/// <summary>Issue 44 item 1: a new client's acoustic coupling on a RIC shows a dome on each ear and keeps it.</summary>
	public class RicCouplingJobTests : IDisposable
	{
		public void Dispose()
		{
			JobSteps.RestoreDefaultInstruments();
		}

		/// <summary>The vents that the form's dome rows show, [0] right, [1] left.</summary>
		private static string[] Domes(Control form)
		{
			return form.Controls.Find("DomeShell", true).OfType<ImageComboBox>().Select(row => ((ImageComboBoxItem)row.SelectedItem).Tag.ToString()).ToArray();
		}

		private static void AssertKept(ICurrentPatient patient, string[] shown)
		{
			Assert.All(shown, vent => Assert.Contains("Open", vent));
			Assert.Equal(shown, new[] { patient.GetAcousticalCoupling(Side.Right).Parameters.Vent.ToString(), patient.GetAcousticalCoupling(Side.Left).Parameters.Vent.ToString() });
		}

		[Fact]
		public void ANewClientsRicCouplingKeepsTheDomesShownThroughOkAndTheWizardsNext()
		{
			ModuleHost.Start();
			UiThread.Run(() => InstrumentOptionsJobTests.WithNotices(() =>
			{
				string[] shown = null;
				ICurrentPatient patient = InstrumentOptionsJobTests.Fit("PlatformA_V");
				JobSteps.Answer<FormAcousticParamsDialog>(() => JobSteps.Click("tbAcousticParams"), form =>
				{
					shown = Domes(form);
					JobSteps.Click(form, "buttonOK");
				});
				AssertKept(patient, shown);

				patient = JobSteps.NewClient();
				Commands.Manager.Commands[Commands.CmdSelectWizardContainer].Execute();
				try
				{
					WizFormContainer wizard = Assert.IsType<WizFormContainer>(((FentanixGuiContainer)ModuleHost.Container).SelectedFormContainer);
					Commands.Manager.Idle();
					JobSteps.Field<WizNavigation>(wizard, "wizNavigation").InitStep(FittingStepKey.AcousticParams, null);
					shown = Domes(Assert.IsType<FormAcousticParamsWiz>(MainFormManager.Instance.CurrentForm));
					JobSteps.Click(ModuleHost.Window, "buttonNext");
					Commands.Manager.Idle();
					AssertKept(patient, shown);
				}
				finally
				{
					Commands.Manager.Commands[Commands.CmdSelectStandardContainer].Execute();
					MainFormManager.Instance.SelectForm(typeof(FormClientData));
				}
			}), 60);
		}
	}
}
