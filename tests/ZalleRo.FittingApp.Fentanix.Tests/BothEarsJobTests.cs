/*
 * Runs fitting jobs for both ears through the running application: each test starts the module
 * host, works on the UI thread and answers the dialogs that open through JobSteps. The simulated
 * programming interface sets which instruments each side has, and the tests check values on the
 * active programs and in that interface's instrument memory. xUnit disposes the class after every
 * test, so Dispose puts the default instruments back before the next test.
 */
using System;
using System.Linq;
using Xunit;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.GUIResource;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppPlatform.HIManager;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	/// <summary>The fitting of both ears: learnt corrections and changes for both, imported fine tuning, instruments chosen by hand.</summary>
	public class BothEarsJobTests : IDisposable
	{
		/// <summary>The next test finds the default model on both sides, no client selected and the client screen.</summary>
		public void Dispose()
		{
			JobSteps.RestoreDefaultInstruments();
		}

		[Fact]
		public void DataLoggingAppliesTheLearntCorrectionsAndAChangeOfBothEarsWritesBothInstruments()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				// Gives both sides the same model, so both ears go through the data logging step.
				SimulatedProgrammingInterface.Configure("PlatformB_V", "PlatformB_V");
				JobSteps.NewClient();
				// the wizard's data logging step reads the logging and applies the learnt corrections
				Assert.NotNull(DataLoggingTools.CheckDataLogging());
				// Both sides are checked, because a value on one side alone would not show that
				// both got the learnt corrections.
				Assert.Equal(3.5, JobSteps.ActiveProgram(Side.Left).GainOffset);
				Assert.Equal(3.5, JobSteps.ActiveProgram(Side.Right).GainOffset);
				// the HI options write both ears' fittings before they open
				JobSteps.Answer<FormHiOptionsDialog>(() => JobSteps.Click("tbHiOptions"), form => { });
				// The value is read from each side's simulated instrument memory, so this checks
				// what was written and not only what the program holds.
				foreach (Side side in new[] { Side.Left, Side.Right })
					Assert.Equal(3.5, SimulatedProgrammingInterface.Get(side).Memory["Program1.GainOffset"]);
			});
		}

		[Fact]
		public void ImportSettingsKeepsTheFineTuningOfEachFrequency()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				JobSteps.NewClient();
				// The fine tuning screen is selected for the changes below; finally returns to the
				// client screen so later tests start there.
				Commands.Execute(Commands.CmdSelectForm, typeof(FormMFT));
				try
				{
					Side[] sides = { Side.Left, Side.Right };
					// Wraps each side's mid and high global gain changes in one
					// FittingMFTModification command, which is disposed after both areas are
					// added.
					Action<int, int> tune = (mid, high) =>
					{
						foreach (Side side in sides)
							using (CommonData.FacadeRoot.Command(Command.FittingMFTModification, side, true))
							{
								IMFTInterface mft = JobSteps.ActiveProgram(side).MFTInterface;
								mft.GetModifier(typeof(IMFTGlobalGainModifier), MFTModifierFrequencyArea.Mid).AddModification(mid);
								mft.GetModifier(typeof(IMFTGlobalGainModifier), MFTModifierFrequencyArea.High).AddModification(high);
							}
					};
					// Samples the active program's gain at every frequency in
					// FittingNode.Frequencies, one row per side, so the comparison covers each
					// frequency and not just a total.
					Func<double[][]> gains = () => sides.Select(s => FittingNode.Frequencies.Select(f => JobSteps.ActiveProgram(s).GainAt(f)).ToArray()).ToArray();
					// The state tuned by +2 mid and -1 high is the one saved by answering FormSave
					// with OK.
					tune(2, -1);
					double[][] tuned = gains();
					JobSteps.Answer<FormSave>(() => JobSteps.Click("tbSave"), form => JobSteps.Click(form, "buttonOK"));
					// Retuning by -2 and +1 must change the left row; otherwise the import check
					// below would pass without restoring anything.
					tune(-2, 1);
					Assert.NotEqual(tuned[0], gains()[0]);
					// Importing the saved settings must bring back exactly the saved gains on both
					// sides at every frequency.
					JobSteps.Answer(() => JobSteps.Click("barButtonItemImportSettings"), JobSteps.Reply.To<FormImportSettings>(form => JobSteps.Click(form, "btnImport")));
					Assert.Equal(tuned, gains());
				}
				finally { MainFormManager.Instance.SelectForm(typeof(FormClientData)); }
			});
		}

		[Fact]
		public void InstrumentsChosenByHandForAClientWithoutInstrumentsBecomeItsFitting()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				// With no instruments on either side, the instruments step must refuse to move on
				// until a model is chosen.
				SimulatedProgrammingInterface.Configure("None", "None");
				JobSteps.NewClient();
				Assert.False(new InstrumentsFittingStep().CheckNextStep());
				System.Windows.Forms.Control instrument = MainFormManager.Instance.SelectForm(typeof(FormInstrument)).Control;
				JobSteps.Answer<FormHISelection>(() => JobSteps.Click(instrument, "buttonStandardSelection"), form =>
				{
					// Left and right get different products, so the checks below show that each
					// side keeps its own choice.
					form.SelectedHiInfo = new[] { ProductCatalog.FindByProductId("SIM.RIC.01"), ProductCatalog.FindByProductId("Nathos_V") };
					JobSteps.Click(form, "buttonOK");
				});
				Assert.Equal("SIM.RIC.01", FittingUtils.GetCurrentHiProductID(Side.Left));
				Assert.Equal("Nathos_V", FittingUtils.GetCurrentHiProductID(Side.Right));
				Assert.True(new InstrumentsFittingStep().CheckNextStep());
			});
		}
	}
}
