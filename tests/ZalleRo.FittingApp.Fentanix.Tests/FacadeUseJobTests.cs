using Xunit;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Facade;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	/// <summary>The jobs that wait for an event of the facade: the audiogram type asked for in a recalculation.</summary>
	public class FacadeUseJobTests
	{
		private static AudiogramMeasurement Flat(double level)
		{
			FrequencyResponse fr = new FrequencyResponse(4);
			double[] frequencies = { 500, 1000, 2000, 4000 };
			for (int i = 0; i < frequencies.Length; i++)
			{
				fr.Key[i] = frequencies[i];
				fr.Value[i] = level;
			}
			return new AudiogramMeasurement(DataSource.Audiometer, fr, new MeasurementConditions());
		}

		[Fact]
		public void RecalculationAsksForTheAudiogramTypeWhereBothAudiogramsExist()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				ICurrentPatient patient = JobSteps.NewClient();
				foreach (Side side in new[] { Side.Left, Side.Right })
				{
					patient.GetDiagnostics(side).Audiogram.AC = Flat(40);
					patient.GetDiagnostics(side).InSituAudiogram.AC = Flat(60);
				}
				JobSteps.Answer<FormAudiogramType>(() => FittingTools.RecalculateFromScratch(), form =>
				{
					form.rbInsituLeft.Checked = true;
					JobSteps.Click(form, "buttonOK");
				});
				Assert.Equal(60, ((FittingNode)FittingUtils.GetCurrentFitting(Side.Left)).HearingLossAt(1000), 3);
				Assert.Equal(40, ((FittingNode)FittingUtils.GetCurrentFitting(Side.Right)).HearingLossAt(1000), 3);
			});
		}
	}
}
