/*
 * Checks that the data logging x axis labels a visit recorded today with the visit text and the
 * date, centres that label under its point and leaves the second label empty.
 */
using System;
using System.Windows.Forms;
using Xunit;
using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.Facade;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	public class DataLoggingGraphXAxisTests
	{
		[Fact]
		public void RecordedVisitIsLabelledAndCentredUnderItsPoint()
		{
			UiThread.Run(() =>
			{
				CurrentPatient patient = (CurrentPatient)FittingUtils.PatientNode.CreateNewPatient();
				IFittingNode fitting = FittingUtils.GetCurrentFitting(Side.Left);
				fitting.UpdateDataLoggingHistory(fitting.DataLoggingInterface);
				using (DataLoggingGraphXAxis axis = new DataLoggingGraphXAxis())
				{
					axis.Initialize(patient.DataLoggingHistory);
					// With one position at 100, the expected label spans left 2 and width 196, so
					// its centre is 2 + 196 / 2 = 100.
					axis.LabelPositions = new[] { 100 };

					Control label = axis.Controls["label1"];
					Assert.Equal("Text.Visit " + DateTime.Today.ToShortDateString(), label.Text);
					Assert.Equal(196, label.Width);
					Assert.Equal(2, label.Left);
					Assert.Equal(string.Empty, axis.Controls["label2"].Text);
				}
			});
		}
	}
}
