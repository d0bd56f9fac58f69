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
	/// <summary>A new client's acoustic coupling on a RIC shows a dome on each ear and keeps it, also with the Power receiver.</summary>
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

		/// <summary>Puts the Power receiver on one ear of the form's rows (0 right, 1 left) and takes the last entry of its dome row.</summary>
		private static void PowerOnLastDome(Control form, int ear)
		{
			ImageComboBox row = form.Controls.Find("Receiver", true).OfType<ImageComboBox>().ElementAt(ear);
			row.SelectedItem = row.Items.Cast<ImageComboBoxItem>().Single(i => i.Tag.ToString() == Receiver.Power.ToString());
			row = form.Controls.Find("DomeShell", true).OfType<ImageComboBox>().ElementAt(ear);
			row.SelectedItem = row.Items[row.Items.Count - 1];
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
				// the Power receiver on the right: its dome row offers domes only, and the domes shown come back
				JobSteps.Answer<FormAcousticParamsDialog>(() => JobSteps.Click("tbAcousticParams"), form =>
				{
					PowerOnLastDome(form, 0);
					shown = Domes(form);
					JobSteps.Click(form, "buttonOK");
				});
				AssertKept(patient, shown);
				Assert.Equal(Receiver.Power, patient.GetAcousticalCoupling(Side.Right).Parameters.Receiver);
				JobSteps.Answer<FormAcousticParamsDialog>(() => JobSteps.Click("tbAcousticParams"), form =>
				{
					Assert.Equal(shown, Domes(form));
					JobSteps.Click(form, "buttonCancel");
				});
				// in-situ lists the Power ear's vents with its own selected
				Commands.Execute(Commands.CmdSelectForm, typeof(FormInsituAudiometry));
				Assert.Equal(shown[0], ((System.Windows.Forms.ComboBox)JobSteps.Find(MainFormManager.Instance.CurrentForm.Control, "cbVentRight")).SelectedValue.ToString());
				Commands.Execute(Commands.CmdSelectForm, typeof(FormClientData));

				patient = JobSteps.NewClient();
				Commands.Manager.Commands[Commands.CmdSelectWizardContainer].Execute();
				try
				{
					WizFormContainer wizard = Assert.IsType<WizFormContainer>(((FentanixGuiContainer)ModuleHost.Container).SelectedFormContainer);
					Commands.Manager.Idle();
					JobSteps.Field<WizNavigation>(wizard, "wizNavigation").InitStep(FittingStepKey.AcousticParams, null);
					FormAcousticParamsWiz step = Assert.IsType<FormAcousticParamsWiz>(MainFormManager.Instance.CurrentForm);
					PowerOnLastDome(step, 1);
					shown = Domes(step);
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
