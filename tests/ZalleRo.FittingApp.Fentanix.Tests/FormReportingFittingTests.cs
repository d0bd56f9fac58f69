/*
 * On the UI thread, creates a patient with a fitting comment and a target formula, then opens the
 * fitting report dialog. Ticking its first fitting report must select exactly that report with the
 * comment shown, enable the comment checkbox and leave the list's last item disabled.
 */
using System.Windows.Forms;
using Xunit;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.FittingApp.Fentanix.Reporting;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	public class FormReportingFittingTests
	{
		[Fact]
		public void CheckedFittingReportIsSelectedWithTheClientsComment()
		{
			UiThread.Run(() =>
			{
				ICurrentPatient patient = FittingUtils.PatientNode.CreateNewPatient();
				patient.FittingComment = "Prefers softer sound";
				patient.SetTargetFormula(ZalleRo.AppFramework.Side.Both, "NAL_NL2");
				using (FormReportingFitting form = new FormReportingFitting())
				{
					form.Initialize(new iPfgReporting());
					MultiCheckBox fittingReports = (MultiCheckBox)form.Controls.Find("multiCheckFittingReport", true)[0];
					// Before any tick, the selection is empty; the single selected report
					// afterwards can only come from the tick.
					Assert.Empty(form.SelectedReports);

					fittingReports.Items[0].Checked = true;

					IPfgReportType[] selected = form.SelectedReports;
					Assert.Equal(IPfgReportId.HearingInstrumentAdjustment, Assert.Single(selected).ReportId);
					Assert.True(selected[0].ShowComment);
					Assert.True(form.Controls.Find("checkBoxShowFittingComment", true)[0].Enabled);
					Assert.False(fittingReports.Items[fittingReports.Items.Count - 1].Enabled);
				}
			});
		}
	}
}
