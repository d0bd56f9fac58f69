/*
 * Builds a data logging window from a feature selector with twelve feature pages, showing or
 * disabling each page from GUI options and from where the logging data came from. Before the form
 * opens, a caller sets the static DLHelper. OnOpening then runs InitControls, which fans out to
 * one Init method per page and uses DLHelper for both the data-source checks and the per-control
 * Initialize calls. Alert links on the overview page jump to a matching page through
 * GetFeaturePage. Each selected page gets a data-source stamp painted in its top-right corner.
 * OnClosed detaches the static alert event, may show a learning warning once, and clears DLHelper.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using ZalleRo.AppPlatform.DataLoggingManager;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;

namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Data Logging Selector/Overview class 
    /// </summary>
    public class DataLoggingSelector : FormBase, ISupportInitialize
    {
        #region Construction & Initializing																		

        /// <summary>
        /// Constructor
        /// </summary>
        public DataLoggingSelector()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Initialize SortedList for feature pages to get the insert position
            _featurePages = new SortedList();
            // Overview
            _featurePages.Add(0, featurePageOverview);
            // ProgramActivity
            _featurePages.Add(1, programActivity);
        }

        /// <summary>
        /// Gets or sets the DataLoggingHelper
        /// </summary>
        [Browsable(false)]
        public static DataLoggingHelper DLHelper
        {
            // The backing field is static, so every instance of the form reads the same helper; it
            // must be set before the form opens, because the Init methods dereference it without a
            // null check.
            get { return _dlHelper; }
            set { _dlHelper = value; }
        }

        /// <summary>
        /// Initializes all controls
        /// </summary>
        private void InitControls()
        {
            // Order matters here: InitInstrumentActivity also runs the overview, program, mic mode
            // and sound cleaning setup. InitUserVolumeCorrections then handles the user preference
            // and volume correction pages. InitHistory runs last, so its add and remove calls for
            // the two volume correction pages are applied after those made by
            // InitUserVolumeCorrections.
            InitInstrumentActivity();
            InitUserVolumeCorrections();
            InitHistory();

            // With a fitting software database source, the instrument-based page labels have just
            // been disabled, so when history is available the wear time page is selected as the
            // starting page instead.
            if (GuiOption.HasDataLoggingHistory && DLHelper.DataSource == DataLoggingDataSource.FittingSoftwareDb)
                featureSelector.SelectedPage = featurePageWearTime;

            // Logs which page is selected once initialization has finished, so later
            // SelectedPageChanged traces can be compared with it.
            FALogHelper.TraceSelectedPage("SelectedPage.Initial", this, featureSelector);
        }

        /// <summary>
        /// Initializes the instrument activity tab 
        /// </summary>
        private void InitInstrumentActivity()
        {
            // Disable tab page if DLHelper datasource is not of instrument type
            if (DLHelper.DataSource == DataLoggingDataSource.FittingSoftwareDb)
            {
                // This only disables the group label and sets its tooltip; unlike several of the
                // methods below, it does not return, so the four sub-page initializers still run.
                featurePageInstrumentActivity.FeatureSelectorLabel.Enabled = false;
                featurePageInstrumentActivity.FeatureSelectorLabel.ToolTipText = GuiStrings.GetString("Msg.NoValidLoggingData");
            }

            InitOverview();
            InitProgramActivity();
            InitMicModeActivity();
            InitSoundCleaningActivity();
        }

        /// <summary>
        /// Fills the overview page with the binaural usage control and the alert list. With a
        /// database source it only disables the label and returns, so the alert event is never
        /// subscribed in that case.
        /// </summary>
        private void InitOverview()
        {
            // Disable tab page if DLHelper datasource is not of instrument type
            if (DLHelper.DataSource == DataLoggingDataSource.FittingSoftwareDb)
            {
                featurePageOverview.FeatureSelectorLabel.Enabled = false;
                featurePageOverview.FeatureSelectorLabel.ToolTipText = GuiStrings.GetString("Msg.NoValidLoggingData");
                return;
            }

            dataLoggingUsageBinaural.Initialize(DLHelper);

            // The same alerts are fetched again inside LinkedAlert, so the full list and the
            // linked subset come from two separate provider calls.
            IDataLoggingAlert[] dlAlerts = DLHelper.DLAlertProvider.GetAlerts(true);
            var alerts = new ArrayList(dlAlerts);
            // The alert control is shown only when the option is on and at least one alert exists;
            // with zero alerts it is hidden and no link handler is attached.
            if (GuiOption.HasDataLoggingAlerts && alerts.Count > 0)
            {
                // The linked subset is assigned before Initialize is called, so the control has
                // both the full alert list and the alerts that have a target page.
                dataLoggingAlert.LinkedDataLoggingAlerts = LinkedAlert;
                dataLoggingAlert.Initialize(alerts);
                // ButtonLinkClick is reached through the type name, so it is a static event; the
                // handler keeps this form referenced until OnClosed removes it.
                DataLoggingAlertItem.ButtonLinkClick += DataLoggingAlertItem_ButtonLinkClick;
            }
            else
                dataLoggingAlert.Visible = false;
        }

        /// <summary>
        /// Initializes the program activity
        /// </summary>
        private void InitProgramActivity()
        {
            // When the option is on, the page stays in the selector even for a database source; it
            // is then only disabled, and the activity control is not initialized.
            if (GuiOption.HasProgramActivity)
            {
                AddFeaturePage(featurePageProgramActivity);

                // Disable tab page if DLHelper datasource is not of instrument type
                if (DLHelper.DataSource == DataLoggingDataSource.FittingSoftwareDb)
                {
                    featurePageProgramActivity.FeatureSelectorLabel.Enabled = false;
                    featurePageProgramActivity.FeatureSelectorLabel.ToolTipText = GuiStrings.GetString("Msg.NoValidLoggingData");
                }
                else
                    programActivity.Initialize(DLHelper);
            }
            else
                RemoveFeaturePage(featurePageProgramActivity);
        }

        /// <summary>
        /// Initializes the microphone mode activity
        /// </summary>
        private void InitMicModeActivity()
        {
            // Disable tab page if DLHelper datasource is not of instrument type
            if (DLHelper.DataSource == DataLoggingDataSource.FittingSoftwareDb)
            {
                featurePageMicModeActivity.FeatureSelectorLabel.Enabled = false;
                featurePageMicModeActivity.FeatureSelectorLabel.ToolTipText = GuiStrings.GetString("Msg.NoValidLoggingData");
                return;
            }

            // The database check comes before the option check, so for a database source the page
            // is neither added nor removed, only disabled.
            if (GuiOption.HasMicModeActivity)
            {
                AddFeaturePage(featurePageMicModeActivity);
                dataLoggingMicModeActivity.Initialize(DLHelper);
            }
            else
                RemoveFeaturePage(featurePageMicModeActivity);
        }

        /// <summary>
        /// Initializes the sound cleaning activity
        /// </summary>
        private void InitSoundCleaningActivity()
        {
            // Disable tab page if DLHelper datasource is not of instrument type
            if (DLHelper.DataSource == DataLoggingDataSource.FittingSoftwareDb)
            {
                featurePageSoundCleaningActivity.FeatureSelectorLabel.Enabled = false;
                featurePageSoundCleaningActivity.FeatureSelectorLabel.ToolTipText = GuiStrings.GetString("Msg.NoValidLoggingData");
                return;
            }

            // This follows the same pattern as mic mode: the page is added and its control
            // initialized only for an instrument source with the option enabled; otherwise the
            // page is removed.
            if (GuiOption.HasSoundCleaningActivity)
            {
                AddFeaturePage(featurePageSoundCleaningActivity);
                dataLoggingSoundCleaningActivity1.Initialize(DLHelper);
            }
            else
                RemoveFeaturePage(featurePageSoundCleaningActivity);
        }

        /// <summary>
        /// Initializes all history tab pages depending on Gui options and history objects
        /// </summary>
        private void InitHistory()
        {
            // All four history pages are handled as one block: both the option and a non-null
            // history object are required, otherwise all four are removed together.
            if (GuiOption.HasDataLoggingHistory && DLHelper.DLHistory != null)
            {
                AddFeaturePage(featurePageHistory);
                AddFeaturePage(featurePageWearTime);
                AddFeaturePage(featurePageAutomaticProgVolCor);
                AddFeaturePage(featurePageManualProgVolCor);
                // The automatic volume correction page takes its caption from a GUI option string,
                // set on both the page and its selector label so the two match.
                featurePageAutomaticProgVolCor.Text = GuiOption.StringAutoPilotVolumeCorrections;
                featurePageAutomaticProgVolCor.FeatureSelectorLabel.Text = GuiOption.StringAutoPilotVolumeCorrections;

                dataLoggingHistoryWearTime.Initialize(DLHelper);
                // The same history control type serves both pages; the boolean selects automatic
                // (true) or manual (false) program data.
                dataLoggingHistoryAvVolCorrAutomatic.Initialize(DLHelper.DLHistory, true);
                dataLoggingHistoryAvVolCorrManual.Initialize(DLHelper.DLHistory, false);
            }
            else
            {
                RemoveFeaturePage(featurePageHistory);
                RemoveFeaturePage(featurePageWearTime);
                RemoveFeaturePage(featurePageAutomaticProgVolCor);
                RemoveFeaturePage(featurePageManualProgVolCor);
            }
        }

        /// <summary>
        /// Removes the automatic program volume correction page when IsCRT10 is set; with the
        /// option off, the page is left as it is.
        /// </summary>
        private void InitAutoProgVolumeCorrection()
        {
            if (GuiOption.IsCRT10)
                RemoveFeaturePage(featurePageAutomaticProgVolCor);
        }

        /// <summary>
        /// Removes the manual program volume correction page when IsCRT10 is set; called from
        /// InitUserVolumeCorrections, before InitHistory runs.
        /// </summary>
        private void InitManualProgVolumeCorrection()
        {
            if (GuiOption.IsCRT10)
                RemoveFeaturePage(featurePageManualProgVolCor);
        }

        /// <summary>
        /// Initializes the user volume corrections tab page
        /// </summary>
        private void InitUserVolumeCorrections()
        {
            // Disable tab page if DLHelper datasource is not of instrument type
            if (DLHelper.DataSource == DataLoggingDataSource.FittingSoftwareDb)
            {
                featurePageUserVolumeCorrections.FeatureSelectorLabel.Enabled = false;
                featurePageUserVolumeCorrections.FeatureSelectorLabel.ToolTipText = GuiStrings.GetString("Msg.NoValidLoggingData");
            }

            // The group header is kept if either user preference page is available, and removed
            // only when both options are off.
            if (GuiOption.HasAutomaticProgramUserPreference || GuiOption.HasManualProgramUserPreference)
                AddFeaturePage(featurePageUserVolumeCorrections);
            else
                RemoveFeaturePage(featurePageUserVolumeCorrections);

            InitUserPreferenceAutomatic();
            InitUserPreferenceManual();

            InitManualProgVolumeCorrection();
            InitAutoProgVolumeCorrection();
        }

        /// <summary>
        /// Initializes the Automatic User Preference tab page
        /// </summary>
        private void InitUserPreferenceAutomatic()
        {
            // Disable tab page if DLHelper datasource is not of instrument type
            if (DLHelper.DataSource == DataLoggingDataSource.FittingSoftwareDb)
            {
                featurePageUserPreferenceAutomatic.FeatureSelectorLabel.Enabled = false;
                featurePageUserPreferenceAutomatic.FeatureSelectorLabel.ToolTipText = GuiStrings.GetString("Msg.NoValidLoggingData");
                return;
            }

            if (GuiOption.HasAutomaticProgramUserPreference)
            {
                AddFeaturePage(featurePageUserPreferenceAutomatic);
                // Whether learning is enabled is read from the provider for both sides. That
                // choice sets the title prefix, and the automatic program string is appended after
                // a space.
                if (DLHelper.DLProvider(ZalleRo.AppFramework.Side.Both).LearningEnabled)
                    featurePageUserPreferenceAutomatic.Text = GuiStrings.GetString("DataLogging.UserPreferenceLearning") + " " + GuiOption.StringAutoPilotPrograms;
                else
                    featurePageUserPreferenceAutomatic.Text = GuiStrings.GetString("DataLogging.UserPreferenceTuning") + " " + GuiOption.StringAutoPilotPrograms;
                // The selector label copies the page text assigned just above, so it must run
                // after that assignment.
                featurePageUserPreferenceAutomatic.FeatureSelectorLabel.Text = featurePageUserPreferenceAutomatic.Text;
                dataLoggingUserPreferenceAutomatic.Initialize(DLHelper, true);
            }
            else
                RemoveFeaturePage(featurePageUserPreferenceAutomatic);
        }

        /// <summary>
        /// Initializes the Manual Program User Preference tab page
        /// </summary>
        private void InitUserPreferenceManual()
        {
            // Disable tab page if DLHelper datasource is not of instrument type
            if (DLHelper.DataSource == DataLoggingDataSource.FittingSoftwareDb)
            {
                featurePageUserPreferenceManual.FeatureSelectorLabel.Enabled = false;
                featurePageUserPreferenceManual.FeatureSelectorLabel.ToolTipText = GuiStrings.GetString("Msg.NoValidLoggingData");
                return;
            }

            if (GuiOption.HasManualProgramUserPreference)
            {
                AddFeaturePage(featurePageUserPreferenceManual);
                dataLoggingUserPreferenceManual.Initialize(DLHelper, false);
            }
            else
                RemoveFeaturePage(featurePageUserPreferenceManual);
        }

        /// <summary>
        /// Inserts a specified feature page 
        /// </summary>
        /// <param name="featurePage"></param>
        private void AddFeaturePage(FeaturePage featurePage)
        {
            // Acts only when the page is missing from the selector and appears as a value in
            // _featurePages; in every other case the selector is left unchanged. The insert
            // position is read from _featurePages at the index of that value.
            if (!featureSelector.FeaturePages.Contains(featurePage) && _featurePages.ContainsValue(featurePage))
                featureSelector.FeaturePages.Insert((int)_featurePages[_featurePages.IndexOfValue(featurePage)], featurePage);
        }

        /// <summary>
        /// Removes a specified feature page 
        /// </summary>
        /// <param name="featurePage"></param>
        private void RemoveFeaturePage(FeaturePage featurePage)
        {
            // Guarded by Contains, so removing a page that is already gone is harmless and the
            // Init methods can call this repeatedly.
            if (featureSelector.FeaturePages.Contains(featurePage))
                featureSelector.FeaturePages.Remove(featurePage);
        }

        /// <summary>
        /// Gets the FeaturePage which is able to treat defined dataLoggingAlert problem 
        /// </summary>
        /// <param name="dataLoggingAlert"></param>
        private FeaturePage GetFeaturePage(IDataLoggingAlert dataLoggingAlert)
        {
            // Matching is by the exact alert name string. A page is returned only while it is
            // still in the selector, so alerts whose target page was removed by the Init methods
            // are treated as unlinked.
            switch (dataLoggingAlert.Name)
            {
                // Alert DecreaseAverageUsageSinceLastSession
                case "DecreaseAverageUsageSinceLastSession":
                    // Display Wear Time Page
                    if (featureSelector.FeaturePages.Contains(featurePageWearTime))
                        return featurePageWearTime;
                    // Wear time page not present: falls through to the final return null.
                    break;
                // Alert MajorCorrectionsUPLForAutomaticProgram
                case "MajorCorrectionsUPLForAutomaticProgram":
                    // Display UP AutoPilot Page
                    if (featureSelector.FeaturePages.Contains(featurePageUserPreferenceAutomatic))
                        return featurePageUserPreferenceAutomatic;
                    // The two automatic-program correction alerts (UPL here, UPT below) both lead
                    // to the same automatic user preference page.
                    break;
                // Alert LowUsageManualProgram
                case "LowUsageManualProgram":
                    // Display Program Activity Page
                    if (featureSelector.FeaturePages.Contains(featurePageProgramActivity))
                        return featurePageProgramActivity;
                    // Both manual-program usage alerts lead to the program activity page.
                    break;
                // Alert MajorCorrectionsUPTForAutomaticProgram
                case "MajorCorrectionsUPTForAutomaticProgram":
                    // Display UP AutoPilot Page
                    if (featureSelector.FeaturePages.Contains(featurePageUserPreferenceAutomatic))
                        return featurePageUserPreferenceAutomatic;
                    break;
                // Alert MajorCorrectionsUPTForManualProgram
                case "MajorCorrectionsUPTForManualProgram":
                    // Display UP Manual Page
                    if (featureSelector.FeaturePages.Contains(featurePageUserPreferenceManual))
                        return featurePageUserPreferenceManual;
                    break;
                // Alert DeltaUsageManualProgramOver3Sessions
                case "DeltaUsageManualProgramOver3Sessions":
                    // Display Program Activity Page
                    if (featureSelector.FeaturePages.Contains(featurePageProgramActivity))
                        return featurePageProgramActivity;
                    break;
                // Unknown alert names return null straight away, so they never appear in
                // LinkedAlert.
                default:
                    // do not link
                    return null;
            }

            // return null if corresponsing FeaturePage not found
            return null;
        }
        #endregion

        #region Properties																							

        /// <summary>
        /// Gets Alerts which are linked to FeaturePages
        /// </summary>
        private ArrayList LinkedAlert
        {
            // Builds a new list on every read: alerts are fetched again from the provider and
            // filtered through GetFeaturePage. For example, of three alerts where one names a
            // removed page, two are returned.
            get
            {
                var alerts = DLHelper.DLAlertProvider.GetAlerts(true);
                var result = new ArrayList(alerts.Length);
                foreach (IDataLoggingAlert alert in alerts)
                {
                    if (GetFeaturePage(alert) != null)
                        result.Add(alert);
                }

                return result;
            }
        }
        #endregion

        #region Events																								

        /// <summary>
        /// Runs for link clicks from any alert item, because the event is static; the selection
        /// changes only when the alert maps to a page that is present.
        /// </summary>
        private void DataLoggingAlertItem_ButtonLinkClick(object sender, DataLoggingAlertEventArgs e)
        {
            FeaturePage featurePage = GetFeaturePage(e.DataLoggingAlert);
            if (featurePage != null)
                featureSelector.SelectedPage = featurePage;
        }

        /// <summary>
        /// Fires on every selection change, including the programmatic ones in InitControls and in
        /// the alert link handler.
        /// </summary>
        private void featureSelector_SelectedPageChanged(object sender, EventArgs e)
        {
            // Marks the automatic user preference control as visible when its page is selected;
            // OnClosed later reads LearningFeaturePageNotVisited from the same control.
            if (featureSelector.SelectedPage.Equals(featurePageUserPreferenceAutomatic))
                dataLoggingUserPreferenceAutomatic.IsVisible = true;

            ((FeaturePage) featureSelector.SelectedPage).Paint -= SelectedPage_Paint;
            ((FeaturePage) featureSelector.SelectedPage).Paint += SelectedPage_Paint;
            ((FeaturePage) featureSelector.SelectedPage).Invalidate();

            // Each selection change is traced with the same helper as the initial selection, under
            // a different label.
            FALogHelper.TraceSelectedPage("SelectedPageChanged", this, featureSelector);
        }

        /// <summary>
        /// The paint handler is attached only to FeaturePage instances in SelectedPageChanged, so
        /// the cast of sender holds.
        /// </summary>
        private void SelectedPage_Paint(object sender, PaintEventArgs e)
        {
            FeaturePage featurePage = (FeaturePage) sender;

            // Reads the static helper directly; the text is measured with a bold 10-point font,
            // which is disposed when the using block ends.
            string source = DataLoggingTools.GetDataLoggingSourceString(_dlHelper);
            using (var f = new Font(Font.FontFamily, 10f, FontStyle.Bold))
            {
                SizeF textSize = e.Graphics.MeasureString(source, f);

                // Right-aligns the stamp with an 8-pixel margin. For example, a page 600 wide and
                // text 120 wide give x = 472.
                float x = featurePage.Width - textSize.Width - 8;
                // Centres the stamp vertically in a 22-pixel band at the top; text 16 high gives y
                // = (22 - 16) / 2 = 3.
                float y = (22 - textSize.Height) / 2;

                // Nothing is drawn for an empty source string, although the text was already
                // measured above.
                if (source != "")
                {
                    var image = (Bitmap) DataLoggingTools.GetDataLoggingSourceStringImage(source, f, Color.WhiteSmoke, Color.Red);
                    e.Graphics.DrawImageUnscaled(image, (int) x, (int) y);
                }
            }
        }

        /// <summary>
        /// OnOpening event handler
        /// </summary>
        /// <param name="e"></param>
        protected override void OnOpening(EventArgs e)
        {
            // The base handler runs first, then all pages are set up, so DLHelper must already be
            // assigned when the form opens.
            base.OnOpening(e);

            // Initialize overview page first
            InitControls();
        }

        /// <summary>
        /// OnClosed event handler
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosed(EventArgs e)
        {
            // Cleanup runs after the base handler: detach the static event, optionally warn, set
            // the shared flag, then clear the helper.
            base.OnClosed(e);

            DataLoggingAlertItem.ButtonLinkClick -= DataLoggingAlertItem_ButtonLinkClick;

            // The warning can appear only while LoggingDataDisplayed is still false and the
            // automatic learning page was not visited; DLHelper is still set at this point and is
            // passed to the warning.
            if (!DataLoggingTools.LoggingDataDisplayed)
            {
                if (dataLoggingUserPreferenceAutomatic.LearningFeaturePageNotVisited)
                    DataLoggingTools.ShowUserPreferenceLearningWarning(DLHelper);
            }

            // The flag is set on every close, so at most one close shows the warning until other
            // code resets it.
            DataLoggingTools.LoggingDataDisplayed = true;
            // Clearing the static helper means a caller must assign DLHelper again before the
            // form, or any other instance, is opened.
            _dlHelper = null;
        }
        #endregion

        #region Disposing																								

        /// <summary>
        /// Dispose method.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released when disposing is true; the null check covers a
            // components field that was never assigned.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion																								

        #region Windows Form Designer generated code													

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(DataLoggingSelector));
            featureSelector = new ZalleRo.AppPlatform.Gui.FeatureSelector();
            featurePageInstrumentActivity = new ZalleRo.AppPlatform.Gui.FeaturePage();
            featurePageOverview = new ZalleRo.AppPlatform.Gui.FeaturePage();
            featurePageProgramActivity = new ZalleRo.AppPlatform.Gui.FeaturePage();
            featurePageMicModeActivity = new ZalleRo.AppPlatform.Gui.FeaturePage();
            featurePageSoundCleaningActivity = new ZalleRo.AppPlatform.Gui.FeaturePage();
            featurePageHistory = new ZalleRo.AppPlatform.Gui.FeaturePage();
            featurePageWearTime = new ZalleRo.AppPlatform.Gui.FeaturePage();
            featurePageAutomaticProgVolCor = new ZalleRo.AppPlatform.Gui.FeaturePage();
            featurePageManualProgVolCor = new ZalleRo.AppPlatform.Gui.FeaturePage();
            featurePageUserVolumeCorrections = new ZalleRo.AppPlatform.Gui.FeaturePage();
            featurePageUserPreferenceAutomatic = new ZalleRo.AppPlatform.Gui.FeaturePage();
            featurePageUserPreferenceManual = new ZalleRo.AppPlatform.Gui.FeaturePage();
            dataLoggingAlert = new ZalleRo.FittingApp.Fentanix.DataLoggingAlert();
            dataLoggingUsageBinaural = new ZalleRo.FittingApp.Fentanix.DataLoggingUsageBinaural();
            programActivity = new ZalleRo.FittingApp.Fentanix.DataLoggingProgramActivity();
            dataLoggingMicModeActivity = new ZalleRo.FittingApp.Fentanix.DataLoggingMicModeActivity();
            dataLoggingSoundCleaningActivity1 = new ZalleRo.FittingApp.Fentanix.DataLoggingSoundCleaningActivity();
            dataLoggingHistoryWearTime = new ZalleRo.FittingApp.Fentanix.DataLoggingHistoryWearTime();
            dataLoggingHistoryAvVolCorrAutomatic = new ZalleRo.FittingApp.Fentanix.DataLoggingHistoryAvVolCorr();
            dataLoggingHistoryAvVolCorrManual = new ZalleRo.FittingApp.Fentanix.DataLoggingHistoryAvVolCorr();
            dataLoggingUserPreferenceAutomatic = new ZalleRo.FittingApp.Fentanix.DataLoggingUserPreference();
            dataLoggingUserPreferenceManual = new ZalleRo.FittingApp.Fentanix.DataLoggingUserPreference();
            dataLoggingHistoryAvVolCorrAutomatic1 = new ZalleRo.FittingApp.Fentanix.DataLoggingHistoryAvVolCorr();
            ((System.ComponentModel.ISupportInitialize)(featureSelector)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(featurePageInstrumentActivity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(featurePageOverview)).BeginInit();
            featurePageOverview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(featurePageProgramActivity)).BeginInit();
            featurePageProgramActivity.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(featurePageMicModeActivity)).BeginInit();
            featurePageMicModeActivity.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(featurePageSoundCleaningActivity)).BeginInit();
            featurePageSoundCleaningActivity.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(featurePageHistory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(featurePageWearTime)).BeginInit();
            featurePageWearTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(featurePageAutomaticProgVolCor)).BeginInit();
            featurePageAutomaticProgVolCor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(featurePageManualProgVolCor)).BeginInit();
            featurePageManualProgVolCor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(featurePageUserVolumeCorrections)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(featurePageUserPreferenceAutomatic)).BeginInit();
            featurePageUserPreferenceAutomatic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(featurePageUserPreferenceManual)).BeginInit();
            featurePageUserPreferenceManual.SuspendLayout();
            SuspendLayout();
            // 
            // featureSelector
            // 
            resources.ApplyResources(featureSelector, "featureSelector");
            featureSelector.FeaturePages.Add(featurePageInstrumentActivity);
            featureSelector.FeaturePages.Add(featurePageOverview);
            featureSelector.FeaturePages.Add(featurePageProgramActivity);
            featureSelector.FeaturePages.Add(featurePageMicModeActivity);
            featureSelector.FeaturePages.Add(featurePageSoundCleaningActivity);
            featureSelector.FeaturePages.Add(featurePageHistory);
            featureSelector.FeaturePages.Add(featurePageWearTime);
            featureSelector.FeaturePages.Add(featurePageAutomaticProgVolCor);
            featureSelector.FeaturePages.Add(featurePageManualProgVolCor);
            featureSelector.FeaturePages.Add(featurePageUserVolumeCorrections);
            featureSelector.FeaturePages.Add(featurePageUserPreferenceAutomatic);
            featureSelector.FeaturePages.Add(featurePageUserPreferenceManual);
            featureSelector.Name = "featureSelector";
            featureSelector.SelectedPage = featurePageUserPreferenceManual;
            featureSelector.SelectedPageChanged += new System.EventHandler(featureSelector_SelectedPageChanged);
            // 
            // featurePageInstrumentActivity
            // 
            featurePageInstrumentActivity.ButtonImage = null;
            featurePageInstrumentActivity.CaptionInflateSize = new System.Drawing.Size(2, 2);
            resources.ApplyResources(featurePageInstrumentActivity, "featurePageInstrumentActivity");
            featurePageInstrumentActivity.FeatureSelectorLabel.AutoHeight = true;
            featurePageInstrumentActivity.FeatureSelectorLabel.BackColor = Color.DarkGray;
            featurePageInstrumentActivity.FeatureSelectorLabel.FontStyle = FontStyle.Bold;
            featurePageInstrumentActivity.FeatureSelectorLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("featurePageInstrumentActivity.FeatureSelectorLabel.ImeMode")));
            featurePageInstrumentActivity.FeatureSelectorLabel.IsSelectable = false;
            featurePageInstrumentActivity.FeatureSelectorLabel.Location = ((System.Drawing.Point)(resources.GetObject("featurePageInstrumentActivity.FeatureSelectorLabel.Location")));
            featurePageInstrumentActivity.FeatureSelectorLabel.Name = "";
            featurePageInstrumentActivity.FeatureSelectorLabel.SeparationLine = ZalleRo.AppPlatform.Gui.SeparationLinePosition.Bottom;
            featurePageInstrumentActivity.FeatureSelectorLabel.Size = ((System.Drawing.Size)(resources.GetObject("featurePageInstrumentActivity.FeatureSelectorLabel.Size")));
            featurePageInstrumentActivity.FeatureSelectorLabel.TabIndex = ((int)(resources.GetObject("featurePageInstrumentActivity.FeatureSelectorLabel.TabIndex")));
            featurePageInstrumentActivity.FeatureSelectorLabel.Text = resources.GetString("featurePageInstrumentActivity.FeatureSelectorLabel.Text");
            featurePageInstrumentActivity.Name = "featurePageInstrumentActivity";
            featurePageInstrumentActivity.TextHeight = 20;
            // 
            // featurePageOverview
            // 
            featurePageOverview.ButtonImage = null;
            featurePageOverview.CaptionInflateSize = new System.Drawing.Size(2, 2);
            featurePageOverview.Controls.Add(dataLoggingAlert);
            featurePageOverview.Controls.Add(dataLoggingUsageBinaural);
            resources.ApplyResources(featurePageOverview, "featurePageOverview");
            featurePageOverview.FeatureSelectorLabel.AutoHeight = true;
            featurePageOverview.FeatureSelectorLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("featurePageOverview.FeatureSelectorLabel.ImeMode")));
            featurePageOverview.FeatureSelectorLabel.Location = ((System.Drawing.Point)(resources.GetObject("featurePageOverview.FeatureSelectorLabel.Location")));
            featurePageOverview.FeatureSelectorLabel.Name = "";
            featurePageOverview.FeatureSelectorLabel.Size = ((System.Drawing.Size)(resources.GetObject("featurePageOverview.FeatureSelectorLabel.Size")));
            featurePageOverview.FeatureSelectorLabel.TabIndex = ((int)(resources.GetObject("featurePageOverview.FeatureSelectorLabel.TabIndex")));
            featurePageOverview.FeatureSelectorLabel.Text = resources.GetString("featurePageOverview.FeatureSelectorLabel.Text");
            featurePageOverview.Name = "featurePageOverview";
            featurePageOverview.TextHeight = 20;
            // 
            // featurePageProgramActivity
            // 
            featurePageProgramActivity.ButtonImage = null;
            featurePageProgramActivity.CaptionInflateSize = new System.Drawing.Size(2, 2);
            featurePageProgramActivity.Controls.Add(programActivity);
            resources.ApplyResources(featurePageProgramActivity, "featurePageProgramActivity");
            featurePageProgramActivity.FeatureSelectorLabel.AutoHeight = true;
            featurePageProgramActivity.FeatureSelectorLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("featurePageProgramActivity.FeatureSelectorLabel.ImeMode")));
            featurePageProgramActivity.FeatureSelectorLabel.Location = ((System.Drawing.Point)(resources.GetObject("featurePageProgramActivity.FeatureSelectorLabel.Location")));
            featurePageProgramActivity.FeatureSelectorLabel.Name = "";
            featurePageProgramActivity.FeatureSelectorLabel.SeparationLine = ZalleRo.AppPlatform.Gui.SeparationLinePosition.Bottom;
            featurePageProgramActivity.FeatureSelectorLabel.Size = ((System.Drawing.Size)(resources.GetObject("featurePageProgramActivity.FeatureSelectorLabel.Size")));
            featurePageProgramActivity.FeatureSelectorLabel.TabIndex = ((int)(resources.GetObject("featurePageProgramActivity.FeatureSelectorLabel.TabIndex")));
            featurePageProgramActivity.FeatureSelectorLabel.Text = resources.GetString("featurePageProgramActivity.FeatureSelectorLabel.Text");
            featurePageProgramActivity.Name = "featurePageProgramActivity";
            featurePageProgramActivity.TextHeight = 20;
            // 
            // featurePageMicModeActivity
            // 
            featurePageMicModeActivity.ButtonImage = null;
            featurePageMicModeActivity.CaptionInflateSize = new System.Drawing.Size(2, 2);
            featurePageMicModeActivity.Controls.Add(dataLoggingMicModeActivity);
            resources.ApplyResources(featurePageMicModeActivity, "featurePageMicModeActivity");
            featurePageMicModeActivity.FeatureSelectorLabel.AutoHeight = true;
            featurePageMicModeActivity.FeatureSelectorLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("featurePageMicModeActivity.FeatureSelectorLabel.ImeMode")));
            featurePageMicModeActivity.FeatureSelectorLabel.Location = ((System.Drawing.Point)(resources.GetObject("featurePageMicModeActivity.FeatureSelectorLabel.Location")));
            featurePageMicModeActivity.FeatureSelectorLabel.Name = "";
            featurePageMicModeActivity.FeatureSelectorLabel.SeparationLine = ZalleRo.AppPlatform.Gui.SeparationLinePosition.Bottom;
            featurePageMicModeActivity.FeatureSelectorLabel.Size = ((System.Drawing.Size)(resources.GetObject("featurePageMicModeActivity.FeatureSelectorLabel.Size")));
            featurePageMicModeActivity.FeatureSelectorLabel.TabIndex = ((int)(resources.GetObject("featurePageMicModeActivity.FeatureSelectorLabel.TabIndex")));
            featurePageMicModeActivity.FeatureSelectorLabel.Text = resources.GetString("featurePageMicModeActivity.FeatureSelectorLabel.Text");
            featurePageMicModeActivity.Name = "featurePageMicModeActivity";
            featurePageMicModeActivity.TextHeight = 20;
            // 
            // featurePageSoundCleaningActivity
            // 
            featurePageSoundCleaningActivity.ButtonImage = null;
            featurePageSoundCleaningActivity.CaptionInflateSize = new System.Drawing.Size(2, 2);
            featurePageSoundCleaningActivity.Controls.Add(dataLoggingSoundCleaningActivity1);
            resources.ApplyResources(featurePageSoundCleaningActivity, "featurePageSoundCleaningActivity");
            featurePageSoundCleaningActivity.FeatureSelectorLabel.AutoHeight = true;
            featurePageSoundCleaningActivity.FeatureSelectorLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("featurePageSoundCleaningActivity.FeatureSelectorLabel.ImeMode")));
            featurePageSoundCleaningActivity.FeatureSelectorLabel.Location = ((System.Drawing.Point)(resources.GetObject("featurePageSoundCleaningActivity.FeatureSelectorLabel.Location")));
            featurePageSoundCleaningActivity.FeatureSelectorLabel.Name = "";
            featurePageSoundCleaningActivity.FeatureSelectorLabel.SeparationLine = ZalleRo.AppPlatform.Gui.SeparationLinePosition.Bottom;
            featurePageSoundCleaningActivity.FeatureSelectorLabel.Size = ((System.Drawing.Size)(resources.GetObject("featurePageSoundCleaningActivity.FeatureSelectorLabel.Size")));
            featurePageSoundCleaningActivity.FeatureSelectorLabel.TabIndex = ((int)(resources.GetObject("featurePageSoundCleaningActivity.FeatureSelectorLabel.TabIndex")));
            featurePageSoundCleaningActivity.FeatureSelectorLabel.Text = resources.GetString("featurePageSoundCleaningActivity.FeatureSelectorLabel.Text");
            featurePageSoundCleaningActivity.Name = "featurePageSoundCleaningActivity";
            featurePageSoundCleaningActivity.TextHeight = 20;
            // 
            // featurePageHistory
            // 
            featurePageHistory.ButtonImage = null;
            featurePageHistory.CaptionInflateSize = new System.Drawing.Size(2, 2);
            resources.ApplyResources(featurePageHistory, "featurePageHistory");
            featurePageHistory.FeatureSelectorLabel.AutoHeight = true;
            featurePageHistory.FeatureSelectorLabel.BackColor = Color.DarkGray;
            featurePageHistory.FeatureSelectorLabel.FontStyle = FontStyle.Bold;
            featurePageHistory.FeatureSelectorLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("featurePageHistory.FeatureSelectorLabel.ImeMode")));
            featurePageHistory.FeatureSelectorLabel.IsSelectable = false;
            featurePageHistory.FeatureSelectorLabel.Location = ((System.Drawing.Point)(resources.GetObject("featurePageHistory.FeatureSelectorLabel.Location")));
            featurePageHistory.FeatureSelectorLabel.Name = "";
            featurePageHistory.FeatureSelectorLabel.SeparationLine = ZalleRo.AppPlatform.Gui.SeparationLinePosition.Bottom;
            featurePageHistory.FeatureSelectorLabel.Size = ((System.Drawing.Size)(resources.GetObject("featurePageHistory.FeatureSelectorLabel.Size")));
            featurePageHistory.FeatureSelectorLabel.TabIndex = ((int)(resources.GetObject("featurePageHistory.FeatureSelectorLabel.TabIndex")));
            featurePageHistory.FeatureSelectorLabel.Text = resources.GetString("featurePageHistory.FeatureSelectorLabel.Text");
            featurePageHistory.Name = "featurePageHistory";
            featurePageHistory.TextHeight = 20;
            // 
            // featurePageWearTime
            // 
            featurePageWearTime.ButtonImage = null;
            featurePageWearTime.CaptionInflateSize = new System.Drawing.Size(2, 2);
            featurePageWearTime.Controls.Add(dataLoggingHistoryWearTime);
            resources.ApplyResources(featurePageWearTime, "featurePageWearTime");
            featurePageWearTime.FeatureSelectorLabel.AutoHeight = true;
            featurePageWearTime.FeatureSelectorLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("featurePageWearTime.FeatureSelectorLabel.ImeMode")));
            featurePageWearTime.FeatureSelectorLabel.Location = ((System.Drawing.Point)(resources.GetObject("featurePageWearTime.FeatureSelectorLabel.Location")));
            featurePageWearTime.FeatureSelectorLabel.Name = "";
            featurePageWearTime.FeatureSelectorLabel.Size = ((System.Drawing.Size)(resources.GetObject("featurePageWearTime.FeatureSelectorLabel.Size")));
            featurePageWearTime.FeatureSelectorLabel.TabIndex = ((int)(resources.GetObject("featurePageWearTime.FeatureSelectorLabel.TabIndex")));
            featurePageWearTime.FeatureSelectorLabel.Text = resources.GetString("featurePageWearTime.FeatureSelectorLabel.Text");
            featurePageWearTime.Name = "featurePageWearTime";
            featurePageWearTime.TextHeight = 20;
            // 
            // featurePageAutomaticProgVolCor
            // 
            featurePageAutomaticProgVolCor.ButtonImage = null;
            featurePageAutomaticProgVolCor.CaptionInflateSize = new System.Drawing.Size(2, 2);
            featurePageAutomaticProgVolCor.Controls.Add(dataLoggingHistoryAvVolCorrAutomatic);
            resources.ApplyResources(featurePageAutomaticProgVolCor, "featurePageAutomaticProgVolCor");
            featurePageAutomaticProgVolCor.FeatureSelectorLabel.AutoHeight = true;
            featurePageAutomaticProgVolCor.FeatureSelectorLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("featurePageAutomaticProgVolCor.FeatureSelectorLabel.ImeMode")));
            featurePageAutomaticProgVolCor.FeatureSelectorLabel.Location = ((System.Drawing.Point)(resources.GetObject("featurePageAutomaticProgVolCor.FeatureSelectorLabel.Location")));
            featurePageAutomaticProgVolCor.FeatureSelectorLabel.Name = "";
            featurePageAutomaticProgVolCor.FeatureSelectorLabel.SeparationLine = ZalleRo.AppPlatform.Gui.SeparationLinePosition.Bottom;
            featurePageAutomaticProgVolCor.FeatureSelectorLabel.Size = ((System.Drawing.Size)(resources.GetObject("featurePageAutomaticProgVolCor.FeatureSelectorLabel.Size")));
            featurePageAutomaticProgVolCor.FeatureSelectorLabel.TabIndex = ((int)(resources.GetObject("featurePageAutomaticProgVolCor.FeatureSelectorLabel.TabIndex")));
            featurePageAutomaticProgVolCor.FeatureSelectorLabel.Text = resources.GetString("featurePageAutomaticProgVolCor.FeatureSelectorLabel.Text");
            featurePageAutomaticProgVolCor.Name = "featurePageAutomaticProgVolCor";
            featurePageAutomaticProgVolCor.TextHeight = 20;
            // 
            // featurePageManualProgVolCor
            // 
            featurePageManualProgVolCor.ButtonImage = null;
            featurePageManualProgVolCor.CaptionInflateSize = new System.Drawing.Size(2, 2);
            featurePageManualProgVolCor.Controls.Add(dataLoggingHistoryAvVolCorrManual);
            resources.ApplyResources(featurePageManualProgVolCor, "featurePageManualProgVolCor");
            featurePageManualProgVolCor.FeatureSelectorLabel.AutoHeight = true;
            featurePageManualProgVolCor.FeatureSelectorLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("featurePageManualProgVolCor.FeatureSelectorLabel.ImeMode")));
            featurePageManualProgVolCor.FeatureSelectorLabel.Location = ((System.Drawing.Point)(resources.GetObject("featurePageManualProgVolCor.FeatureSelectorLabel.Location")));
            featurePageManualProgVolCor.FeatureSelectorLabel.Name = "";
            featurePageManualProgVolCor.FeatureSelectorLabel.SeparationLine = ZalleRo.AppPlatform.Gui.SeparationLinePosition.Bottom;
            featurePageManualProgVolCor.FeatureSelectorLabel.Size = ((System.Drawing.Size)(resources.GetObject("featurePageManualProgVolCor.FeatureSelectorLabel.Size")));
            featurePageManualProgVolCor.FeatureSelectorLabel.TabIndex = ((int)(resources.GetObject("featurePageManualProgVolCor.FeatureSelectorLabel.TabIndex")));
            featurePageManualProgVolCor.FeatureSelectorLabel.Text = resources.GetString("featurePageManualProgVolCor.FeatureSelectorLabel.Text");
            featurePageManualProgVolCor.Name = "featurePageManualProgVolCor";
            featurePageManualProgVolCor.TextHeight = 20;
            // 
            // featurePageUserVolumeCorrections
            // 
            featurePageUserVolumeCorrections.ButtonImage = null;
            featurePageUserVolumeCorrections.CaptionInflateSize = new System.Drawing.Size(2, 2);
            resources.ApplyResources(featurePageUserVolumeCorrections, "featurePageUserVolumeCorrections");
            featurePageUserVolumeCorrections.FeatureSelectorLabel.AutoHeight = true;
            featurePageUserVolumeCorrections.FeatureSelectorLabel.BackColor = Color.DarkGray;
            featurePageUserVolumeCorrections.FeatureSelectorLabel.FontStyle = FontStyle.Bold;
            featurePageUserVolumeCorrections.FeatureSelectorLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("featurePageUserVolumeCorrections.FeatureSelectorLabel.ImeMode")));
            featurePageUserVolumeCorrections.FeatureSelectorLabel.IsSelectable = false;
            featurePageUserVolumeCorrections.FeatureSelectorLabel.Location = ((System.Drawing.Point)(resources.GetObject("featurePageUserVolumeCorrections.FeatureSelectorLabel.Location")));
            featurePageUserVolumeCorrections.FeatureSelectorLabel.Name = "";
            featurePageUserVolumeCorrections.FeatureSelectorLabel.SeparationLine = ZalleRo.AppPlatform.Gui.SeparationLinePosition.Bottom;
            featurePageUserVolumeCorrections.FeatureSelectorLabel.Size = ((System.Drawing.Size)(resources.GetObject("featurePageUserVolumeCorrections.FeatureSelectorLabel.Size")));
            featurePageUserVolumeCorrections.FeatureSelectorLabel.TabIndex = ((int)(resources.GetObject("featurePageUserVolumeCorrections.FeatureSelectorLabel.TabIndex")));
            featurePageUserVolumeCorrections.FeatureSelectorLabel.Text = resources.GetString("featurePageUserVolumeCorrections.FeatureSelectorLabel.Text");
            featurePageUserVolumeCorrections.Name = "featurePageUserVolumeCorrections";
            featurePageUserVolumeCorrections.TextHeight = 20;
            // 
            // featurePageUserPreferenceAutomatic
            // 
            featurePageUserPreferenceAutomatic.ButtonImage = null;
            featurePageUserPreferenceAutomatic.CaptionInflateSize = new System.Drawing.Size(2, 2);
            featurePageUserPreferenceAutomatic.Controls.Add(dataLoggingUserPreferenceAutomatic);
            resources.ApplyResources(featurePageUserPreferenceAutomatic, "featurePageUserPreferenceAutomatic");
            featurePageUserPreferenceAutomatic.FeatureSelectorLabel.AutoHeight = true;
            featurePageUserPreferenceAutomatic.FeatureSelectorLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("featurePageUserPreferenceAutomatic.FeatureSelectorLabel.ImeMode")));
            featurePageUserPreferenceAutomatic.FeatureSelectorLabel.Location = ((System.Drawing.Point)(resources.GetObject("featurePageUserPreferenceAutomatic.FeatureSelectorLabel.Location")));
            featurePageUserPreferenceAutomatic.FeatureSelectorLabel.Name = "";
            featurePageUserPreferenceAutomatic.FeatureSelectorLabel.Size = ((System.Drawing.Size)(resources.GetObject("featurePageUserPreferenceAutomatic.FeatureSelectorLabel.Size")));
            featurePageUserPreferenceAutomatic.FeatureSelectorLabel.TabIndex = ((int)(resources.GetObject("featurePageUserPreferenceAutomatic.FeatureSelectorLabel.TabIndex")));
            featurePageUserPreferenceAutomatic.FeatureSelectorLabel.Text = resources.GetString("featurePageUserPreferenceAutomatic.FeatureSelectorLabel.Text");
            featurePageUserPreferenceAutomatic.Name = "featurePageUserPreferenceAutomatic";
            featurePageUserPreferenceAutomatic.TextHeight = 20;
            // 
            // featurePageUserPreferenceManual
            // 
            featurePageUserPreferenceManual.ButtonImage = null;
            featurePageUserPreferenceManual.CaptionInflateSize = new System.Drawing.Size(2, 2);
            featurePageUserPreferenceManual.Controls.Add(dataLoggingUserPreferenceManual);
            resources.ApplyResources(featurePageUserPreferenceManual, "featurePageUserPreferenceManual");
            featurePageUserPreferenceManual.FeatureSelectorLabel.AutoHeight = true;
            featurePageUserPreferenceManual.FeatureSelectorLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("featurePageUserPreferenceManual.FeatureSelectorLabel.ImeMode")));
            featurePageUserPreferenceManual.FeatureSelectorLabel.Location = ((System.Drawing.Point)(resources.GetObject("featurePageUserPreferenceManual.FeatureSelectorLabel.Location")));
            featurePageUserPreferenceManual.FeatureSelectorLabel.Name = "";
            featurePageUserPreferenceManual.FeatureSelectorLabel.SeparationLine = ZalleRo.AppPlatform.Gui.SeparationLinePosition.Bottom;
            featurePageUserPreferenceManual.FeatureSelectorLabel.Size = ((System.Drawing.Size)(resources.GetObject("featurePageUserPreferenceManual.FeatureSelectorLabel.Size")));
            featurePageUserPreferenceManual.FeatureSelectorLabel.TabIndex = ((int)(resources.GetObject("featurePageUserPreferenceManual.FeatureSelectorLabel.TabIndex")));
            featurePageUserPreferenceManual.FeatureSelectorLabel.Text = resources.GetString("featurePageUserPreferenceManual.FeatureSelectorLabel.Text");
            featurePageUserPreferenceManual.Name = "featurePageUserPreferenceManual";
            featurePageUserPreferenceManual.TextHeight = 20;
            // 
            // dataLoggingAlert
            // 
            resources.ApplyResources(dataLoggingAlert, "dataLoggingAlert");
            dataLoggingAlert.LinkButtonVisible = true;
            dataLoggingAlert.LinkedDataLoggingAlerts = null;
            dataLoggingAlert.Name = "dataLoggingAlert";
            dataLoggingAlert.RecommendationFirstAlertVisible = true;
            // 
            // dataLoggingUsageBinaural
            // 
            resources.ApplyResources(dataLoggingUsageBinaural, "dataLoggingUsageBinaural");
            dataLoggingUsageBinaural.Name = "dataLoggingUsageBinaural";
            // 
            // programActivity
            // 
            resources.ApplyResources(programActivity, "programActivity");
            programActivity.Name = "programActivity";
            // 
            // dataLoggingMicModeActivity
            // 
            resources.ApplyResources(dataLoggingMicModeActivity, "dataLoggingMicModeActivity");
            dataLoggingMicModeActivity.Name = "dataLoggingMicModeActivity";
            // 
            // dataLoggingSoundCleaningActivity1
            // 
            resources.ApplyResources(dataLoggingSoundCleaningActivity1, "dataLoggingSoundCleaningActivity1");
            dataLoggingSoundCleaningActivity1.Name = "dataLoggingSoundCleaningActivity1";
            // 
            // dataLoggingHistoryWearTime
            // 
            resources.ApplyResources(dataLoggingHistoryWearTime, "dataLoggingHistoryWearTime");
            dataLoggingHistoryWearTime.Name = "dataLoggingHistoryWearTime";
            // 
            // dataLoggingHistoryAvVolCorrAutomatic
            // 
            resources.ApplyResources(dataLoggingHistoryAvVolCorrAutomatic, "dataLoggingHistoryAvVolCorrAutomatic");
            dataLoggingHistoryAvVolCorrAutomatic.Name = "dataLoggingHistoryAvVolCorrAutomatic";
            // 
            // dataLoggingHistoryAvVolCorrManual
            // 
            resources.ApplyResources(dataLoggingHistoryAvVolCorrManual, "dataLoggingHistoryAvVolCorrManual");
            dataLoggingHistoryAvVolCorrManual.Name = "dataLoggingHistoryAvVolCorrManual";
            // 
            // dataLoggingUserPreferenceAutomatic
            // 
            resources.ApplyResources(dataLoggingUserPreferenceAutomatic, "dataLoggingUserPreferenceAutomatic");
            dataLoggingUserPreferenceAutomatic.Name = "dataLoggingUserPreferenceAutomatic";
            // 
            // dataLoggingUserPreferenceManual
            // 
            resources.ApplyResources(dataLoggingUserPreferenceManual, "dataLoggingUserPreferenceManual");
            dataLoggingUserPreferenceManual.Name = "dataLoggingUserPreferenceManual";
            // 
            // dataLoggingHistoryAvVolCorrAutomatic1
            // 
            resources.ApplyResources(dataLoggingHistoryAvVolCorrAutomatic1, "dataLoggingHistoryAvVolCorrAutomatic1");
            dataLoggingHistoryAvVolCorrAutomatic1.Name = "dataLoggingHistoryAvVolCorrAutomatic1";
            // 
            // DataLoggingSelector
            // 
            Controls.Add(featureSelector);
            Name = "DataLoggingSelector";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(featureSelector)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(featurePageInstrumentActivity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(featurePageOverview)).EndInit();
            featurePageOverview.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(featurePageProgramActivity)).EndInit();
            featurePageProgramActivity.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(featurePageMicModeActivity)).EndInit();
            featurePageMicModeActivity.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(featurePageSoundCleaningActivity)).EndInit();
            featurePageSoundCleaningActivity.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(featurePageHistory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(featurePageWearTime)).EndInit();
            featurePageWearTime.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(featurePageAutomaticProgVolCor)).EndInit();
            featurePageAutomaticProgVolCor.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(featurePageManualProgVolCor)).EndInit();
            featurePageManualProgVolCor.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(featurePageUserVolumeCorrections)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(featurePageUserPreferenceAutomatic)).EndInit();
            featurePageUserPreferenceAutomatic.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(featurePageUserPreferenceManual)).EndInit();
            featurePageUserPreferenceManual.ResumeLayout(false);
            ResumeLayout(false);

        }
        #endregion

        #region Private fields																					

        /// <summary>
        /// Container for designer components; it is disposed in Dispose only when it is not null.
        /// </summary>
        private IContainer components;
        private DataLoggingHistoryAvVolCorr dataLoggingHistoryAvVolCorrAutomatic1;
        private FeaturePage featurePageOverview;		
        private DataLoggingAlert dataLoggingAlert;			
        private DataLoggingUsageBinaural dataLoggingUsageBinaural;
        private FeaturePage featurePageProgramActivity;
        private DataLoggingProgramActivity programActivity;
        private FeaturePage featurePageMicModeActivity;
        private DataLoggingMicModeActivity dataLoggingMicModeActivity;
        private FeaturePage featurePageSoundCleaningActivity;
        private DataLoggingSoundCleaningActivity dataLoggingSoundCleaningActivity1;
        private FeaturePage featurePageWearTime;
        private DataLoggingHistoryWearTime dataLoggingHistoryWearTime;
        private FeaturePage featurePageAutomaticProgVolCor;
        private DataLoggingHistoryAvVolCorr dataLoggingHistoryAvVolCorrAutomatic;
        private FeaturePage featurePageManualProgVolCor;
        private DataLoggingHistoryAvVolCorr dataLoggingHistoryAvVolCorrManual;
        private FeaturePage featurePageUserPreferenceAutomatic;
        private DataLoggingUserPreference dataLoggingUserPreferenceAutomatic;
        private FeaturePage featurePageUserPreferenceManual;
        private DataLoggingUserPreference dataLoggingUserPreferenceManual;
        /// <summary>
        /// Instrument activity, history and user volume correction pages have labels marked
        /// non-selectable in the designer and act as group headers.
        /// </summary>
        private FeaturePage featurePageInstrumentActivity;
        private FeaturePage featurePageHistory;
        private FeaturePage featurePageUserVolumeCorrections;
        private FeatureSelector featureSelector;
        /// <summary>
        /// Static storage behind DLHelper, shared by every instance and set to null in OnClosed.
        /// </summary>
        private static DataLoggingHelper _dlHelper = null;
        /// <summary>
        /// Maps integer keys to entries (key 0 is the overview page, key 1 the program activity
        /// control); AddFeaturePage inserts a page only when it is a value in this list.
        /// </summary>
        private SortedList _featurePages;
        #endregion


        #region ISupportInitialize Members

        /// <summary>
        /// BeginInit and EndInit have empty bodies, so calls to them through ISupportInitialize
        /// have no effect.
        /// </summary>
        public void BeginInit() {
        }

        public void EndInit() {
        }

        #endregion
    }
}
