/*
 * Checks features that differ from model to model. The HI options must not offer a program toggle
 * on models without one, the frequency compression toolbar button must follow the fitting's
 * support, and the acoustic parameters must keep each ear's vent, dome and tubing. Models are
 * fitted through InstrumentOptionsJobTests.Fit, and Dispose restores the default instruments after
 * each test.
 */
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
	/// <summary>The jobs of the models' features: the HI options' program toggle, frequency compression and the vents.</summary>
	public class ModelFeatureJobTests : IDisposable
	{
		public void Dispose()
		{
			JobSteps.RestoreDefaultInstruments();
		}

		private static ImageComboBox Row(Form form, string name, int panel)
		{
			// panel picks the nth combo box with that name, in the order Find returns them;
			// ElementAt throws when there are fewer.
			return form.Controls.Find(name, true).OfType<ImageComboBox>().ElementAt(panel);
		}

		[Fact]
		public void ModelsWithoutToggleOrPushButtonOfferNoProgramToggleAndCompressOnlyWhereSupported()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				foreach (string model in new[] { SimulatedProgrammingInterface.DefaultModel, "Bangkok_V" })
				{
					InstrumentOptionsJobTests.Fit(model);
					JobSteps.Answer<FormHiOptionsDialog>(() => JobSteps.Click("tbHiOptions"), form =>
					{
						((FeatureSelector)JobSteps.Find(form, "featureSelector1")).SelectedPage = (FeaturePage)JobSteps.Find(form, "featurePageManualControls");
						Assert.False(((Control)JobSteps.Find(form, "radioButtonPBProgramToggle")).Visible, model);
						Assert.False(((Control)JobSteps.Find(form, "checkBoxEnableProgramToggle")).Enabled, model);
					});
					// The idle pass runs before the toolbar button's visibility is read.
					Commands.Manager.Idle();
					// Visibility must equal the current fitting's support flag, true or false, for
					// each of the two models.
					Assert.Equal(FittingUtils.CurrentFitting.IsFrequencyCompressionSupported, ((Control)JobSteps.Find(ModuleHost.Window, "tbFrC")).Visible);
				}
			});
		}

		[Fact]
		public void VentComesBackInTheRowItWasChosenFrom()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				JobSteps.NewClient();
				// the first ear's vent from the shell's vent row (V03 -> M1c), the second ear's the dome row's first
				string dome = null;
				JobSteps.Answer<FormAcousticParamsDialog>(() => JobSteps.Click("tbAcousticParams"), form =>
				{
					Row(form, "Vent", 0).SelectedItem = Row(form, "Vent", 0).Items.Cast<ImageComboBoxItem>().Single(i => i.Tag.ToString() == "M1c");
					Row(form, "DomeShell", 1).SelectedIndex = 0;
					// The first dome is remembered by its tag, so the reopened dialog can be
					// compared without knowing which dome it is.
					dome = ((ImageComboBoxItem)Row(form, "DomeShell", 1).SelectedItem).Tag.ToString();
					JobSteps.Click(form, "buttonOK");
				});
				JobSteps.Answer<FormAcousticParamsDialog>(() => JobSteps.Click("tbAcousticParams"), form =>
				{
					// Panel 0's dome row shows "Shell" because its vent came from the shell's vent
					// row.
					Assert.Equal("Shell", ((ImageComboBoxItem)Row(form, "DomeShell", 0).SelectedItem).Tag.ToString());
					Assert.Equal("M1c", ((ImageComboBoxItem)Row(form, "Vent", 0).SelectedItem).Tag.ToString());
					Assert.Equal(dome, ((ImageComboBoxItem)Row(form, "DomeShell", 1).SelectedItem).Tag.ToString());
				});
			});
		}

		/// <summary>On a slim model the ear left at standard tubing, the other given the slim tube, shows it again, and an unchanged OK keeps its tube.</summary>
		[Fact]
		public void SlimModelsUntouchedEarKeepsItsStandardTubing()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				ICurrentPatient patient = InstrumentOptionsJobTests.Fit("SIM.SLIM.01");
				JobSteps.Answer<FormAcousticParamsDialog>(() => JobSteps.Click("tbAcousticParams"), form =>
				{
					Row(form, "Tubing", 0).SelectedItem = Row(form, "Tubing", 0).Items.Cast<ImageComboBoxItem>().Single(i => i.Tag.ToString() == "Slim");
					JobSteps.Click(form, "buttonOK");
				});
				// The left tube is taken after the first OK, to compare after a second OK that
				// changes nothing.
				Tube left = patient.GetAcousticalCoupling(Side.Left).Parameters.Tube;
				JobSteps.Answer<FormAcousticParamsDialog>(() => JobSteps.Click("tbAcousticParams"), form =>
				{
					Assert.Equal("Standard", ((ImageComboBoxItem)Row(form, "Tubing", 1).SelectedItem).Tag.ToString());
					JobSteps.Click(form, "buttonOK");
				});
				Assert.Equal(left, patient.GetAcousticalCoupling(Side.Left).Parameters.Tube);
			});
		}
	}
}
