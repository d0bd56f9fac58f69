/*
 * A WinForms form that shows four report-selection pages in a feature selector and turns the
 * user's choice into a print, preview or design run on one shared reporting object. When the form
 * opens, each page's form is initialized with that lazily created reporting instance, and the
 * junior page is removed unless junior mode is on. Print and preview run the report on a worker
 * thread while the UI thread polls it, raising ProgressChanged and pumping messages; design runs
 * directly on the calling thread. Every lookup of culture, selected reports and selection state
 * switches on the selected page's Name string, so those strings must match the names set in
 * InitializeComponent.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppPlatform.Reporting;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;
using ZalleRo.FittingApp.Fentanix.Reporting;

#endregion

namespace ZalleRo.FittingApp.Fentanix
{
    public class ReportingSelector : FormBase, ISupportInitialize
    {
        private IContainer components;
        private FeaturePage featurePageJunior;
        private FeaturePage featurePageFitting;
        private FeaturePage featurePageInstructions;
        private FeaturePage featurePageHearing;
        private FeatureSelector featureSelector;
        private FormReportingFitting formReportingFitting;
        private FormReportingJunior formReportingJunior;
        private FormReportingInstructions formReportingInstructions;
        private FormReportingHearing formReportingHearing;

        /// <summary>
        /// Backing field for iPfgReporting, created on first access and then shared by all four
        /// page forms and by DoPrint.
        /// </summary>
        private Reporting.iPfgReporting _Reporting;
        /// <summary>
        /// Set by Preview, Print or Design just before output starts; DoPrint reads it, possibly on
        /// the worker thread, to choose the output call and whether to show its own error box.
        /// </summary>
        private PrintRequest _printRequest;
        /// <summary>
        /// Reset to null at the start of ThreadPrepare and set by DoPrint when the report run
        /// fails; the polling loop stops waiting as soon as it becomes non-null.
        /// </summary>
        private Exception exception;

        internal EventHandler SelectionChanged;
        internal EventHandler ProgressChanged;

        /// <summary>
        /// Copy of iPfgReporting.CurrentReport taken on each polling pass just before
        /// ProgressChanged fires, so handlers can read it through PrepareCurrentReport.
        /// </summary>
        private IReportType _prepareCurrentReport;

        public ReportingSelector()
        {
            InitializeComponent();

            // The page forms are created in InitializeComponent, so these subscriptions must come
            // after that call.
            formReportingFitting.SelectionChanged += SelectedPage_SelectionChanged;
            formReportingInstructions.SelectionChanged += SelectedPage_SelectionChanged;
            formReportingJunior.SelectionChanged += SelectedPage_SelectionChanged;
            formReportingHearing.SelectionChanged += SelectedPage_SelectionChanged;
        }

        /// <summary>
        /// Runs on each opening: SelectionChanged fires first with null arguments, then every page
        /// form gets the same reporting instance. Without junior mode the junior page, which
        /// InitializeComponent adds first, is removed and the fitting page is selected explicitly.
        /// </summary>
        private void InitControls()
        {
            OnSelectionChanged(this, null);
            formReportingFitting.Initialize(iPfgReporting);
            formReportingInstructions.Initialize(iPfgReporting);
            formReportingHearing.Initialize(iPfgReporting);
            if (ReportBuilderTools.IsJunior)
            {
                formReportingJunior.Initialize(iPfgReporting);
            }
            else
            {
                RemoveFeaturePage(featurePageJunior);
                featureSelector.SelectedPage = featurePageFitting;
            }

            FALogHelper.TraceSelectedPage("SelectedPage.Initial", this, featureSelector);
        }

        public IReportType PrepareCurrentReport
        {
            get { return _prepareCurrentReport; }
        }

        public Reporting.iPfgReporting iPfgReporting
        {
            get
            {
                if (_Reporting == null)
                {
                    _Reporting = new iPfgReporting();
                }
                return _Reporting;
            }
        }

        /// <summary>
        /// Asks only the form on the selected page; a page name matching none of the cases yields
        /// false.
        /// </summary>
        internal bool IsAnythingSelected
        {
            get
            {
                bool isAnythingSelected = false;
                switch (featureSelector.SelectedPage.Name)
                {
                    case "featurePageFitting":
                        isAnythingSelected = formReportingFitting.IsAnythingSelected;
                        break;
                    case "featurePageInstructions":
                        isAnythingSelected = formReportingInstructions.IsAnythingSelected;
                        break;
                    case "featurePageJunior":
                        isAnythingSelected = formReportingJunior.IsAnythingSelected;
                        break;
                    case "featurePageHearing":
                        isAnythingSelected = formReportingHearing.IsAnythingSelected;
                        break;
                }
                return isAnythingSelected;
            }
        }

        internal void Preview()
        {
            _printRequest = PrintRequest.Preview;
            ThreadPrepare();
        }

        internal void Print()
        {
            _printRequest = PrintRequest.Print;
            ThreadPrepare();
        }

        /// <summary>
        /// Unlike Print and Preview, Design calls DoPrint directly on the calling thread, so there
        /// is no polling, no ProgressChanged and no culture set on a worker thread.
        /// </summary>
        internal void Design()
        {
            _printRequest = PrintRequest.Design;
            DoPrint();
        }

        private void ThreadPrepare()
        {
            // The culture comes from the form on the selected page, before the worker thread
            // exists.
            CultureInfo mainThreadCultureInfo = GetCultureInfo();
            exception = null;

            //get a specific, non-neutral culture
            CultureInfo threadCultureInfo;
            try
            {
                // CreateSpecificCulture turns a neutral name such as "de" into a specific culture
                // such as "de-DE". If it throws, the two legacy Chinese names map to "zh-CN" and
                // any other name falls back to the specific culture of the current UI culture.
                threadCultureInfo = CultureInfo.CreateSpecificCulture(mainThreadCultureInfo.Name);
            }
            catch
            {
                if (mainThreadCultureInfo.Name == "zh-CHS" || mainThreadCultureInfo.Name == "zh-CHT")
                {
                    threadCultureInfo = new CultureInfo("zh-CN");
                }
                else
                {
                    threadCultureInfo = CultureInfo.CreateSpecificCulture(CultureInfo.CurrentUICulture.Name);
                }
            }

            var myThread = new Thread(ThreadPrint);

            if (myThread != null)
            {
                // Set before Start so that formatting done by the report on the worker thread uses
                // the page's culture.
                myThread.CurrentCulture = threadCultureInfo;
                myThread.Start();

                // Stops when the worker finishes or DoPrint records an exception. Each pass
                // refreshes the report snapshot, raises ProgressChanged, pumps pending messages so
                // the form stays responsive, restores the wait cursor and waits up to 500 ms, so
                // progress fires about twice a second during a long run.
                while (myThread.IsAlive && exception == null)
                {
                    _prepareCurrentReport = iPfgReporting.CurrentReport;
                    OnProgressChanged(this, null);
                    Application.DoEvents();
                    Cursor.Current = Cursors.WaitCursor;

                    // Puts the chosen culture back if something on the worker thread changed it
                    // during the run.
                    if (myThread.CurrentCulture != threadCultureInfo)
                    {
                        myThread.CurrentCulture = threadCultureInfo;
                    }
                    myThread.Join(500);
                }

                // Shows any recorded failure after the loop ends; for Preview this is the only
                // error box, since DoPrint skips its own for that request.
                if (exception != null)
                {
                    MsgBox.Show(GuiStrings.GetString(CommonData.FacadeRoot.GetExceptionString(exception)),
                                "Report error: " + exception.Message, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Thread entry point for ThreadPrepare, which needs a parameterless method.
        /// </summary>
        private void ThreadPrint()
        {
            DoPrint();
        }

        private void DoPrint()
        {
            // The main frame's handle is given to the reporting object before any output call.
            iPfgReporting.WindowsHandle = MainFrame.Instance.Handle;
            try
            {
                List<IReportType> selectedReports;
                List<int> currentPages, totalPages;

                using (AppCursor.Wait())
                {
                    // Culture and selected reports are read again from the currently selected
                    // page, so they reflect the state when the run starts.
                    iPfgReporting.CultureInfo = GetCultureInfo();
                    IReportType[] selectedilabReports = GetSelectedReports();

                    // Only the junior and hearing pages supply a first-level report list and the
                    // current and total passport page lists; other pages pass empty lists, so
                    // Print and Preview always receive non-null lists.
                    if (featureSelector.SelectedPage.Name == "featurePageJunior")
                    {
                        selectedReports = formReportingJunior.SelectedReportsFirstLevel;
                        currentPages = formReportingJunior.PassportPagesCurrent;
                        totalPages = formReportingJunior.PassportPagesTotal;
                    }
                    else if (featureSelector.SelectedPage.Name == "featurePageHearing")
                    {
                        selectedReports = formReportingHearing.SelectedReportsFirstLevel;
                        currentPages = formReportingHearing.PassportPagesCurrent;
                        totalPages = formReportingHearing.PassportPagesTotal;
                    }
                    else
                    {
                        selectedReports = new List<IReportType>();
                        currentPages = new List<int>();
                        totalPages = new List<int>();
                    }

                    // Handle the different output options.                    
                    switch (_printRequest)
                    {
                        case PrintRequest.Print:
                            iPfgReporting.Print(selectedilabReports, selectedReports, currentPages, totalPages);
                            break;
                        case PrintRequest.Preview:
                            iPfgReporting.Preview(selectedilabReports, selectedReports, currentPages, totalPages);
                            break;
                        case PrintRequest.Design:
                            // Design receives only the selected reports, with both page arguments
                            // fixed at zero.
                            iPfgReporting.Design(selectedilabReports, 0, 0);
                            break;
                    }
                }
            }
            catch (ChinookBaseException ex)
            {
                exception = ex;
                if (_printRequest != PrintRequest.Preview)
                {
                    MsgBox.Show(GuiStrings.GetString(CommonData.FacadeRoot.GetExceptionString(ex)),
                                "Report error: " + ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            catch (Exception ex)
            {
                exception = ex;
                if (_printRequest != PrintRequest.Preview)
                {
                    // Here the box shows the message followed by the inner exception on a second
                    // line.
                    MsgBox.Show(exception.Message + "\n" + ex.InnerException, "Report error",
                                MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Returns null when the selected page's name matches none of the cases.
        /// </summary>
        private CultureInfo GetCultureInfo()
        {
            CultureInfo cultureInfo = null;
            switch (featureSelector.SelectedPage.Name)
            {
                case "featurePageFitting":
                    cultureInfo = formReportingFitting.CultureInfo;
                    break;
                case "featurePageInstructions":
                    cultureInfo = formReportingInstructions.CultureInfo;
                    break;
                case "featurePageJunior":
                    cultureInfo = formReportingJunior.CultureInfo;
                    break;
                case "featurePageHearing":
                    cultureInfo = formReportingHearing.CultureInfo;
                    break;
            }
            return cultureInfo;
        }

        /// <summary>
        /// Returns the selected page form's report array, or null when the page name matches none
        /// of the cases.
        /// </summary>
        private IPfgReportType[] GetSelectedReports()
        {
            IPfgReportType[] selectedIpfgReports = null;
            switch (featureSelector.SelectedPage.Name)
            {
                case "featurePageFitting":
                    selectedIpfgReports = formReportingFitting.SelectedReports;
                    break;
                case "featurePageInstructions":
                    selectedIpfgReports = formReportingInstructions.SelectedReports;
                    break;
                case "featurePageJunior":
                    selectedIpfgReports = formReportingJunior.SelectedReports;
                    break;
                case "featurePageHearing":
                    selectedIpfgReports = formReportingHearing.SelectedReports;
                    break;
            }
            return selectedIpfgReports;
        }

        internal void OnSelectionChanged(object sender, ControlEventArgs e)
        {
            if (SelectionChanged != null)
            {
                SelectionChanged(sender, e);
            }
        }

        internal void OnProgressChanged(object sender, ControlEventArgs e)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(sender, e);
            }
        }

        /// <summary>
        /// The Contains check makes a repeated call harmless when the page was already removed on
        /// an earlier opening.
        /// </summary>
        private void RemoveFeaturePage(FeaturePage featurePage)
        {
            if (featureSelector.FeaturePages.Contains(featurePage))
            {
                featureSelector.FeaturePages.Remove(featurePage);
            }
        }

        /// <summary>
        /// Forwards selection changes from any of the four page forms, keeping the page form as
        /// sender.
        /// </summary>
        private void SelectedPage_SelectionChanged(object sender, EventArgs e)
        {
            if (SelectionChanged != null)
            {
                SelectionChanged(sender, e);
            }
        }

        /// <summary>
        /// The page switch is only traced to the log when a SelectionChanged handler is attached.
        /// </summary>
        private void featureSelector_SelectedPageChanged(object sender, EventArgs e)
        {
            if (SelectionChanged != null)
            {
                SelectionChanged(sender, e);
                FALogHelper.TraceSelectedPage("SelectedPageChanged", this, featureSelector);
            }
        }

        /// <summary>
        /// Pages are set up after the base opening logic, each time the form opens.
        /// </summary>
        protected override void OnOpening(EventArgs e)
        {
            base.OnOpening(e);
            InitControls();
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Chooses between the three output calls in DoPrint and whether DoPrint shows its own
        /// error box.
        /// </summary>
        private enum PrintRequest
        {
            Print,
            Preview,
            Design
        }

        #region Designer generated code
        /// <summary>
        /// The order of the FeaturePages.Add calls sets the page order, and the Name values set
        /// here are the strings matched by the switches above.
        /// </summary>
        private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FittingApp.Fentanix.ReportingSelector));
            this.featureSelector = new ZalleRo.AppPlatform.Gui.FeatureSelector();
            this.featurePageJunior = new ZalleRo.AppPlatform.Gui.FeaturePage();
            this.formReportingJunior = new ZalleRo.FittingApp.Fentanix.FormReportingJunior();
            this.featurePageFitting = new ZalleRo.AppPlatform.Gui.FeaturePage();
            this.formReportingFitting = new ZalleRo.FittingApp.Fentanix.FormReportingFitting();
            this.featurePageInstructions = new ZalleRo.AppPlatform.Gui.FeaturePage();
            this.formReportingInstructions = new ZalleRo.FittingApp.Fentanix.FormReportingInstructions();
            this.featurePageHearing = new ZalleRo.AppPlatform.Gui.FeaturePage();
            this.formReportingHearing = new ZalleRo.FittingApp.Fentanix.FormReportingHearing();
            ((System.ComponentModel.ISupportInitialize)(this.featureSelector)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.featurePageJunior)).BeginInit();
            this.featurePageJunior.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.featurePageFitting)).BeginInit();
            this.featurePageFitting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.featurePageInstructions)).BeginInit();
            this.featurePageInstructions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.featurePageHearing)).BeginInit();
            this.featurePageHearing.SuspendLayout();
            this.SuspendLayout();
            // 
            // featureSelector
            // 
            resources.ApplyResources(this.featureSelector, "featureSelector");
            this.featureSelector.FeaturePages.Add(this.featurePageJunior);
            this.featureSelector.FeaturePages.Add(this.featurePageFitting);
            this.featureSelector.FeaturePages.Add(this.featurePageInstructions);
            this.featureSelector.FeaturePages.Add(this.featurePageHearing);
            this.featureSelector.Name = "featureSelector";
            this.featureSelector.SelectedPageChanged += new System.EventHandler(this.featureSelector_SelectedPageChanged);
            // 
            // featurePageJunior
            // 
            this.featurePageJunior.ButtonImage = null;
            this.featurePageJunior.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.featurePageJunior.Controls.Add(this.formReportingJunior);
            resources.ApplyResources(this.featurePageJunior, "featurePageJunior");
            this.featurePageJunior.FeatureSelectorLabel.AutoHeight = true;
            this.featurePageJunior.FeatureSelectorLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("featurePageJunior.FeatureSelectorLabel.ImeMode")));
            this.featurePageJunior.FeatureSelectorLabel.Location = ((System.Drawing.Point)(resources.GetObject("featurePageJunior.FeatureSelectorLabel.Location")));
            this.featurePageJunior.FeatureSelectorLabel.Name = "";
            this.featurePageJunior.FeatureSelectorLabel.Size = ((System.Drawing.Size)(resources.GetObject("featurePageJunior.FeatureSelectorLabel.Size")));
            this.featurePageJunior.FeatureSelectorLabel.TabIndex = ((int)(resources.GetObject("featurePageJunior.FeatureSelectorLabel.TabIndex")));
            this.featurePageJunior.Name = "featurePageJunior";
            this.featurePageJunior.TextHeight = 20;
            // 
            // formReportingJunior
            // 
            resources.ApplyResources(this.formReportingJunior, "formReportingJunior");
            this.formReportingJunior.Name = "formReportingJunior";
            // 
            // featurePageFitting
            // 
            this.featurePageFitting.ButtonImage = null;
            this.featurePageFitting.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.featurePageFitting.Controls.Add(this.formReportingFitting);
            resources.ApplyResources(this.featurePageFitting, "featurePageFitting");
            this.featurePageFitting.FeatureSelectorLabel.AutoHeight = true;
            this.featurePageFitting.FeatureSelectorLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("featurePageFitting.FeatureSelectorLabel.ImeMode")));
            this.featurePageFitting.FeatureSelectorLabel.Location = ((System.Drawing.Point)(resources.GetObject("featurePageFitting.FeatureSelectorLabel.Location")));
            this.featurePageFitting.FeatureSelectorLabel.Name = "";
            this.featurePageFitting.FeatureSelectorLabel.SeparationLine = ZalleRo.AppPlatform.Gui.SeparationLinePosition.Bottom;
            this.featurePageFitting.FeatureSelectorLabel.Size = ((System.Drawing.Size)(resources.GetObject("featurePageFitting.FeatureSelectorLabel.Size")));
            this.featurePageFitting.FeatureSelectorLabel.TabIndex = ((int)(resources.GetObject("featurePageFitting.FeatureSelectorLabel.TabIndex")));
            this.featurePageFitting.Name = "featurePageFitting";
            this.featurePageFitting.TextHeight = 20;
            // 
            // formReportingFitting
            // 
            resources.ApplyResources(this.formReportingFitting, "formReportingFitting");
            this.formReportingFitting.Name = "formReportingFitting";
            // 
            // featurePageInstructions
            // 
            this.featurePageInstructions.ButtonImage = null;
            this.featurePageInstructions.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.featurePageInstructions.Controls.Add(this.formReportingInstructions);
            resources.ApplyResources(this.featurePageInstructions, "featurePageInstructions");
            this.featurePageInstructions.FeatureSelectorLabel.AutoHeight = true;
            this.featurePageInstructions.FeatureSelectorLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("featurePageInstructions.FeatureSelectorLabel.ImeMode")));
            this.featurePageInstructions.FeatureSelectorLabel.Location = ((System.Drawing.Point)(resources.GetObject("featurePageInstructions.FeatureSelectorLabel.Location")));
            this.featurePageInstructions.FeatureSelectorLabel.Name = "";
            this.featurePageInstructions.FeatureSelectorLabel.SeparationLine = ZalleRo.AppPlatform.Gui.SeparationLinePosition.Bottom;
            this.featurePageInstructions.FeatureSelectorLabel.Size = ((System.Drawing.Size)(resources.GetObject("featurePageInstructions.FeatureSelectorLabel.Size")));
            this.featurePageInstructions.FeatureSelectorLabel.TabIndex = ((int)(resources.GetObject("featurePageInstructions.FeatureSelectorLabel.TabIndex")));
            this.featurePageInstructions.Name = "featurePageInstructions";
            this.featurePageInstructions.TextHeight = 20;
            // 
            // formReportingInstructions
            // 
            resources.ApplyResources(this.formReportingInstructions, "formReportingInstructions");
            this.formReportingInstructions.Name = "formReportingInstructions";
            // 
            // featurePageHearing
            // 
            this.featurePageHearing.ButtonImage = null;
            this.featurePageHearing.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.featurePageHearing.Controls.Add(this.formReportingHearing);
            resources.ApplyResources(this.featurePageHearing, "featurePageHearing");
            this.featurePageHearing.FeatureSelectorLabel.Location = ((System.Drawing.Point)(resources.GetObject("featurePageHearing.FeatureSelectorLabel.Location")));
            this.featurePageHearing.FeatureSelectorLabel.Name = "";
            this.featurePageHearing.FeatureSelectorLabel.SeparationLine = ZalleRo.AppPlatform.Gui.SeparationLinePosition.Bottom;
            this.featurePageHearing.FeatureSelectorLabel.Size = ((System.Drawing.Size)(resources.GetObject("featurePageHearing.FeatureSelectorLabel.Size")));
            this.featurePageHearing.FeatureSelectorLabel.TabIndex = ((int)(resources.GetObject("featurePageHearing.FeatureSelectorLabel.TabIndex")));
            this.featurePageHearing.Name = "featurePageHearing";
            this.featurePageHearing.TextHeight = 20;
            // 
            // formReportingHearing
            // 
            resources.ApplyResources(this.formReportingHearing, "formReportingHearing");
            this.formReportingHearing.Name = "formReportingHearing";
            // 
            // $this
            // 
            this.Controls.Add(this.featureSelector);
            resources.ApplyResources(this, "$this");
            this.Name = "ReportingSelector";
            ((System.ComponentModel.ISupportInitialize)(this.featureSelector)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.featurePageJunior)).EndInit();
            this.featurePageJunior.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.featurePageFitting)).EndInit();
            this.featurePageFitting.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.featurePageInstructions)).EndInit();
            this.featurePageInstructions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.featurePageHearing)).EndInit();
            this.featurePageHearing.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion Designer generated code
		/// <summary>
		/// ISupportInitialize is implemented with empty methods, so BeginInit and EndInit calls on
		/// this form have no effect.
		/// </summary>
		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

	}
}
