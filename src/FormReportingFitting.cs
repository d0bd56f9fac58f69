/*
 * A user control where the user picks fitting, data-logging and iCOSI reports and a report
 * language, and which hands the chosen report objects to its caller. Initialize must run before
 * anything else. It stores the reporting source and its available reports, then fills three
 * multi-check boxes from fixed report ID lists, disabling IDs that are not available. It also
 * fills the language combo and sets the comment check box. Every check change in those boxes goes
 * through OnSelectionChanged, which forwards to SelectionChanged subscribers and recomputes
 * whether the comment box is enabled. SelectedReports maps the checked IDs back to report objects
 * from the stored available list.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Reporting;
using ZalleRo.FittingApp.Fentanix.Reporting;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// Class to display form for reportings
	/// </summary>
	public class FormReportingFitting : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Dispose releases this container only when it is not null.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label labelLanguage;
		private ZalleRo.AppPlatform.Gui.CaptionPanel ReportLanguagePanel;
		/// <summary>
		/// Set by Initialize. ReportAvailable and both GetReportType overloads scan it linearly and
		/// cast every entry to IPfgReportType, so an entry of another type throws
		/// InvalidCastException. While it is null, those scans throw NullReferenceException.
		/// </summary>
		private ZalleRo.AppPlatform.Reporting.IReportType[]					_AvailableReports;
        private ZalleRo.AppPlatform.Gui.ComboBox comboBoxLanguage;
        private ZalleRo.AppPlatform.Gui.GroupBox groupBoxDataLogging;
        private ZalleRo.AppPlatform.Gui.MultiCheckBox multiCheckDataLogging;
        private ZalleRo.AppPlatform.Gui.GroupBox groupBoxiCOSI;
        private ZalleRo.AppPlatform.Gui.MultiCheckBox multiCheckBox1;
        private ZalleRo.AppPlatform.Gui.MultiCheckBox multiCheckiCOSI;
        private ZalleRo.AppPlatform.Gui.GroupBox groupBoxFitting;
        private ZalleRo.AppPlatform.Gui.CheckBox checkBoxShowFittingComment;
        private ZalleRo.AppPlatform.Gui.MultiCheckBox multiCheckFittingReport;
        private System.Windows.Forms.PictureBox pictureBox1;
        private ZalleRo.AppPlatform.Gui.MultiCheckBox multiCheckBox2;
        private ZalleRo.AppPlatform.Gui.MultiCheckBox multiCheckBox3;

		/// <summary>
		/// Set by Initialize; DisplayPrintSetup calls it, so it needs Initialize to have run.
		/// </summary>
		private ZalleRo.FittingApp.Fentanix.Reporting.iPfgReporting _Reporting;
		/// <summary>
		/// Raised for any check change in the three populated report boxes, and once at the end of
		/// Initialize with null event args.
		/// </summary>
		internal event System.EventHandler SelectionChanged;

		public FormReportingFitting()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		public void Initialize(ZalleRo.FittingApp.Fentanix.Reporting.iPfgReporting reporting)
		{
			_Reporting = reporting;
			// Must be filled before InitReports, whose availability checks scan this array.
			_AvailableReports = _Reporting.GetAvailableReports();

			ICurrentPatient currentPatient = FittingUtils.CurrentPatient;
			// With no current patient, the apply step is skipped and each side is handled
			// separately, so a missing fitting on one side does not block the other.
			if (currentPatient != null)
			{
				IFittingNode leftFitting = currentPatient.GetCurrentFitting(ZalleRo.AppFramework.Side.Left);
				if (leftFitting!=null)
					leftFitting.ApplyChanges();
				IFittingNode rightFitting = currentPatient.GetCurrentFitting(ZalleRo.AppFramework.Side.Right);
				if (rightFitting!=null)
					rightFitting.ApplyChanges();
			}
			// Pending fitting changes are applied above before these lists are built and
			// availability is checked.
			InitReports();
			InitLanguage();

            // Like the block above, this line allows for no current patient. The
            // comment box starts checked only when there is a comment to print.
            this.checkBoxShowFittingComment.Checked = currentPatient != null && currentPatient.FittingComment != string.Empty;
            // Must come after InitReports and after the check box is set, because enablement reads
            // the fitting report box's checked items.
            UpdateFittingComment();

      // Lets subscribers see the initial selection; this also reruns UpdateFittingComment.
      OnSelectionChanged(this, null);
		}

		public System.Globalization.CultureInfo CultureInfo
		{
			get
			{
                // Reads the Value member of the selected ListEntry; the as cast yields null when
                // nothing is selected or the value is not a CultureInfo.
                return comboBoxLanguage.SelectedValue as System.Globalization.CultureInfo;
			}
		}

        public ZalleRo.FittingApp.Fentanix.Reporting.IPfgReportType[] SelectedReports
		{
			get
			{
				// Rebuilt from the check boxes on every read, so each read also rewrites
				// ShowComment on the fitting report objects.
				return GetSelectedList();
			}
		}

		private void InitLanguage()
		{
            string currentLang = ZalleRo.FittingApp.Fentanix.Reporting.iPfgReportBuilderBase.GetCurrentCultureGui();
            // The language codes are the keys of the languages table; their display names and
            // cultures come from GetDisplayLanguages below.
            ArrayList languages = new ArrayList(Languages.Instance.AllChinookLanguages.Keys);

            ArrayList listOfLanguages = new ArrayList(languages.Count);

            SortedList translated = Languages.Instance.GetDisplayLanguages((string[])languages.ToArray(typeof(string)));
            
            int index = 0;
            // Entries follow the SortedList key order. The index stays 0, the first entry, when no
            // culture name equals currentLang; if several match, the last one wins. For example,
            // with three entries where only the second matches, index becomes 1.
            foreach (string language in translated.Keys)
            {
                System.Globalization.CultureInfo cultureInfo = translated[language] as System.Globalization.CultureInfo;

                ListEntry item = new ListEntry(language, cultureInfo);
                listOfLanguages.Add(item);

                if (cultureInfo.Name.Equals(currentLang))
                {
                    index = listOfLanguages.Count - 1;
                }
            }
            // The combo shows each entry's Key member and exposes its Value member as
            // SelectedValue, which the CultureInfo property reads.
            comboBoxLanguage.DataSource = listOfLanguages;
            comboBoxLanguage.DisplayMember = "Key";
            comboBoxLanguage.ValueMember = "Value";
            comboBoxLanguage.SelectedIndex = index;

            comboBoxLanguage.EndUpdate();
		}

        private void UpdateFittingComment()
        {
            // Enabled only when a patient exists, the patient's comment is not empty, and at least
            // one fitting report is checked, excluding the case where FittingSummary alone is
            // checked. For example, {FittingSummary} disables the box, {FittingSummary, MISO}
            // enables it, and {} disables it. Checked is not changed here, and GetSelectedList
            // reads Checked regardless of Enabled.
            this.checkBoxShowFittingComment.Enabled = FittingUtils.CurrentPatient != null && FittingUtils.CurrentPatient.FittingComment != string.Empty &&
                                                      multiCheckFittingReport.CheckedItems.Length > 0 &&
                                                      ((!(multiCheckFittingReport.CheckedItems.Length == 1)) ||
                                                        !((ZalleRo.FittingApp.Fentanix.Reporting.IPfgReportId) multiCheckFittingReport.CheckedItems.GetValue(0) ==
                                                         ZalleRo.FittingApp.Fentanix.Reporting.IPfgReportId.FittingSummary));
        }

		private void InitReports()
		{
			// Items appear in array order. Unavailable reports are still listed but disabled.
			ZalleRo.FittingApp.Fentanix.Reporting.IPfgReportId [] reportIds = new ZalleRo.FittingApp.Fentanix.Reporting.IPfgReportId [] {
                ZalleRo.FittingApp.Fentanix.Reporting.IPfgReportId.HearingInstrumentAdjustment,
                ZalleRo.FittingApp.Fentanix.Reporting.IPfgReportId.AnalogInputLevel ,                            
                ZalleRo.FittingApp.Fentanix.Reporting.IPfgReportId.MuteAndRampParameterSetting ,                            
                ZalleRo.FittingApp.Fentanix.Reporting.IPfgReportId.Attack_Response_440Hz ,                            
                ZalleRo.FittingApp.Fentanix.Reporting.IPfgReportId.MISO,
                ZalleRo.FittingApp.Fentanix.Reporting.IPfgReportId.FittingSummary
            };
            
            InitMultiCheckBox(this.multiCheckFittingReport, reportIds);
            
            reportIds = new ZalleRo.FittingApp.Fentanix.Reporting.IPfgReportId [] {
                                                                          ZalleRo.FittingApp.Fentanix.Reporting.IPfgReportId.HearingAidDAT
                                                                          };
            InitMultiCheckBox(this.multiCheckDataLogging, reportIds);

            reportIds = new ZalleRo.FittingApp.Fentanix.Reporting.IPfgReportId[] {
                                ZalleRo.FittingApp.Fentanix.Reporting.IPfgReportId.iCOSI_CombinedReport,
                                ZalleRo.FittingApp.Fentanix.Reporting.IPfgReportId.iCOSI_IndividualReport
                                                                          };
            InitMultiCheckBox(this.multiCheckiCOSI, reportIds);
		}
		private void InitMultiCheckBox(ZalleRo.AppPlatform.Gui.MultiCheckBox multiCheckBox, ZalleRo.FittingApp.Fentanix.Reporting.IPfgReportId[] reports)
		{  
			bool reportAvailable;
			
			foreach (ZalleRo.FittingApp.Fentanix.Reporting.IPfgReportId report in reports)
			{
				reportAvailable = ReportAvailable(report);
				// The report ID is stored as the item value; CheckedItems later returns these IDs,
				// and the code casts them back to IPfgReportId.
				multiCheckBox.AddItem(ZalleRo.FittingApp.Fentanix.Reporting.iPfgReportBuilderBase.GetReportTitle(report),report);
				// The item just added is the last one, so its index is Count-1.
				multiCheckBox.Items[multiCheckBox.Items.Count-1].Enabled = reportAvailable;
			}
			multiCheckBox.CheckChanged += new ControlEventHandler(OnSelectionChanged);
		}

		private bool ReportAvailable(ZalleRo.FittingApp.Fentanix.Reporting.IPfgReportId report)
		{
			ZalleRo.FittingApp.Fentanix.Reporting.IPfgReportType pfgReport;

			foreach (ZalleRo.AppPlatform.Reporting.IReportType availableReport in _AvailableReports)
			{
				pfgReport = (ZalleRo.FittingApp.Fentanix.Reporting.IPfgReportType)availableReport;
                // Returns on the first entry whose ID matches.
                if (report == pfgReport.ReportId)
                {
                    if (report == IPfgReportId.FittingSummary)
                    {
                        ZalleRo.AppPlatform.Facade.ICurrentPatient currentPatient = ZalleRo.AppPlatform.Reporting.ReportBuilderTools.CurrentPatient;
                        ZalleRo.AppPlatform.Facade.IFittingNode fitting = ZalleRo.AppPlatform.Reporting.ReportBuilderTools.GetFitting();
                        // FittingSummary also requires the target formula for the current
                        // fitting's side to equal the CAM2A enum member name; any other formula
                        // disables it.
                        return currentPatient.GetTargetFormula(fitting.Side) == FormulaID.CAM2A.ToString();
                    }
                    return true;
                }
			}
			return false;
		}

        private ZalleRo.FittingApp.Fentanix.Reporting.IPfgReportType GetReportType(ZalleRo.FittingApp.Fentanix.Reporting.IPfgReportId report)
		{
			ZalleRo.FittingApp.Fentanix.Reporting.IPfgReportType pfgReport;

			foreach (ZalleRo.AppPlatform.Reporting.IReportType availableReport in _AvailableReports)
			{
				pfgReport = (ZalleRo.FittingApp.Fentanix.Reporting.IPfgReportType)availableReport;
                if (report == pfgReport.ReportId)
                   return pfgReport;
			}
			// A null result is added as is by GetReportTypes, so the selected list can hold null
			// entries.
			return null;
		}

        private System.Collections.ArrayList GetReportTypes(System.Array items)
        {
            System.Collections.ArrayList reportTypes = new System.Collections.ArrayList();
            foreach (ZalleRo.FittingApp.Fentanix.Reporting.IPfgReportId id in items)
            {
                reportTypes.Add(GetReportType(id));
            }
            return reportTypes;
        }

        private System.Collections.ArrayList GetReportTypes(System.Array items, bool showFittingComment)
        {
            System.Collections.ArrayList reportTypes = new System.Collections.ArrayList();
            foreach (ZalleRo.FittingApp.Fentanix.Reporting.IPfgReportId id in items)
            {
                reportTypes.Add(GetReportType(id, showFittingComment));
            }
            return reportTypes;
        }

        private ZalleRo.FittingApp.Fentanix.Reporting.IPfgReportType GetReportType(ZalleRo.FittingApp.Fentanix.Reporting.IPfgReportId report, bool showFittingComment)
        {
            ZalleRo.FittingApp.Fentanix.Reporting.IPfgReportType pfgReport;

            foreach (ZalleRo.AppPlatform.Reporting.IReportType availableReport in _AvailableReports)
            {
                pfgReport = (ZalleRo.FittingApp.Fentanix.Reporting.IPfgReportType)availableReport;
                if (report == pfgReport.ReportId)
                {
                    // This sets the flag on the object held in _AvailableReports itself, so the
                    // value stays on that object until the next selection is built.
                    pfgReport.ShowComment = showFittingComment;
                    return pfgReport;
                }
            }
            return null;
        }

		public void DisplayPrintSetup()
		{
			// Needs Initialize first, since _Reporting is null until then.
			_Reporting.PrintSetup();
		}

		private ZalleRo.FittingApp.Fentanix.Reporting.IPfgReportType[] GetSelectedList()
		{
			ArrayList reportTypes = new ArrayList();
			// Fitting reports come first and carry the comment flag, then data logging, then
			// iCOSI, each in CheckedItems order. Data-logging and iCOSI objects keep whatever
			// ShowComment they already had. For example, with MISO and HearingAidDAT checked and
			// the comment box checked, the result is [MISO with ShowComment true, HearingAidDAT].
			reportTypes.AddRange(GetReportTypes(multiCheckFittingReport.CheckedItems, checkBoxShowFittingComment.Checked));
            reportTypes.AddRange(GetReportTypes(this.multiCheckDataLogging.CheckedItems));
            reportTypes.AddRange(GetReportTypes(this.multiCheckiCOSI.CheckedItems));
            
			return (ZalleRo.FittingApp.Fentanix.Reporting.IPfgReportType[])reportTypes.ToArray(typeof(ZalleRo.FittingApp.Fentanix.Reporting.IPfgReportType));
		}

		internal bool IsAnythingSelected
		{
			get
			{
				// Builds the full list each time; null entries for unmatched IDs also count.
				return GetSelectedList().Length > 0;
			}
		}

		/// <summary>
		/// Matches ControlEventHandler, so it serves both as the check boxes' handler and for the
		/// direct call in Initialize. Subscribers are notified before the comment box enablement is
		/// recomputed.
		/// </summary>
		internal void OnSelectionChanged(object sender, System.Windows.Forms.ControlEventArgs e)
		{
			if (SelectionChanged != null)
				SelectionChanged(sender, e);
            UpdateFittingComment();
		}

        protected override void Dispose(bool disposing)
        {
          if (disposing)
          {
            if (components != null) components.Dispose();
          }
          base.Dispose(disposing);
        }
        #region Layout - NOT CHANGE BY HAND
        /// <summary>
        /// Builds the control tree and takes layout and text from this type's resources; the
        /// Checked state set here for the comment box is overwritten by Initialize.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormReportingFitting));
            this.ReportLanguagePanel = new ZalleRo.AppPlatform.Gui.CaptionPanel();
            this.comboBoxLanguage = new ZalleRo.AppPlatform.Gui.ComboBox();
            this.labelLanguage = new System.Windows.Forms.Label();
            this.groupBoxDataLogging = new ZalleRo.AppPlatform.Gui.GroupBox();
            this.multiCheckDataLogging = new ZalleRo.AppPlatform.Gui.MultiCheckBox();
            this.groupBoxiCOSI = new ZalleRo.AppPlatform.Gui.GroupBox();
            this.multiCheckiCOSI = new ZalleRo.AppPlatform.Gui.MultiCheckBox();
            this.multiCheckBox1 = new ZalleRo.AppPlatform.Gui.MultiCheckBox();
            this.groupBoxFitting = new ZalleRo.AppPlatform.Gui.GroupBox();
            this.checkBoxShowFittingComment = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.multiCheckFittingReport = new ZalleRo.AppPlatform.Gui.MultiCheckBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.multiCheckBox2 = new ZalleRo.AppPlatform.Gui.MultiCheckBox();
            this.multiCheckBox3 = new ZalleRo.AppPlatform.Gui.MultiCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.ReportLanguagePanel)).BeginInit();
            this.ReportLanguagePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxLanguage)).BeginInit();
            this.groupBoxDataLogging.SuspendLayout();
            this.groupBoxiCOSI.SuspendLayout();
            this.groupBoxFitting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // ReportLanguagePanel
            // 
            this.ReportLanguagePanel.BorderVisibility = ZalleRo.AppPlatform.Gui.BorderVisibility.LeftBottomRight;
            this.ReportLanguagePanel.ButtonImage = null;
            this.ReportLanguagePanel.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.ReportLanguagePanel.Controls.Add(this.comboBoxLanguage);
            this.ReportLanguagePanel.Controls.Add(this.labelLanguage);
            resources.ApplyResources(this.ReportLanguagePanel, "ReportLanguagePanel");
            this.ReportLanguagePanel.Name = "ReportLanguagePanel";
            this.ReportLanguagePanel.TextHeight = 20;
            // 
            // comboBoxLanguage
            // 
            this.comboBoxLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxLanguage, "comboBoxLanguage");
            this.comboBoxLanguage.Name = "comboBoxLanguage";
            // 
            // labelLanguage
            // 
            resources.ApplyResources(this.labelLanguage, "labelLanguage");
            this.labelLanguage.Name = "labelLanguage";
            // 
            // groupBoxDataLogging
            // 
            this.groupBoxDataLogging.BorderSize = 1;
            this.groupBoxDataLogging.Controls.Add(this.multiCheckDataLogging);
            resources.ApplyResources(this.groupBoxDataLogging, "groupBoxDataLogging");
            this.groupBoxDataLogging.Name = "groupBoxDataLogging";
            this.groupBoxDataLogging.TabStop = false;
            // 
            // multiCheckDataLogging
            // 
            this.multiCheckDataLogging.ItemGap = 5;
            this.multiCheckDataLogging.ItemHeight = 20;
            resources.ApplyResources(this.multiCheckDataLogging, "multiCheckDataLogging");
            this.multiCheckDataLogging.Name = "multiCheckDataLogging";
            // 
            // groupBoxiCOSI
            // 
            this.groupBoxiCOSI.BorderSize = 1;
            this.groupBoxiCOSI.Controls.Add(this.multiCheckiCOSI);
            this.groupBoxiCOSI.Controls.Add(this.multiCheckBox1);
            resources.ApplyResources(this.groupBoxiCOSI, "groupBoxiCOSI");
            this.groupBoxiCOSI.Name = "groupBoxiCOSI";
            this.groupBoxiCOSI.TabStop = false;
            // 
            // multiCheckiCOSI
            // 
            this.multiCheckiCOSI.ItemGap = 5;
            this.multiCheckiCOSI.ItemHeight = 20;
            resources.ApplyResources(this.multiCheckiCOSI, "multiCheckiCOSI");
            this.multiCheckiCOSI.Name = "multiCheckiCOSI";
            // 
            // multiCheckBox1
            // 
            this.multiCheckBox1.ItemGap = 5;
            this.multiCheckBox1.ItemHeight = 20;
            resources.ApplyResources(this.multiCheckBox1, "multiCheckBox1");
            this.multiCheckBox1.Name = "multiCheckBox1";
            // 
            // groupBoxFitting
            // 
            this.groupBoxFitting.BorderSize = 1;
            this.groupBoxFitting.Controls.Add(this.checkBoxShowFittingComment);
            this.groupBoxFitting.Controls.Add(this.multiCheckFittingReport);
            this.groupBoxFitting.Controls.Add(this.pictureBox1);
            this.groupBoxFitting.Controls.Add(this.multiCheckBox2);
            this.groupBoxFitting.Controls.Add(this.multiCheckBox3);
            resources.ApplyResources(this.groupBoxFitting, "groupBoxFitting");
            this.groupBoxFitting.Name = "groupBoxFitting";
            this.groupBoxFitting.TabStop = false;
            this.groupBoxFitting.Enter += new System.EventHandler(this.groupBoxFitting_Enter);
            // 
            // checkBoxShowFittingComment
            // 
            this.checkBoxShowFittingComment.Checked = true;
            this.checkBoxShowFittingComment.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.checkBoxShowFittingComment, "checkBoxShowFittingComment");
            this.checkBoxShowFittingComment.Name = "checkBoxShowFittingComment";
            // 
            // multiCheckFittingReport
            // 
            this.multiCheckFittingReport.ItemGap = 5;
            this.multiCheckFittingReport.ItemHeight = 20;
            resources.ApplyResources(this.multiCheckFittingReport, "multiCheckFittingReport");
            this.multiCheckFittingReport.Name = "multiCheckFittingReport";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.DarkGray;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // multiCheckBox2
            // 
            this.multiCheckBox2.ItemGap = 5;
            this.multiCheckBox2.ItemHeight = 20;
            resources.ApplyResources(this.multiCheckBox2, "multiCheckBox2");
            this.multiCheckBox2.Name = "multiCheckBox2";
            // 
            // multiCheckBox3
            // 
            this.multiCheckBox3.ItemGap = 5;
            this.multiCheckBox3.ItemHeight = 20;
            resources.ApplyResources(this.multiCheckBox3, "multiCheckBox3");
            this.multiCheckBox3.Name = "multiCheckBox3";
            // 
            // FormReportingFitting
            // 
            this.Controls.Add(this.groupBoxFitting);
            this.Controls.Add(this.groupBoxiCOSI);
            this.Controls.Add(this.ReportLanguagePanel);
            this.Controls.Add(this.groupBoxDataLogging);
            resources.ApplyResources(this, "$this");
            this.Name = "FormReportingFitting";
            ((System.ComponentModel.ISupportInitialize)(this.ReportLanguagePanel)).EndInit();
            this.ReportLanguagePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxLanguage)).EndInit();
            this.groupBoxDataLogging.ResumeLayout(false);
            this.groupBoxiCOSI.ResumeLayout(false);
            this.groupBoxFitting.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Wired to groupBoxFitting.Enter in InitializeComponent.
        /// </summary>
        private void groupBoxFitting_Enter(object sender, System.EventArgs e)
        {

        }
	}
}
