/*
 * For a BTE and a RIC model, sets each ear's acoustic coupling in its dialog, opens in-situ
 * audiometry and checks that each side's vent combo shows that coupling. A measurement confirmed
 * on the right crosshair must then store the right vent with the right in-situ audiogram. Dispose
 * restores the default instruments for the next test.
 */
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
	/// <summary>In-situ audiometry offers the vents of the ear's acoustic coupling.</summary>
	public class InsituCouplingJobTests : IDisposable
	{
		public void Dispose()
		{
			JobSteps.RestoreDefaultInstruments();
		}

		[Fact]
		public void InSituSelectsTheVentOfTheEarsCouplingAndMeasuresWithIt()
		{
			ModuleHost.Start();
			UiThread.Run(() => InstrumentOptionsJobTests.WithNotices(() =>
			{
				// a BTE with a shell vent (right) and a dome (left), a RIC with a dome on each ear
				foreach (string model in new[] { SimulatedProgrammingInterface.DefaultModel, "SIM.RIC.01" })
				{
					// The right ear's choice also decides which row holds it: M1c is set in the
					// Vent combo, a dome in the DomeShell combo.
					Vent right = model == "SIM.RIC.01" ? Vent.OpenSingle_S3d5 : Vent.M1c, left = Vent.OpenMulti_M3d5_2d8;
					InstrumentOptionsJobTests.Fit(model);
					JobSteps.Answer<FormAcousticParamsDialog>(() => JobSteps.Click("tbAcousticParams"), form =>
					{
						ImageComboBox row = form.Controls.Find(right == Vent.M1c ? "Vent" : "DomeShell", true).OfType<ImageComboBox>().First();
						// Items are matched by their tag's text against the vent's enum name;
						// Single fails if none or several match.
						row.SelectedItem = row.Items.Cast<ImageComboBoxItem>().Single(i => i.Tag.ToString() == right.ToString());
						// The second DomeShell combo found is taken as the left ear's.
						row = form.Controls.Find("DomeShell", true).OfType<ImageComboBox>().ElementAt(1);
						row.SelectedItem = row.Items.Cast<ImageComboBoxItem>().Single(i => i.Tag.ToString() == left.ToString());
						JobSteps.Click(form, "buttonOK");
					});
					Commands.Execute(Commands.CmdSelectForm, typeof(FormInsituAudiometry));
					Control insitu = MainFormManager.Instance.CurrentForm.Control;
					Assert.Equal(right, ((System.Windows.Forms.ComboBox)JobSteps.Find(insitu, "cbVentRight")).SelectedValue);
					Assert.Equal(left, ((System.Windows.Forms.ComboBox)JobSteps.Find(insitu, "cbVentLeft")).SelectedValue);
					// Pressing Return on the right crosshair confirms a measurement, which records
					// the vent in use.
					InsituJobTests.Type((Control)JobSteps.Find(insitu, "CrossHairRight"), Keys.Return);
					Commands.Execute(Commands.CmdSelectForm, typeof(FormClientData));
					Assert.Equal(right, FittingUtils.CurrentPatient.GetDiagnostics(Side.Right).InSituAudiogram.InSituMeasurementVent);
				}
			}));
		}
	}
}
