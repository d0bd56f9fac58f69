/*
 * Offers two checklists of client instruction reports, one for instructions and one for care,
 * built from fixed report-ID lists, and turns the ticked items into the report objects that the
 * reporting component supplies. Initialize must run first. It stores the reporting component,
 * fetches its available reports once, and fills both lists with every ID, disabling those that
 * have no matching report. It also hooks each list's check event to SelectionChanged. Each read of
 * SelectedReports then maps the ticked IDs back to those cached report objects.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;
using ZalleRo.AppPlatform.Reporting;
using ZalleRo.FittingApp.Fentanix.Reporting;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// Reporting page of the instructions for the client: use, parts, batteries, FM and care of
	/// the instruments. The reports come out in the language of the GUI.
	/// </summary>
	public class FormReportingInstructions : UserControl
	{
		#region Fields

		/// <summary>
		/// The order of this array is the order of the list items and of the selected reports.
		/// </summary>
		private static readonly IPfgReportId[] _instructionReports = new IPfgReportId[] {
			IPfgReportId.InstructionsHA,
			IPfgReportId.BTEParts1,
			IPfgReportId.BTEParts2,
			IPfgReportId.BTEParts3,
			IPfgReportId.InstructionsBattery1,
			IPfgReportId.InstructionsBattery2,
			IPfgReportId.InstructionsFM1,
			IPfgReportId.InstructionsFM2,
			IPfgReportId.InstructionsFM3,
			IPfgReportId.InstructionsiCOSI };

		private static readonly IPfgReportId[] _careReports = new IPfgReportId[] {
			IPfgReportId.CareCleaningChecksDrying,
			IPfgReportId.CareClearTubingCleaning,
			IPfgReportId.CareClearTubingChanging,
			IPfgReportId.CareDomeReceiver };

		private iPfgReporting _reporting;
		/// <summary>
		/// Empty until Initialize runs, so before that every lookup gives null and nothing counts
		/// as selected.
		/// </summary>
		private IReportType[] _availableReports = new IReportType[0];

		#endregion

		#region Controls

		private GroupBox groupBoxInstructions;
		private ZalleRo.AppPlatform.Gui.MultiCheckBox multiCheckInstructions;
		private GroupBox groupBoxCare;
		private ZalleRo.AppPlatform.Gui.MultiCheckBox multiCheckCare;

		#endregion

		internal event EventHandler SelectionChanged;

		public FormReportingInstructions()
		{
			InitializeComponent();
		}

		#region Properties

		public CultureInfo CultureInfo
		{
			get { return CultureInfo.CurrentUICulture; }
		}

		/// <summary>
		/// Built anew on each read: instructions first, then care, each in its list's checked
		/// order; IDs without an available report are dropped.
		/// </summary>
		public IPfgReportType[] SelectedReports
		{
			get
			{
				ArrayList reports = new ArrayList();
				AddSelected(reports, multiCheckInstructions);
				AddSelected(reports, multiCheckCare);
				return (IPfgReportType[])reports.ToArray(typeof(IPfgReportType));
			}
		}

		/// <summary>
		/// Goes through SelectedReports, so reading it also turns ShowComment off on every selected
		/// report.
		/// </summary>
		internal bool IsAnythingSelected
		{
			get { return SelectedReports.Length > 0; }
		}

		#endregion

		#region Methods

		/// <summary>Fills the lists; a report that the reporting component lacks is shown disabled.</summary>
		public void Initialize(iPfgReporting reporting)
		{
			_reporting = reporting;
			_availableReports = _reporting.GetAvailableReports();
			InitMultiCheckBox(multiCheckInstructions, _instructionReports);
			InitMultiCheckBox(multiCheckCare, _careReports);
			// Raised once with null event data so that listeners can set their state from the
			// freshly filled, still unchecked lists.
			OnSelectionChanged(this, null);
		}

		public void DisplayPrintSetup()
		{
			// Needs Initialize first; until then _reporting is null.
			_reporting.PrintSetup();
		}

		private void InitMultiCheckBox(ZalleRo.AppPlatform.Gui.MultiCheckBox multiCheckBox, IPfgReportId[] reports)
		{
			foreach (IPfgReportId report in reports)
			{
				multiCheckBox.AddItem(iPfgReportBuilderBase.GetReportTitle(report), report);
				// The item just added is the last one. Disabling it keeps the user from ticking a
				// report that the component can't produce.
				multiCheckBox.Items[multiCheckBox.Items.Count - 1].Enabled = GetReportType(report) != null;
			}
			multiCheckBox.CheckChanged += new ControlEventHandler(OnSelectionChanged);
		}

		/// <summary>
		/// Linear search of the cached available reports. The first IPfgReportType with the
		/// matching ID wins, and report types of other kinds are skipped.
		/// </summary>
		private IPfgReportType GetReportType(IPfgReportId report)
		{
			foreach (IReportType availableReport in _availableReports)
			{
				IPfgReportType pfgReport = availableReport as IPfgReportType;
				if (pfgReport != null && pfgReport.ReportId == report)
					return pfgReport;
			}
			return null;
		}

		private void AddSelected(ArrayList reports, ZalleRo.AppPlatform.Gui.MultiCheckBox multiCheckBox)
		{
			// Items were added with the report ID as their value, so the checked items enumerate
			// as IPfgReportId.
			foreach (IPfgReportId report in multiCheckBox.CheckedItems)
			{
				IPfgReportType reportType = GetReportType(report);
				if (reportType != null)
				{
					// This is set on the cached report object, so it stays off for any later use
					// of the same instance.
					reportType.ShowComment = false;
					reports.Add(reportType);
				}
			}
		}

		private void OnSelectionChanged(object sender, ControlEventArgs e)
		{
			if (SelectionChanged != null)
				SelectionChanged(sender, e);
		}

		#endregion

		#region Component Designer generated code

		/// <summary>
		/// The care box is added before the instructions box, so it is docked last and fills the
		/// height left under the 270-pixel instructions box.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBoxInstructions = new GroupBox();
			this.multiCheckInstructions = new ZalleRo.AppPlatform.Gui.MultiCheckBox();
			this.groupBoxCare = new GroupBox();
			this.multiCheckCare = new ZalleRo.AppPlatform.Gui.MultiCheckBox();
			this.groupBoxInstructions.SuspendLayout();
			this.groupBoxCare.SuspendLayout();
			this.SuspendLayout();
			//
			// groupBoxInstructions
			//
			this.groupBoxInstructions.Controls.Add(this.multiCheckInstructions);
			this.groupBoxInstructions.Dock = DockStyle.Top;
			this.groupBoxInstructions.Height = 270;
			this.groupBoxInstructions.Name = "groupBoxInstructions";
			this.groupBoxInstructions.Text = GuiStrings.GetString("FormReportingInstructions.groupBoxInstructions");
			//
			// multiCheckInstructions
			//
			this.multiCheckInstructions.Dock = DockStyle.Fill;
			this.multiCheckInstructions.Name = "multiCheckInstructions";
			//
			// groupBoxCare
			//
			this.groupBoxCare.Controls.Add(this.multiCheckCare);
			this.groupBoxCare.Dock = DockStyle.Fill;
			this.groupBoxCare.Name = "groupBoxCare";
			this.groupBoxCare.Text = GuiStrings.GetString("FormReportingInstructions.groupBoxCare");
			//
			// multiCheckCare
			//
			this.multiCheckCare.Dock = DockStyle.Fill;
			this.multiCheckCare.Name = "multiCheckCare";
			//
			// FormReportingInstructions
			//
			this.Controls.Add(this.groupBoxCare);
			this.Controls.Add(this.groupBoxInstructions);
			this.Name = "FormReportingInstructions";
			this.Size = new System.Drawing.Size(400, 400);
			this.groupBoxInstructions.ResumeLayout(false);
			this.groupBoxCare.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
