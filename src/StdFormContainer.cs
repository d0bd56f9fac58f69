/*
 * Builds the standard fitting screen: a main menu bar, toolbars, a navigation panel and a panel in
 * which the selected fitting form is hosted. After the base class finishes initializing,
 * OnInitialize binds menu items to framework commands and shows or hides them according to the
 * Noah, development-build, test-dump and brand settings. It also fills the form map and creates
 * the curtain and the legacy handler. Switching forms shows the curtain over formPanel when the
 * old form is released and fades it when the new one is selected. Resizing the frame re-centres
 * the navigation panel and reflows the media toolbar, and each UI update refreshes the
 * fitting-mode button and the Insight button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Collections.Generic;

using ZalleRo.AppFramework;
using ZalleRo.AppFramework.Utils;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.NoahIntegration;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;
using PictureBox = System.Windows.Forms.PictureBox;

namespace ZalleRo.FittingApp.Fentanix {
    /// <summary>
    /// Container for the standard (non-wizard) screen. FormContainerBase drives it through the
    /// overridden hooks: initialize, initialized, update UI, form selected or released, sleep and
    /// help.
    /// </summary>
    public class StdFormContainer : FormContainerBase {
        /// <summary>
        /// Overlay shown over formPanel while forms are swapped. It stays null until OnInitialize
        /// runs, so OnFormSelected and OnFormReleasing depend on initialization having happened
        /// first.
        /// </summary>
        private CurtainForm _curtain;

        // Member overrides:

        public StdFormContainer() {
            // Must come before the lines below, which touch controls that InitializeComponent
            // creates.
            InitializeComponent();

            Dock = DockStyle.Fill;
            // Only sets the control's Text property; the visible captions come from the resources
            // applied in InitializeComponent.
            Text = "StdFormContainer";

            // Hands the designer tooltip to GuiTools so that tooltips shown through it use this
            // component.
            GuiTools.RegisterToolTip(toolTip1);

            // Hooked here rather than in the designer code. Every frame resize re-centres the
            // navigation panel and reflows the toolbars.
            frameControl.Resize += new EventHandler(frameControl_Resize);
        }

        /// <summary>
        /// Screen rectangle where a speech bubble is anchored. statusToolBar is a child of
        /// frameControl, so its Bounds are in frameControl client coordinates, and
        /// RectangleToScreen turns them into screen coordinates.
        /// </summary>
        public override Rectangle PosForWFDSpeechBubble {
            get { return frameControl.RectangleToScreen(statusToolBar.Bounds); }
        }

        /// <summary>
        /// Decides which form is shown first and selects it.
        /// </summary>
        protected override void OnSelectInitialForm(Type formType) {
            base.OnSelectInitialForm(formType);

            // Without a requested form the default depends on context. Under Noah, FormFollowUp is
            // chosen if a fitting is already current and FormInstrument otherwise; outside Noah,
            // FormClientData is chosen.
            if (formType == null) {
                if (CommonData.IsNoah) {
                    formType = FittingUtils.CurrentFitting != null ? typeof(FormFollowUp) : typeof(FormInstrument);
                } else {
                    formType = typeof(FormClientData);
                }
            } else {
                // A requested form goes through MapForm, and only the first mapped type is used.
                // If the mapping yields null or an empty array, null is passed on to SelectForm.
                formType = GetValidFormType(MapForm(formType));
            }
            SelectForm(formType);
        }

        /// <summary>
        /// Returns the first element, or null for a null or empty array; any further candidates are
        /// ignored.
        /// </summary>
        private Type GetValidFormType(Type[] formTypes) {
            if (formTypes != null && formTypes.Length > 0)
                return formTypes[0];
            else
                return null;
        }

        /// <summary>
        /// These three overrides give the base class the designer controls it works with: the form
        /// host panel, the menu bar and the logo.
        /// </summary>
        protected override Control FormPanel { get { return formPanel; } }
        protected override DevExpress.XtraBars.Bar MainMenuBar { get { return barMainMenu; } }
        protected override PictureBox PictureBoxLogo { get { return pictureBoxLogo; } }

        /// <summary>
        /// Binds commands to menu items and sets their visibility for this run. Each
        /// Commands.AddTriggerItem links one command to one menu item, and SetVisibility only shows
        /// or hides the item.
        /// </summary>
        protected override void OnInitialize() {
            base.OnInitialize();
            var isDevelopmentVersion = ChinookConfig.IsDevelopmentVersion();
            var isNoah = CommonData.IsNoah;
            // Read-only configuration flag that defaults to false. It unlocks the dump and
            // audiological-import items.
            var testDumpFla = GuiConfig.GetBoolValueReadOnly("Test.Dump", false);
            // Only Noah2 gets the Noah submenu. Each item's Tag holds its HIMSAButton value, and
            // all seven items are registered together under the single CmdNoah2 command; otherwise
            // the whole submenu is hidden.
            if (CommonData.IsNoah2) {
                barButtonItemNoahClient.Tag = HIMSAButton.Client;
                barButtonItemNoahAudiogram.Tag = HIMSAButton.Audiogram;
                barButtonItemNoahManufacturer.Tag = HIMSAButton.Manufacturer;
                barButtonItemNoahMeasurement.Tag = HIMSAButton.Measurement;
                barButtonItemNoahInsertionGain.Tag = HIMSAButton.HearingAidAssessment;
                barButtonItemNoahJournal.Tag = HIMSAButton.Journal;
                barButtonItemNoahExit.Tag = HIMSAButton.Exit;
                Commands.AddTriggerItems(Commands.CmdNoah2, new object[] { barButtonItemNoahClient, barButtonItemNoahAudiogram, barButtonItemNoahManufacturer, barButtonItemNoahMeasurement, barButtonItemNoahInsertionGain, barButtonItemNoahJournal, barButtonItemNoahExit });
            } else {
                SetVisibility(barSubItemNoah, false);
            }
            // File import and export to Noah are offered only when the application is not running
            // under Noah.
            SetVisibility(barButtonItemImport, !isNoah);
            SetVisibility(barButtonItemExportToNoah, !isNoah);

            Commands.AddTriggerItem(Commands.CmdImport, barButtonItemImport);

            // The anonymized and non-anonymized fitting status exports each have their own
            // command, and so do the two send variants below.
            Commands.AddTriggerItem(Commands.CmdExportFittingStatusAnonymized, barButtonItemExportFittingStatusAnonymized);
            Commands.AddTriggerItem(Commands.CmdExportFittingStatusNotAnonymized, barButtonItemExportFittingStatusNotAnonymized);
            Commands.AddTriggerItem(Commands.CmdExportToNoah, barButtonItemExportToNoah);
            Commands.AddTriggerItem(Commands.CmdSendFittingActionLogs, barButtonItemSendFittingActionLogFile);
            Commands.AddTriggerItem(Commands.CmdSendFittingStatusAnonymized, barButtonItemSendFittingStatusAnonymized);
            Commands.AddTriggerItem(Commands.CmdSendFittingStatusNotAnonymized, barButtonItemSendFittingStatusNotAnonymized);
            Commands.AddTriggerItem(Commands.CmdAppExit, barButtonItemExit);
            Commands.AddTriggerItem(Commands.CmdPrint, barButtonItemPrint);
            Commands.AddTriggerItem(Commands.CmdPrintSetup, barButtonItemPrintSetup);
            Commands.AddTriggerItem(Commands.CmdShowCableOverview, barSubItemCableOverview);

            // Lab options and AMM exchange appear only in development builds, though their
            // commands are still bound further down.
            SetVisibility(barButtonItemLabOptions, isDevelopmentVersion);
            SetVisibility(barButtonItemExchangeAMM, isDevelopmentVersion);

            // Feature dump is visible when either the test-dump flag or the development-build flag
            // is true. Shape dump and audiological import need the test-dump flag alone.
            SetVisibility(barButtonItemFeatureDump, testDumpFla ? true : isDevelopmentVersion);
            SetVisibility(barButtonItemShapeDump, testDumpFla);
            SetVisibility(barButtonItemImportAudiologicalData, testDumpFla);

            Commands.AddTriggerItem(Commands.CmdHiOptions, barButtonItemHiOptions);
            Commands.AddTriggerItem(Commands.CmdAccessoryOptions, barButtonItemAccessoriesOptions);
            Commands.AddTriggerItem(Commands.CmdMuteHiRight, barButtonItemMuteRight);
            Commands.AddTriggerItem(Commands.CmdMuteHiLeft, barButtonItemMuteLeft);
            Commands.AddTriggerItem(Commands.CmdDetectHi, barButtonItemDetect);
            Commands.AddTriggerItem(Commands.CmdSave, barButtonItemSave);
            Commands.AddTriggerItem(Commands.CmdActivateHi, barButtonItemActivate);
            Commands.AddTriggerItem(Commands.CmdOnlineActivation, barButtonItemOnlineActivation);
            Commands.AddTriggerItem(Commands.CmdHomologation, barButtonItemMeasurementSettings);
            Commands.AddTriggerItem(Commands.CmdLabOptions, barButtonItemLabOptions);
            Commands.AddTriggerItem(Commands.CmdExchangeAMM, barButtonItemExchangeAMM);
            Commands.AddTriggerItem(Commands.CmdFirmwareUpgrade, barButtonItemFirmwareUpgrade);
            Commands.AddTriggerItem(Commands.CmdFeatureDump, barButtonItemFeatureDump);
            Commands.AddTriggerItem(Commands.CmdShapeDump, barButtonItemShapeDump);
            Commands.AddTriggerItem(Commands.CmdImportAudiologicalData, barButtonItemImportAudiologicalData);
            Commands.AddTriggerItem(Commands.CmdAccessoriesUpgrade, barButtonItemAccessoriesUpgrade);
            Commands.AddTriggerItem(Commands.CmdPlainMode, barButtonItemPlainMode);
            Commands.AddTriggerItem(Commands.CmdEditUndo, barButtonItemUndo);
            Commands.AddTriggerItem(Commands.CmdEditRedo, barButtonItemRedo);
            Commands.AddTriggerItem(Commands.CmdAcousticParams, barButtonItemAcousticalParameters);
            Commands.AddTriggerItem(Commands.CmdRecalculate, barButtonItemRecalculate);
            // Copy commands are keyed by the source side's name. The Right-side command goes to
            // the RL item and the Left-side command to the LR item.
            Commands.AddTriggerItem(Commands.CmdCopySettings(ZalleRo.AppFramework.Side.Right.ToString()), barButtonItemCopyRL);
            Commands.AddTriggerItem(Commands.CmdCopySettings(ZalleRo.AppFramework.Side.Left.ToString()), barButtonItemCopyLR);
            Commands.AddTriggerItem(Commands.CmdImportSettings, barButtonItemImportSettings);
            Commands.AddTriggerItem(Commands.CmdExportSettings, barButtonItemExportSettings);
            Commands.AddTriggerItem(Commands.CmdProgramManager, barButtonItemProgramManager);
            Commands.AddTriggerItem(Commands.CmdProgramOptions, barButtonItemProgramOptions);

            // History is shown only in development builds.
            SetVisibility(barButtonItemHistory, isDevelopmentVersion);

            Commands.AddTriggerItem(Commands.CmdStartFMSoftware, barButtonItemStartFMSoftware);
            Commands.AddTriggerItem(Commands.CmdShowHistory, barButtonItemHistory);
            Commands.AddTriggerItem(Commands.CmdEditConfig, barButtonItemConfiguration);
            Commands.AddTriggerItem(Commands.CmdSoundSetup, barButtonItemSoundSetup);
            Commands.AddTriggerItem(Commands.CmdFittingPreferences, barButtonItemFittingPreferences);
            Commands.AddTriggerItem(Commands.CmdCustomFittingPreferences, barButtonItemCustomFittingPreferences);
           
            // The localized string is a format pattern, and the product name fills its
            // placeholder.
            barButtonItemWhatsNew.Caption = string.Format(GuiStrings.GetString("StdFormContainer.WhatsNew"), ProductInfo.GetProduct());
            // Brand switch. In one branch only the alternate home-page item stays visible, and
            // What's New, the update item and both cable-overview items are hidden. In the other
            // branch only the default home-page item is shown.
            if (ChinookConfig.IsArgosy()) {
                SetVisibility(barButtonItemArgosyHomePage, true);
                SetVisibility(barButtonItemElrotoHomePage, false);
                SetVisibility(barButtonItemWhatsNew, false);
                SetVisibility(barButtonItemIPfgUpdate, false);
                SetVisibility(barButtonItemCableOverview, false);
                SetVisibility(barSubItemCableOverview, false);
            } else {
                SetVisibility(barButtonItemElrotoHomePage, true);
                SetVisibility(barButtonItemArgosyHomePage, false);
            }
            // The insurance item is always hidden here, even though its command is bound below.
            SetVisibility(barButtonItemInsurance, false);
            Commands.AddTriggerItem(Commands.CmdHelp, barButtonItemHelp);
            Commands.AddTriggerItem(Commands.CmdHelpContext, barButtonItemHelpContext);
            // Both home-page items trigger the same CmdProductWebsite command. The brand switch
            // above keeps only one of them visible.
            Commands.AddTriggerItem(Commands.CmdProductWebsite, barButtonItemElrotoHomePage);
            Commands.AddTriggerItem(Commands.CmdProductWebsite, barButtonItemArgosyHomePage);
            Commands.AddTriggerItem(Commands.CmdAbout, barButtonItemAbout);
            Commands.AddTriggerItem(Commands.CmdIPfgUpdate, barButtonItemIPfgUpdate);
            Commands.AddTriggerItem(Commands.CmdInsuranceWebsite, barButtonItemInsurance);
            Commands.AddTriggerItem(Commands.CmdRegistration, barButtonItemRegistration);
            Commands.AddTriggerItem(Commands.CmdSupportReport, barButtonItemSupportReport);
            Commands.AddTriggerItem(Commands.CmdAboutDSL5, barButtonItemDSL5);
            Commands.AddTriggerItem(Commands.CmdShowInstructionMovies, barButtonItemInstructionMovies);
            Commands.AddTriggerItem(Commands.CmdWhatsNew, barButtonItemWhatsNew);
            Commands.AddTriggerItem(Commands.CmdAboutJuniorMode, barButtonItemAboutJuniorMode);
            Commands.AddTriggerItem(Commands.CmdJuniorModeReferences, barButtonItemJuniorModeReferences);
            // The Insight round button is bound like a menu item. Its visibility is set again on
            // every OnUpdateUI.
            Commands.AddTriggerItem(Commands.CmdSaviaInsight, buttonSaviaInsight);

            // The fitting-mode popup entries. The wizard entry selects another container rather
            // than a fitting mode.
            Commands.AddTriggerItem(Commands.CmdSetStandardFittingMode, barButtonItemStandardMode);
            Commands.AddTriggerItem(Commands.CmdSetCustomFittingMode, barButtonItemCustomMode);
            Commands.AddTriggerItem(Commands.CmdSetJuniorBabyFittingMode, barButtonItemJuniorBabyMode);
            Commands.AddTriggerItem(Commands.CmdSetJuniorChildFittingMode, barButtonItemJuniorChildMode);
            Commands.AddTriggerItem(Commands.CmdSetJuniorTeenFittingMode, barButtonItemJuniorTeenMode);
            Commands.AddTriggerItem(Commands.CmdSelectWizardContainer, barButtonItemWizardMode);
            
            // The child toolbars and panels are initialized after the command wiring.
            navigationPanel.Initialize();
            mainToolBar.Initialize();
            mediaToolBar.Initialize();
            infoToolBar.Initialize();
            fLogToolBar.Initialize();
            statusToolBar.Initialize();
            statusBar.Initialize();
            
            InitFormMap();
            
            // Created once here and reused for every form swap.
            _curtain = new CurtainForm();

            // The legacy handler gets this container and the shared form manager, and it is stored
            // globally in CommonData.
            CommonData.LPfgHandler = new LegacyPfgHandler(this, MainFormManager.Instance);
        }

        /// <summary>
        /// Toolbar layout runs here because LayoutToolBars does nothing until Initialized is set.
        /// </summary>
        protected override void OnInitialized() {
            base.OnInitialized();

            LayoutToolBars();
        }

        /// <summary>
        /// Called repeatedly. The navigation panel is enabled only on the first pass; the Insight
        /// button and fitting-mode button are refreshed on every pass.
        /// </summary>
        protected override void OnUpdateUI(bool firstUpdate) {
            base.OnUpdateUI(firstUpdate);

            if (firstUpdate) {
                navigationPanel.Enabled = true;
            }

            // Order matters: feature availability is applied first, then the NHS configuration
            // overrides it to hidden.
            buttonSaviaInsight.Visible = FittingUtils.HasFeature(SelectionFeatureInfo.SaviaInsight);
            if(ChinookConfig.IsNHS()) buttonSaviaInsight.Visible = false;

            CheckFittingMode();
        }

        protected override void OnUpdateGuiTheme(GuiTheme theme) {
            base.OnUpdateGuiTheme(theme);
        }

        /// <summary>
        /// Fades out the curtain shown during release, then moves focus to the newly current form's
        /// control.
        /// </summary>
        protected override void OnFormSelected(FormSelectedEventArgs e) {
            base.OnFormSelected(e);

            _curtain.Fade();

            MainFormManager.Instance.CurrentForm.Control.Focus();
        }

        /// <summary>
        /// The curtain is owned by the main frame and shown over formPanel, so the outgoing form is
        /// covered until OnFormSelected fades it.
        /// </summary>
        protected override void OnFormReleasing(FormReleasingEventArgs e) {
            base.OnFormReleasing(e);

            _curtain.SetOwner(MainFrame.Instance);
            _curtain.Show(formPanel);
        }

        protected override void OnHelp() {
            base.OnHelp();

            // Help is shown in the context of the current form's control.
            Help.Show(MainFormManager.Instance.CurrentForm.Control);
        }

        protected override void OnWakeUp(ContainerTypes prevContainerType) {
            base.OnWakeUp(prevContainerType);
        }

        /// <summary>
        /// Closes the non-modal scene windows when this container goes to sleep so they do not
        /// outlive it. The selection form is checked through its static Instance and the viewer
        /// through its CurrentForm.
        /// </summary>
        protected override void OnSleep() {
            base.OnSleep();

            // close all non modal forms

            if (SoundScenes.FormSceneSelection.Instance != null) {
                SoundScenes.FormSceneSelection.Instance.Close();
            }

            if (SoundScenes.Viewer.Instance.CurrentForm != null) {
                SoundScenes.Viewer.Instance.CurrentForm.Close();
            }
        }

        // Protected:

        protected override void ScaleControl(SizeF factor, BoundsSpecified specified) {
            // Keeps the pixel values this class owns in step with DPI or font scaling. For
            // example, at a width factor of 1.25 the 450-pixel limit becomes Math.Round(562.5),
            // which is 562 under the default round-half-to-even rule.
            base.ScaleControl(factor, specified);

            _maxMediaToolBarWidth = (int)Math.Round(_maxMediaToolBarWidth * factor.Width);
            // Both axes of the scroll minimum are scaled, width by factor.Width and height by
            // factor.Height.
            AutoScrollMinSize = new Size((int)Math.Round(AutoScrollMinSize.Width * factor.Width), (int)Math.Round(AutoScrollMinSize.Height * factor.Height));
        }

        // Private:

        private int _maxMediaToolBarWidth = 450;

        // Event handlers:

        private void frameControl_Resize(object sender, EventArgs e) {
            // Navigation panel first, then toolbars. The two layouts are independent of each
            // other.
            LayoutNavigationPanel();
            LayoutToolBars();
        }

        /// <summary>
        /// Picks the fitting-mode button's image and text from the wizard flag and the active
        /// fitting mode, then asks FittingTools to re-check the mode.
        /// </summary>
        private void CheckFittingMode() {
            // Indexes into the six images of imageSetModes. It stays 0 when the wizard is active
            // or when no listed mode matches.
            int imageIndex = 0;
            var preferences = CommonData.FacadeRoot.GetPreferencesNode();

            if (CommonData.IsWizard) {
                // Ipfgwizard
                imageIndex = 0;
            } else {
                // Ipfg
                if ((TypedIdentifier)preferences.ActiveFittingMode == (TypedIdentifier)FittingMode.JuniorBaby) { imageIndex = 1; }
                // Mapping: JuniorBaby is 1, JuniorChild 2, Standard 3, JuniorTeen 4 and Custom 5.
                // Each comparison casts both sides to TypedIdentifier.
                if ((TypedIdentifier)preferences.ActiveFittingMode == (TypedIdentifier)FittingMode.JuniorChild) { imageIndex = 2; }
                if ((TypedIdentifier)preferences.ActiveFittingMode == (TypedIdentifier)FittingMode.Standard) { imageIndex = 3; }
                if ((TypedIdentifier)preferences.ActiveFittingMode == (TypedIdentifier)FittingMode.JuniorTeen) { imageIndex = 4; }
                if ((TypedIdentifier)preferences.ActiveFittingMode == (TypedIdentifier)FittingMode.Custom) { imageIndex = 5; }
            }

            buttonFittingMode.ImageIndex = imageIndex;

            // Only Custom mode shows a caption and a grey text colour on the button; every other
            // mode clears the text.
            if ((TypedIdentifier)preferences.ActiveFittingMode == (TypedIdentifier)FittingMode.Custom) {
                buttonFittingMode.ForeColor = Color.FromArgb(255, 116, 124, 128);
                buttonFittingMode.Text = GuiStrings.GetString("FittingMode.ButtonFittingMode.Custom");
            } else {
                buttonFittingMode.BackColor = Color.Empty;
                buttonFittingMode.Text = string.Empty;
            }

            // Called with null on every UI update, after the button has been refreshed.
            FittingTools.QueryChangeFittingMode(null);
        }

        /// <summary>
        /// Centres the panel vertically in the frame using integer division. For a 700-pixel frame
        /// and a 300-pixel panel, Top is 200; the result is negative if the panel is taller than
        /// the frame.
        /// </summary>
        private void LayoutNavigationPanel() {
            navigationPanel.Top = (frameControl.Height - navigationPanel.Height) / 2;
        }

        /// <summary>
        /// Places the media toolbar to the right of the main toolbar, using the container's Width.
        /// It is capped at _maxMediaToolBarWidth and right-aligned when there is room.
        /// </summary>
        private void LayoutToolBars() {
            if (!Initialized)
                return;

            // Layout media tool bar.
            int left = 3;
            // left is a 3-pixel gap after the main toolbar and right is a 0-pixel right margin.
            int right = 0;
            // Free space after the main toolbar. For example, a Width of 1200 with
            // mainToolBar.Right at 600 gives 597.
            int distance = Width - mainToolBar.Right - left - right;

            Trace.WriteLine("StdFormContainer.Resize: Width=" + Width);

            // With Width 900 and Right 600, distance is 297, which is under 450, so Left becomes
            // 603 and Width becomes 297. With 597 of free space, Left becomes 750 and Width 450.
            if (distance < _maxMediaToolBarWidth) {
                // Not enough space, use all necessary space.
                mediaToolBar.Left = mainToolBar.Right + left;
                mediaToolBar.Width = Width - mediaToolBar.Left - right;
            } else {
                // Center to the right.
                mediaToolBar.Left = Width - right - _maxMediaToolBarWidth;
                mediaToolBar.Width = _maxMediaToolBarWidth;
            }
        }

        /// <summary>
        /// Registers pairs in the base class's FormMap. Client list and entry forms, and several
        /// wizard forms, are paired with standard forms such as FormClientData, FormInstrument,
        /// FormFollowUp and FormEndFitting. Several keys share the same target.
        /// </summary>
        private void InitFormMap() {
            FormMap.Add(typeof(FormClientList), typeof(FormClientData));
            FormMap.Add(typeof(FormClientEntry), typeof(FormClientData));

            FormMap.Add(typeof(FormFeedbackWiz), typeof(FormInitialFit));
            FormMap.Add(typeof(FormAcousticParamsWiz), typeof(FormInstrument));
            FormMap.Add(typeof(FormDataLoggingOverviewWiz), typeof(FormFollowUp));
            FormMap.Add(typeof(FormDataLoggingUserPreferenceWiz), typeof(FormFollowUp));
            FormMap.Add(typeof(FormEndFittingWiz), typeof(FormEndFitting));
            FormMap.Add(typeof(FormInstructionMovies), typeof(FormEndFitting));
            FormMap.Add(typeof(FormEndFittingSmartAccessoriesWiz), typeof(FormEndFitting));
            FormMap.Add(typeof(FormAccessorySynchronizationWiz), typeof(FormEndFitting));
        }

        /// <summary>
        /// Wired to the button's Click event in InitializeComponent; the button also opens
        /// popupMenuModes as its drop-down menu.
        /// </summary>
        private void buttonFittingMode_Click(object sender, EventArgs e) {
        }

        // New generated source:

        protected override void Dispose(bool disposing) {
            // Disposing the container also disposes the components registered with it, such as
            // barManager1, the tooltip, imageSetModes and the look-and-feel controllers.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StdFormContainer));
            this.frameControl = new ZalleRo.FittingApp.Fentanix.FrameControl();
            this.fLogToolBar = new ZalleRo.FittingApp.Fentanix.FLogToolBar();
            this.statusToolBar = new ZalleRo.FittingApp.Fentanix.StatusToolBar();
            this.buttonFittingMode = new ZalleRo.AppPlatform.Gui.ToolBarButton();
            this.popupMenuModes = new ZalleRo.AppPlatform.Gui.PopupMenu();
            this.barButtonItemStandardMode = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemWizardMode = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemJuniorBabyMode = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemJuniorChildMode = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemJuniorTeenMode = new DevExpress.XtraBars.BarButtonItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barMainMenu = new DevExpress.XtraBars.Bar();
            this.barSubItemNoah = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemNoahClient = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemNoahAudiogram = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemNoahManufacturer = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemNoahInsertionGain = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemNoahMeasurement = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemNoahJournal = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemNoahExit = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemFile = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemImport = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemExport2 = new DevExpress.XtraBars.BarSubItem();
            this.barSubItem4 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemExportFittingStatusNotAnonymized = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemExportFittingStatusAnonymized = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemExportToNoah = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemSendFittingActionLogs2 = new DevExpress.XtraBars.BarSubItem();
            this.barSubItem3 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemSendFittingStatusNotAnonymized = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemSendFittingStatusAnonymized = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemSendFittingActionLogFile = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemPrint = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemPrintSetup = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemExit = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemCableOverview = new DevExpress.XtraBars.BarSubItem();
            this.barSubitemHearingSystem = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemHiOptions = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemAccessoriesOptions = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemMuteRight = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemMuteLeft = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemDetect = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemActivate = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemOnlineActivation = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemSave = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemMeasurementSettings = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemPlainMode = new DevExpress.XtraBars.BarCheckItem();
            this.barButtonItemLabOptions = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemExchangeAMM = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemFirmwareUpgrade = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemAccessoriesUpgrade = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemAccessoriesSynchronization = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemFeatureDump = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemShapeDump = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemImportAudiologicalData = new DevExpress.XtraBars.BarButtonItem();
            this.barItemFitting = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemUndo = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemRedo = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemAcousticalParameters = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemRecalculate = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemCopyRL = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemCopyLR = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemImportSettings = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemExportSettings = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemProgramManager = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemProgramOptions = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemStartFMSoftware = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemHistory = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemConfiguration = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemConfiguration = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemFittingPreferences = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemSoundSetup = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemHelp = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemHelp = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemHelpContext = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemInstructionMovies = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemElrotoHomePage = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemArgosyHomePage = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemWhatsNew = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemIPfgUpdate = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemInsurance = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemRegistration = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemSupportReport = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemJuniorMode = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemAboutJuniorMode = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemJuniorModeReferences = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemDSL5 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemAbout = new DevExpress.XtraBars.BarButtonItem();
            this.barSwitchWizard = new DevExpress.XtraBars.Bar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barButtonItemHomologation = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemCableOverview = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemSwitchToWizardMode = new DevExpress.XtraBars.BarButtonItem();
            this.barListItem1 = new DevExpress.XtraBars.BarListItem();
            this.barSubItem5 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemWFD = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
            this.barListItem2 = new DevExpress.XtraBars.BarListItem();
            this.barButtonItemCustomMode = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemCustomFittingPreferences = new DevExpress.XtraBars.BarButtonItem();
            this.imageSetModes = new ZalleRo.AppPlatform.Gui.ImageSet(this.components);
            this.mainToolBar = new ZalleRo.FittingApp.Fentanix.MainToolBar();
            this.statusBar = new ZalleRo.FittingApp.Fentanix.StatusBar();
            this.buttonSaviaInsight = new ZalleRo.AppPlatform.Gui.RoundButton();
            this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
            this.infoToolBar = new ZalleRo.FittingApp.Fentanix.InfoToolBar();
            this.mediaToolBar = new ZalleRo.FittingApp.Fentanix.MediaToolBar();
            this.navigationPanel = new ZalleRo.FittingApp.Fentanix.NavigationPanel();
            this.formPanel = new System.Windows.Forms.Panel();
            this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.defaultBarAndDockingController1 = new DevExpress.XtraBars.DefaultBarAndDockingController(this.components);
            this.faLogExtenderProvider1 = new ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.FALogExtenderProvider();
            this.frameControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuModes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonSaviaInsight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultBarAndDockingController1.Controller)).BeginInit();
            this.SuspendLayout();
            // 
            // frameControl
            // 
            this.frameControl.Controls.Add(this.fLogToolBar);
            this.frameControl.Controls.Add(this.statusToolBar);
            this.frameControl.Controls.Add(this.buttonFittingMode);
            this.frameControl.Controls.Add(this.mainToolBar);
            this.frameControl.Controls.Add(this.statusBar);
            this.frameControl.Controls.Add(this.buttonSaviaInsight);
            this.frameControl.Controls.Add(this.pictureBoxLogo);
            this.frameControl.Controls.Add(this.infoToolBar);
            this.frameControl.Controls.Add(this.mediaToolBar);
            this.frameControl.Controls.Add(this.navigationPanel);
            this.frameControl.Controls.Add(this.formPanel);
            resources.ApplyResources(this.frameControl, "frameControl");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.frameControl, null);
            this.frameControl.Name = "frameControl";
            // 
            // fLogToolBar
            // 
            resources.ApplyResources(this.fLogToolBar, "fLogToolBar");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.fLogToolBar, null);
            this.fLogToolBar.Name = "fLogToolBar";
            // 
            // statusToolBar
            // 
            resources.ApplyResources(this.statusToolBar, "statusToolBar");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.statusToolBar, null);
            this.statusToolBar.Name = "statusToolBar";
            // 
            // buttonFittingMode
            // 
            this.buttonFittingMode.BackColor = System.Drawing.Color.LightGray;
            this.buttonFittingMode.ButtonStyle = ZalleRo.AppPlatform.Gui.ButtonStyle.LightButton;
            this.buttonFittingMode.DropDownClickArea = ZalleRo.AppPlatform.Gui.DropDownClickArea.Entire;
            this.buttonFittingMode.DropDownMenu = this.popupMenuModes;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.buttonFittingMode, "Switch fitting mode");
            resources.ApplyResources(this.buttonFittingMode, "buttonFittingMode");
            this.buttonFittingMode.ImageSet = this.imageSetModes;
            this.buttonFittingMode.Name = "buttonFittingMode";
            this.buttonFittingMode.UseVisualStyleBackColor = true;
            this.buttonFittingMode.Click += new System.EventHandler(this.buttonFittingMode_Click);
            // 
            // popupMenuModes
            // 
            this.popupMenuModes.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemStandardMode),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemWizardMode),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemJuniorBabyMode, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemJuniorChildMode),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemJuniorTeenMode)});
            this.popupMenuModes.Manager = this.barManager1;
            this.popupMenuModes.Name = "popupMenuModes";
            // 
            // barButtonItemStandardMode
            // 
            resources.ApplyResources(this.barButtonItemStandardMode, "barButtonItemStandardMode");
            this.barButtonItemStandardMode.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barButtonItemStandardMode.Id = 106;
            this.barButtonItemStandardMode.Name = "barButtonItemStandardMode";
            this.barButtonItemStandardMode.Tag = "Standard";
            // 
            // barButtonItemWizardMode
            // 
            resources.ApplyResources(this.barButtonItemWizardMode, "barButtonItemWizardMode");
            this.barButtonItemWizardMode.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barButtonItemWizardMode.Id = 109;
            this.barButtonItemWizardMode.Name = "barButtonItemWizardMode";
            this.barButtonItemWizardMode.Tag = "Wizard";
            // 
            // barButtonItemJuniorBabyMode
            // 
            resources.ApplyResources(this.barButtonItemJuniorBabyMode, "barButtonItemJuniorBabyMode");
            this.barButtonItemJuniorBabyMode.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barButtonItemJuniorBabyMode.Id = 107;
            this.barButtonItemJuniorBabyMode.Name = "barButtonItemJuniorBabyMode";
            this.barButtonItemJuniorBabyMode.Tag = "JuniorBaby";
            // 
            // barButtonItemJuniorChildMode
            // 
            resources.ApplyResources(this.barButtonItemJuniorChildMode, "barButtonItemJuniorChildMode");
            this.barButtonItemJuniorChildMode.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barButtonItemJuniorChildMode.Id = 108;
            this.barButtonItemJuniorChildMode.Name = "barButtonItemJuniorChildMode";
            this.barButtonItemJuniorChildMode.Tag = "JuniorChild";
            // 
            // barButtonItemJuniorTeenMode
            // 
            resources.ApplyResources(this.barButtonItemJuniorTeenMode, "barButtonItemJuniorTeenMode");
            this.barButtonItemJuniorTeenMode.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barButtonItemJuniorTeenMode.Id = 120;
            this.barButtonItemJuniorTeenMode.Name = "barButtonItemJuniorTeenMode";
            this.barButtonItemJuniorTeenMode.Tag = "JuniorTeen";
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barMainMenu,
            this.barSwitchWizard});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItemFile,
            this.barItemFitting,
            this.barButtonItemExit,
            this.barButtonItemHomologation,
            this.barSubItemHelp,
            this.barButtonItemHelp,
            this.barButtonItemHelpContext,
            this.barButtonItemAbout,
            this.barSubItemConfiguration,
            this.barButtonItemConfiguration,
            this.barSubItem2,
            this.barButtonItemHistory,
            this.barButtonItemImport,
            this.barSubitemHearingSystem,
            this.barButtonItemHiOptions,
            this.barButtonItemMuteRight,
            this.barButtonItemMuteLeft,
            this.barButtonItemActivate,
            this.barButtonItemSave,
            this.barButtonItemOnlineActivation,
            this.barButtonItemMeasurementSettings,
            this.barButtonItemLabOptions,
            this.barButtonItemFeatureDump,
            this.barButtonItemShapeDump,
            this.barButtonItemUndo,
            this.barButtonItemRedo,
            this.barButtonItemAcousticalParameters,
            this.barButtonItemRecalculate,
            this.barButtonItemStartFMSoftware,
            this.barButtonItemDetect,
            this.barButtonItemProgramOptions,
            this.barButtonItemPrint,
            this.barButtonItemSoundSetup,
            this.barSubItemCableOverview,
            this.barButtonItemCableOverview,
            this.barSubItemNoah,
            this.barButtonItemNoahClient,
            this.barButtonItemNoahAudiogram,
            this.barButtonItemNoahManufacturer,
            this.barButtonItemNoahMeasurement,
            this.barButtonItemNoahJournal,
            this.barButtonItemNoahExit,
            this.barButtonItemElrotoHomePage,
            this.barButtonItemNoahInsertionGain,
            this.barButtonItemExchangeAMM,
            this.barButtonItemFirmwareUpgrade,
            this.barSubItem1,
            this.barButtonItemRegistration,
            this.barButtonItemSendFittingActionLogs2,
            this.barButtonItemExport2,
            this.barButtonItemExportToNoah,
            this.barButtonItemSendFittingActionLogFile,
            this.barSubItem3,
            this.barButtonItemSendFittingStatusAnonymized,
            this.barButtonItemSendFittingStatusNotAnonymized,
            this.barSubItem4,
            this.barButtonItemExportFittingStatusAnonymized,
            this.barButtonItemExportFittingStatusNotAnonymized,
            this.barButtonItemSwitchToWizardMode,
            this.barListItem1,
            this.barButtonItemPrintSetup,
            this.barSubItem5,
            this.barButtonItemImportAudiologicalData,
            this.barButtonItem1,
            this.barButtonItemDSL5,
            this.barButtonItemInstructionMovies,
            this.barButtonItemArgosyHomePage,
            this.barButtonItemCopyRL,
            this.barButtonItemCopyLR,
            this.barButtonItemImportSettings,
            this.barButtonItemExportSettings,
            this.barButtonItem2,
            this.barButtonItemIPfgUpdate,
            this.barButtonItem3,
            this.barButtonItemFittingPreferences,
            this.barButtonItemAccessoriesUpgrade,
            this.barButtonItemAccessoriesSynchronization,
            this.barButtonItemAccessoriesOptions,
            this.barButtonItemStandardMode,
            this.barButtonItemJuniorBabyMode,
            this.barButtonItemJuniorChildMode,
            this.barButtonItemWizardMode,
            this.barButtonItem4,
            this.barButtonItemWhatsNew,
            this.barButtonItemWFD,
            this.barButtonItemAboutJuniorMode,
            this.barButtonItemProgramManager,
            this.barSubItemJuniorMode,
            this.barButtonItemJuniorModeReferences,
            this.barButtonItemPlainMode,
            this.barButtonItem5,
            this.barButtonItemSupportReport,
            this.barButtonItemJuniorTeenMode,
            this.barListItem2,
            this.barButtonItemCustomMode,
            this.barButtonItemCustomFittingPreferences,
            this.barButtonItemInsurance});
            this.barManager1.MainMenu = this.barMainMenu;
            this.barManager1.MaxItemId = 125;
            // 
            // barMainMenu
            // 
            this.barMainMenu.BarName = "MainMenuBar";
            this.barMainMenu.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
            this.barMainMenu.DockCol = 0;
            this.barMainMenu.DockRow = 0;
            this.barMainMenu.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barMainMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemNoah),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemFile),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemCableOverview),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubitemHearingSystem),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemFitting),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemConfiguration),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemHelp)});
            this.barMainMenu.OptionsBar.AllowQuickCustomization = false;
            this.barMainMenu.OptionsBar.DisableCustomization = true;
            this.barMainMenu.OptionsBar.DrawDragBorder = false;
            this.barMainMenu.OptionsBar.MultiLine = true;
            resources.ApplyResources(this.barMainMenu, "barMainMenu");
            // 
            // barSubItemNoah
            // 
            resources.ApplyResources(this.barSubItemNoah, "barSubItemNoah");
            this.barSubItemNoah.Id = 45;
            this.barSubItemNoah.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemNoahClient),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemNoahAudiogram),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemNoahManufacturer),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemNoahInsertionGain),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemNoahMeasurement),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemNoahJournal, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemNoahExit, true)});
            this.barSubItemNoah.Name = "barSubItemNoah";
            // 
            // barButtonItemNoahClient
            // 
            resources.ApplyResources(this.barButtonItemNoahClient, "barButtonItemNoahClient");
            this.barButtonItemNoahClient.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemNoahClient.Glyph")));
            this.barButtonItemNoahClient.Id = 46;
            this.barButtonItemNoahClient.Name = "barButtonItemNoahClient";
            // 
            // barButtonItemNoahAudiogram
            // 
            resources.ApplyResources(this.barButtonItemNoahAudiogram, "barButtonItemNoahAudiogram");
            this.barButtonItemNoahAudiogram.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemNoahAudiogram.Glyph")));
            this.barButtonItemNoahAudiogram.Id = 47;
            this.barButtonItemNoahAudiogram.Name = "barButtonItemNoahAudiogram";
            // 
            // barButtonItemNoahManufacturer
            // 
            resources.ApplyResources(this.barButtonItemNoahManufacturer, "barButtonItemNoahManufacturer");
            this.barButtonItemNoahManufacturer.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemNoahManufacturer.Glyph")));
            this.barButtonItemNoahManufacturer.Id = 48;
            this.barButtonItemNoahManufacturer.Name = "barButtonItemNoahManufacturer";
            // 
            // barButtonItemNoahInsertionGain
            // 
            resources.ApplyResources(this.barButtonItemNoahInsertionGain, "barButtonItemNoahInsertionGain");
            this.barButtonItemNoahInsertionGain.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemNoahInsertionGain.Glyph")));
            this.barButtonItemNoahInsertionGain.Id = 53;
            this.barButtonItemNoahInsertionGain.Name = "barButtonItemNoahInsertionGain";
            // 
            // barButtonItemNoahMeasurement
            // 
            resources.ApplyResources(this.barButtonItemNoahMeasurement, "barButtonItemNoahMeasurement");
            this.barButtonItemNoahMeasurement.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemNoahMeasurement.Glyph")));
            this.barButtonItemNoahMeasurement.Id = 49;
            this.barButtonItemNoahMeasurement.Name = "barButtonItemNoahMeasurement";
            // 
            // barButtonItemNoahJournal
            // 
            resources.ApplyResources(this.barButtonItemNoahJournal, "barButtonItemNoahJournal");
            this.barButtonItemNoahJournal.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemNoahJournal.Glyph")));
            this.barButtonItemNoahJournal.Id = 50;
            this.barButtonItemNoahJournal.Name = "barButtonItemNoahJournal";
            // 
            // barButtonItemNoahExit
            // 
            resources.ApplyResources(this.barButtonItemNoahExit, "barButtonItemNoahExit");
            this.barButtonItemNoahExit.Id = 51;
            this.barButtonItemNoahExit.Name = "barButtonItemNoahExit";
            // 
            // barSubItemFile
            // 
            resources.ApplyResources(this.barSubItemFile, "barSubItemFile");
            this.barSubItemFile.Id = 0;
            this.barSubItemFile.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemImport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemExport2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemSendFittingActionLogs2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemSendFittingActionLogFile),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemPrint, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemPrintSetup),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemExit, true)});
            this.barSubItemFile.Name = "barSubItemFile";
            // 
            // barButtonItemImport
            // 
            resources.ApplyResources(this.barButtonItemImport, "barButtonItemImport");
            this.barButtonItemImport.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemImport.Glyph")));
            this.barButtonItemImport.Id = 18;
            this.barButtonItemImport.Name = "barButtonItemImport";
            // 
            // barButtonItemExport2
            // 
            resources.ApplyResources(this.barButtonItemExport2, "barButtonItemExport2");
            this.barButtonItemExport2.Id = 65;
            this.barButtonItemExport2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem4),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemExportToNoah)});
            this.barButtonItemExport2.Name = "barButtonItemExport2";
            // 
            // barSubItem4
            // 
            resources.ApplyResources(this.barSubItem4, "barSubItem4");
            this.barSubItem4.Id = 79;
            this.barSubItem4.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemExportFittingStatusNotAnonymized),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemExportFittingStatusAnonymized)});
            this.barSubItem4.Name = "barSubItem4";
            // 
            // barButtonItemExportFittingStatusNotAnonymized
            // 
            resources.ApplyResources(this.barButtonItemExportFittingStatusNotAnonymized, "barButtonItemExportFittingStatusNotAnonymized");
            this.barButtonItemExportFittingStatusNotAnonymized.Id = 81;
            this.barButtonItemExportFittingStatusNotAnonymized.Name = "barButtonItemExportFittingStatusNotAnonymized";
            // 
            // barButtonItemExportFittingStatusAnonymized
            // 
            resources.ApplyResources(this.barButtonItemExportFittingStatusAnonymized, "barButtonItemExportFittingStatusAnonymized");
            this.barButtonItemExportFittingStatusAnonymized.Id = 80;
            this.barButtonItemExportFittingStatusAnonymized.Name = "barButtonItemExportFittingStatusAnonymized";
            // 
            // barButtonItemExportToNoah
            // 
            resources.ApplyResources(this.barButtonItemExportToNoah, "barButtonItemExportToNoah");
            this.barButtonItemExportToNoah.Id = 99;
            this.barButtonItemExportToNoah.Name = "barButtonItemExportToNoah";
            // 
            // barButtonItemSendFittingActionLogs2
            // 
            resources.ApplyResources(this.barButtonItemSendFittingActionLogs2, "barButtonItemSendFittingActionLogs2");
            this.barButtonItemSendFittingActionLogs2.Id = 61;
            this.barButtonItemSendFittingActionLogs2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem3)});
            this.barButtonItemSendFittingActionLogs2.Name = "barButtonItemSendFittingActionLogs2";
            // 
            // barSubItem3
            // 
            resources.ApplyResources(this.barSubItem3, "barSubItem3");
            this.barSubItem3.Id = 73;
            this.barSubItem3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemSendFittingStatusNotAnonymized),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemSendFittingStatusAnonymized)});
            this.barSubItem3.Name = "barSubItem3";
            // 
            // barButtonItemSendFittingStatusNotAnonymized
            // 
            resources.ApplyResources(this.barButtonItemSendFittingStatusNotAnonymized, "barButtonItemSendFittingStatusNotAnonymized");
            this.barButtonItemSendFittingStatusNotAnonymized.Id = 75;
            this.barButtonItemSendFittingStatusNotAnonymized.Name = "barButtonItemSendFittingStatusNotAnonymized";
            // 
            // barButtonItemSendFittingStatusAnonymized
            // 
            resources.ApplyResources(this.barButtonItemSendFittingStatusAnonymized, "barButtonItemSendFittingStatusAnonymized");
            this.barButtonItemSendFittingStatusAnonymized.Id = 74;
            this.barButtonItemSendFittingStatusAnonymized.Name = "barButtonItemSendFittingStatusAnonymized";
            // 
            // barButtonItemSendFittingActionLogFile
            // 
            resources.ApplyResources(this.barButtonItemSendFittingActionLogFile, "barButtonItemSendFittingActionLogFile");
            this.barButtonItemSendFittingActionLogFile.Id = 70;
            this.barButtonItemSendFittingActionLogFile.Name = "barButtonItemSendFittingActionLogFile";
            // 
            // barButtonItemPrint
            // 
            resources.ApplyResources(this.barButtonItemPrint, "barButtonItemPrint");
            this.barButtonItemPrint.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemPrint.Glyph")));
            this.barButtonItemPrint.Hint = null;
            this.barButtonItemPrint.Id = 38;
            this.barButtonItemPrint.Name = "barButtonItemPrint";
            // 
            // barButtonItemPrintSetup
            // 
            resources.ApplyResources(this.barButtonItemPrintSetup, "barButtonItemPrintSetup");
            this.barButtonItemPrintSetup.Id = 84;
            this.barButtonItemPrintSetup.Name = "barButtonItemPrintSetup";
            // 
            // barButtonItemExit
            // 
            resources.ApplyResources(this.barButtonItemExit, "barButtonItemExit");
            this.barButtonItemExit.Id = 3;
            this.barButtonItemExit.Name = "barButtonItemExit";
            // 
            // barSubItemCableOverview
            // 
            resources.ApplyResources(this.barSubItemCableOverview, "barSubItemCableOverview");
            this.barSubItemCableOverview.Id = 43;
            this.barSubItemCableOverview.Name = "barSubItemCableOverview";
            // 
            // barSubitemHearingSystem
            // 
            resources.ApplyResources(this.barSubitemHearingSystem, "barSubitemHearingSystem");
            this.barSubitemHearingSystem.Id = 20;
            this.barSubitemHearingSystem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemHiOptions),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemAccessoriesOptions),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemMuteRight, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemMuteLeft),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDetect, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemActivate, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemOnlineActivation),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemSave, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemMeasurementSettings, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemPlainMode),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemLabOptions),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemExchangeAMM),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemFirmwareUpgrade),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemAccessoriesUpgrade),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemAccessoriesSynchronization),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemFeatureDump),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemShapeDump),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemImportAudiologicalData)});
            this.barSubitemHearingSystem.Name = "barSubitemHearingSystem";
            // 
            // barButtonItemHiOptions
            // 
            resources.ApplyResources(this.barButtonItemHiOptions, "barButtonItemHiOptions");
            this.barButtonItemHiOptions.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemHiOptions.Glyph")));
            this.barButtonItemHiOptions.Id = 21;
            this.barButtonItemHiOptions.Name = "barButtonItemHiOptions";
            // 
            // barButtonItemAccessoriesOptions
            // 
            resources.ApplyResources(this.barButtonItemAccessoriesOptions, "barButtonItemAccessoriesOptions");
            this.barButtonItemAccessoriesOptions.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemAccessoriesOptions.Glyph")));
            this.barButtonItemAccessoriesOptions.Id = 102;
            this.barButtonItemAccessoriesOptions.Name = "barButtonItemAccessoriesOptions";
            // 
            // barButtonItemMuteRight
            // 
            resources.ApplyResources(this.barButtonItemMuteRight, "barButtonItemMuteRight");
            this.barButtonItemMuteRight.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemMuteRight.Glyph")));
            this.barButtonItemMuteRight.Id = 22;
            this.barButtonItemMuteRight.Name = "barButtonItemMuteRight";
            // 
            // barButtonItemMuteLeft
            // 
            resources.ApplyResources(this.barButtonItemMuteLeft, "barButtonItemMuteLeft");
            this.barButtonItemMuteLeft.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemMuteLeft.Glyph")));
            this.barButtonItemMuteLeft.Id = 23;
            this.barButtonItemMuteLeft.Name = "barButtonItemMuteLeft";
            // 
            // barButtonItemDetect
            // 
            resources.ApplyResources(this.barButtonItemDetect, "barButtonItemDetect");
            this.barButtonItemDetect.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemDetect.Glyph")));
            this.barButtonItemDetect.Id = 36;
            this.barButtonItemDetect.Name = "barButtonItemDetect";
            // 
            // barButtonItemActivate
            // 
            resources.ApplyResources(this.barButtonItemActivate, "barButtonItemActivate");
            this.barButtonItemActivate.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemActivate.Glyph")));
            this.barButtonItemActivate.Id = 25;
            this.barButtonItemActivate.Name = "barButtonItemActivate";
            // 
            // barButtonItemOnlineActivation
            // 
            resources.ApplyResources(this.barButtonItemOnlineActivation, "barButtonItemOnlineActivation");
            this.barButtonItemOnlineActivation.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barButtonItemOnlineActivation.Id = 27;
            this.barButtonItemOnlineActivation.Name = "barButtonItemOnlineActivation";
            // 
            // barButtonItemSave
            // 
            resources.ApplyResources(this.barButtonItemSave, "barButtonItemSave");
            this.barButtonItemSave.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemSave.Glyph")));
            this.barButtonItemSave.Id = 26;
            this.barButtonItemSave.Name = "barButtonItemSave";
            // 
            // barButtonItemMeasurementSettings
            // 
            resources.ApplyResources(this.barButtonItemMeasurementSettings, "barButtonItemMeasurementSettings");
            this.barButtonItemMeasurementSettings.Id = 28;
            this.barButtonItemMeasurementSettings.Name = "barButtonItemMeasurementSettings";
            // 
            // barButtonItemPlainMode
            // 
            resources.ApplyResources(this.barButtonItemPlainMode, "barButtonItemPlainMode");
            this.barButtonItemPlainMode.Id = 117;
            this.barButtonItemPlainMode.Name = "barButtonItemPlainMode";
            // 
            // barButtonItemLabOptions
            // 
            resources.ApplyResources(this.barButtonItemLabOptions, "barButtonItemLabOptions");
            this.barButtonItemLabOptions.Id = 29;
            this.barButtonItemLabOptions.Name = "barButtonItemLabOptions";
            // 
            // barButtonItemExchangeAMM
            // 
            resources.ApplyResources(this.barButtonItemExchangeAMM, "barButtonItemExchangeAMM");
            this.barButtonItemExchangeAMM.Id = 54;
            this.barButtonItemExchangeAMM.Name = "barButtonItemExchangeAMM";
            // 
            // barButtonItemFirmwareUpgrade
            // 
            resources.ApplyResources(this.barButtonItemFirmwareUpgrade, "barButtonItemFirmwareUpgrade");
            this.barButtonItemFirmwareUpgrade.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemFirmwareUpgrade.Glyph")));
            this.barButtonItemFirmwareUpgrade.Id = 55;
            this.barButtonItemFirmwareUpgrade.Name = "barButtonItemFirmwareUpgrade";
            // 
            // barButtonItemAccessoriesUpgrade
            // 
            resources.ApplyResources(this.barButtonItemAccessoriesUpgrade, "barButtonItemAccessoriesUpgrade");
            this.barButtonItemAccessoriesUpgrade.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemAccessoriesUpgrade.Glyph")));
            this.barButtonItemAccessoriesUpgrade.Id = 100;
            this.barButtonItemAccessoriesUpgrade.Name = "barButtonItemAccessoriesUpgrade";
            // 
            // barButtonItemAccessoriesSynchronization
            // 
            resources.ApplyResources(this.barButtonItemAccessoriesSynchronization, "barButtonItemAccessoriesSynchronization");
            this.barButtonItemAccessoriesSynchronization.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemAccessoriesSynchronization.Glyph")));
            this.barButtonItemAccessoriesSynchronization.Id = 101;
            this.barButtonItemAccessoriesSynchronization.Name = "barButtonItemAccessoriesSynchronization";
            this.barButtonItemAccessoriesSynchronization.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // barButtonItemFeatureDump
            // 
            resources.ApplyResources(this.barButtonItemFeatureDump, "barButtonItemFeatureDump");
            this.barButtonItemFeatureDump.Id = 30;
            this.barButtonItemFeatureDump.Name = "barButtonItemFeatureDump";
            // 
            // barButtonItemShapeDump
            // 
            resources.ApplyResources(this.barButtonItemShapeDump, "barButtonItemShapeDump");
            this.barButtonItemShapeDump.Id = 30;
            this.barButtonItemShapeDump.Name = "barButtonItemShapeDump";
            // 
            // barButtonItemImportAudiologicalData
            // 
            resources.ApplyResources(this.barButtonItemImportAudiologicalData, "barButtonItemImportAudiologicalData");
            this.barButtonItemImportAudiologicalData.Id = 86;
            this.barButtonItemImportAudiologicalData.Name = "barButtonItemImportAudiologicalData";
            // 
            // barItemFitting
            // 
            resources.ApplyResources(this.barItemFitting, "barItemFitting");
            this.barItemFitting.Id = 1;
            this.barItemFitting.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemUndo),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemRedo),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemAcousticalParameters, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemRecalculate),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemCopyRL, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemCopyLR),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemImportSettings),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemExportSettings),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, false, this.barButtonItemProgramManager, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemProgramOptions)});
            this.barItemFitting.Name = "barItemFitting";
            // 
            // barButtonItemUndo
            // 
            resources.ApplyResources(this.barButtonItemUndo, "barButtonItemUndo");
            this.barButtonItemUndo.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemUndo.Glyph")));
            this.barButtonItemUndo.Id = 30;
            this.barButtonItemUndo.Name = "barButtonItemUndo";
            // 
            // barButtonItemRedo
            // 
            resources.ApplyResources(this.barButtonItemRedo, "barButtonItemRedo");
            this.barButtonItemRedo.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemRedo.Glyph")));
            this.barButtonItemRedo.Id = 31;
            this.barButtonItemRedo.Name = "barButtonItemRedo";
            // 
            // barButtonItemAcousticalParameters
            // 
            resources.ApplyResources(this.barButtonItemAcousticalParameters, "barButtonItemAcousticalParameters");
            this.barButtonItemAcousticalParameters.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemAcousticalParameters.Glyph")));
            this.barButtonItemAcousticalParameters.Id = 32;
            this.barButtonItemAcousticalParameters.Name = "barButtonItemAcousticalParameters";
            // 
            // barButtonItemRecalculate
            // 
            resources.ApplyResources(this.barButtonItemRecalculate, "barButtonItemRecalculate");
            this.barButtonItemRecalculate.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemRecalculate.Glyph")));
            this.barButtonItemRecalculate.Id = 33;
            this.barButtonItemRecalculate.Name = "barButtonItemRecalculate";
            // 
            // barButtonItemCopyRL
            // 
            resources.ApplyResources(this.barButtonItemCopyRL, "barButtonItemCopyRL");
            this.barButtonItemCopyRL.Id = 93;
            this.barButtonItemCopyRL.Name = "barButtonItemCopyRL";
            // 
            // barButtonItemCopyLR
            // 
            resources.ApplyResources(this.barButtonItemCopyLR, "barButtonItemCopyLR");
            this.barButtonItemCopyLR.Id = 94;
            this.barButtonItemCopyLR.Name = "barButtonItemCopyLR";
            // 
            // barButtonItemImportSettings
            // 
            resources.ApplyResources(this.barButtonItemImportSettings, "barButtonItemImportSettings");
            this.barButtonItemImportSettings.Id = 125;
            this.barButtonItemImportSettings.Name = "barButtonItemImportSettings";
            // 
            // barButtonItemExportSettings
            // 
            resources.ApplyResources(this.barButtonItemExportSettings, "barButtonItemExportSettings");
            this.barButtonItemExportSettings.Id = 126;
            this.barButtonItemExportSettings.Name = "barButtonItemExportSettings";
            // 
            // barButtonItemProgramManager
            // 
            resources.ApplyResources(this.barButtonItemProgramManager, "barButtonItemProgramManager");
            this.barButtonItemProgramManager.Enabled = false;
            this.barButtonItemProgramManager.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemProgramManager.Glyph")));
            this.barButtonItemProgramManager.Id = 114;
            this.barButtonItemProgramManager.Name = "barButtonItemProgramManager";
            this.barButtonItemProgramManager.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // barButtonItemProgramOptions
            // 
            resources.ApplyResources(this.barButtonItemProgramOptions, "barButtonItemProgramOptions");
            this.barButtonItemProgramOptions.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemProgramOptions.Glyph")));
            this.barButtonItemProgramOptions.Id = 37;
            this.barButtonItemProgramOptions.Name = "barButtonItemProgramOptions";
            // 
            // barSubItem2
            // 
            resources.ApplyResources(this.barSubItem2, "barSubItem2");
            this.barSubItem2.Id = 15;
            this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemStartFMSoftware),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemHistory)});
            this.barSubItem2.Name = "barSubItem2";
            // 
            // barButtonItemStartFMSoftware
            // 
            resources.ApplyResources(this.barButtonItemStartFMSoftware, "barButtonItemStartFMSoftware");
            this.barButtonItemStartFMSoftware.Id = 34;
            this.barButtonItemStartFMSoftware.Name = "barButtonItemStartFMSoftware";
            // 
            // barButtonItemHistory
            // 
            resources.ApplyResources(this.barButtonItemHistory, "barButtonItemHistory");
            this.barButtonItemHistory.Id = 16;
            this.barButtonItemHistory.Name = "barButtonItemHistory";
            // 
            // barSubItemConfiguration
            // 
            resources.ApplyResources(this.barSubItemConfiguration, "barSubItemConfiguration");
            this.barSubItemConfiguration.Id = 13;
            this.barSubItemConfiguration.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemConfiguration),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemFittingPreferences),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemSoundSetup)});
            this.barSubItemConfiguration.Name = "barSubItemConfiguration";
            // 
            // barButtonItemConfiguration
            // 
            resources.ApplyResources(this.barButtonItemConfiguration, "barButtonItemConfiguration");
            this.barButtonItemConfiguration.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemConfiguration.Glyph")));
            this.barButtonItemConfiguration.Id = 14;
            this.barButtonItemConfiguration.Name = "barButtonItemConfiguration";
            // 
            // barButtonItemFittingPreferences
            // 
            resources.ApplyResources(this.barButtonItemFittingPreferences, "barButtonItemFittingPreferences");
            this.barButtonItemFittingPreferences.Id = 98;
            this.barButtonItemFittingPreferences.Name = "barButtonItemFittingPreferences";
            // 
            // barButtonItemSoundSetup
            // 
            resources.ApplyResources(this.barButtonItemSoundSetup, "barButtonItemSoundSetup");
            this.barButtonItemSoundSetup.Id = 40;
            this.barButtonItemSoundSetup.Name = "barButtonItemSoundSetup";
            // 
            // barSubItemHelp
            // 
            resources.ApplyResources(this.barSubItemHelp, "barSubItemHelp");
            this.barSubItemHelp.Id = 8;
            this.barSubItemHelp.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemHelp),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemHelpContext),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemInstructionMovies),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemElrotoHomePage, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemArgosyHomePage),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemWhatsNew),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemIPfgUpdate),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemInsurance),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemSupportReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemJuniorMode),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDSL5),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemAbout)});
            this.barSubItemHelp.Name = "barSubItemHelp";
            // 
            // barButtonItemHelp
            // 
            resources.ApplyResources(this.barButtonItemHelp, "barButtonItemHelp");
            this.barButtonItemHelp.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemHelp.Glyph")));
            this.barButtonItemHelp.Id = 10;
            this.barButtonItemHelp.Name = "barButtonItemHelp";
            // 
            // barButtonItemHelpContext
            // 
            resources.ApplyResources(this.barButtonItemHelpContext, "barButtonItemHelpContext");
            this.barButtonItemHelpContext.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemHelpContext.Glyph")));
            this.barButtonItemHelpContext.Id = 11;
            this.barButtonItemHelpContext.Name = "barButtonItemHelpContext";
            // 
            // barButtonItemInstructionMovies
            // 
            resources.ApplyResources(this.barButtonItemInstructionMovies, "barButtonItemInstructionMovies");
            this.barButtonItemInstructionMovies.Id = 89;
            this.barButtonItemInstructionMovies.Name = "barButtonItemInstructionMovies";
            // 
            // barButtonItemElrotoHomePage
            // 
            resources.ApplyResources(this.barButtonItemElrotoHomePage, "barButtonItemElrotoHomePage");
            this.barButtonItemElrotoHomePage.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemElrotoHomePage.Glyph")));
            this.barButtonItemElrotoHomePage.Id = 52;
            this.barButtonItemElrotoHomePage.Name = "barButtonItemElrotoHomePage";
            this.barButtonItemElrotoHomePage.Tag = "\"http://www.vendor-home.example\"";
            // 
            // barButtonItemArgosyHomePage
            // 
            resources.ApplyResources(this.barButtonItemArgosyHomePage, "barButtonItemArgosyHomePage");
            this.barButtonItemArgosyHomePage.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemArgosyHomePage.Glyph")));
            this.barButtonItemArgosyHomePage.Id = 90;
            this.barButtonItemArgosyHomePage.Name = "barButtonItemArgosyHomePage";
            this.barButtonItemArgosyHomePage.Tag = "\"http://www.partner-home.example\"";
            // 
            // barButtonItemWhatsNew
            // 
            resources.ApplyResources(this.barButtonItemWhatsNew, "barButtonItemWhatsNew");
            this.barButtonItemWhatsNew.Id = 111;
            this.barButtonItemWhatsNew.Name = "barButtonItemWhatsNew";
            // 
            // barButtonItemIPfgUpdate
            // 
            resources.ApplyResources(this.barButtonItemIPfgUpdate, "barButtonItemIPfgUpdate");
            this.barButtonItemIPfgUpdate.Id = 96;
            this.barButtonItemIPfgUpdate.Name = "barButtonItemIPfgUpdate";
            this.barButtonItemIPfgUpdate.Tag = "http://www.coverage-info.example";
            // 
            // barButtonItemInsurance
            // 
            resources.ApplyResources(this.barButtonItemInsurance, "barButtonItemInsurance");
            this.barButtonItemInsurance.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemInsurance.Glyph")));
            this.barButtonItemInsurance.Id = 124;
            this.barButtonItemInsurance.Name = "barButtonItemInsurance";
            this.barButtonItemInsurance.Tag = "\"http://www.coverage-info.example\"";
            // 
            // barButtonItemRegistration
            // 
            resources.ApplyResources(this.barButtonItemRegistration, "barButtonItemRegistration");
            this.barButtonItemRegistration.Id = 59;
            this.barButtonItemRegistration.Name = "barButtonItemRegistration";
            // 
            // barButtonItemSupportReport
            // 
            resources.ApplyResources(this.barButtonItemSupportReport, "barButtonItemSupportReport");
            this.barButtonItemSupportReport.Id = 119;
            this.barButtonItemSupportReport.Name = "barButtonItemSupportReport";
            // 
            // barSubItemJuniorMode
            // 
            resources.ApplyResources(this.barSubItemJuniorMode, "barSubItemJuniorMode");
            this.barSubItemJuniorMode.Id = 115;
            this.barSubItemJuniorMode.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemAboutJuniorMode),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemJuniorModeReferences)});
            this.barSubItemJuniorMode.Name = "barSubItemJuniorMode";
            // 
            // barButtonItemAboutJuniorMode
            // 
            resources.ApplyResources(this.barButtonItemAboutJuniorMode, "barButtonItemAboutJuniorMode");
            this.barButtonItemAboutJuniorMode.Id = 113;
            this.barButtonItemAboutJuniorMode.Name = "barButtonItemAboutJuniorMode";
            // 
            // barButtonItemJuniorModeReferences
            // 
            resources.ApplyResources(this.barButtonItemJuniorModeReferences, "barButtonItemJuniorModeReferences");
            this.barButtonItemJuniorModeReferences.Id = 116;
            this.barButtonItemJuniorModeReferences.Name = "barButtonItemJuniorModeReferences";
            // 
            // barButtonItemDSL5
            // 
            resources.ApplyResources(this.barButtonItemDSL5, "barButtonItemDSL5");
            this.barButtonItemDSL5.Id = 88;
            this.barButtonItemDSL5.Name = "barButtonItemDSL5";
            // 
            // barButtonItemAbout
            // 
            resources.ApplyResources(this.barButtonItemAbout, "barButtonItemAbout");
            this.barButtonItemAbout.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemAbout.Glyph")));
            this.barButtonItemAbout.Id = 12;
            this.barButtonItemAbout.Name = "barButtonItemAbout";
            // 
            // barSwitchWizard
            // 
            this.barSwitchWizard.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.barSwitchWizard.Appearance.Options.UseBackColor = true;
            this.barSwitchWizard.BarName = "Custom 2";
            this.barSwitchWizard.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
            this.barSwitchWizard.DockCol = 1;
            this.barSwitchWizard.DockRow = 0;
            this.barSwitchWizard.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barSwitchWizard.FloatLocation = new System.Drawing.Point(196, 175);
            this.barSwitchWizard.Offset = 10000;
            this.barSwitchWizard.OptionsBar.AllowQuickCustomization = false;
            this.barSwitchWizard.OptionsBar.DisableClose = true;
            this.barSwitchWizard.OptionsBar.DisableCustomization = true;
            this.barSwitchWizard.OptionsBar.DrawDragBorder = false;
            this.barSwitchWizard.OptionsBar.DrawSizeGrip = true;
            resources.ApplyResources(this.barSwitchWizard, "barSwitchWizard");
            this.barSwitchWizard.Visible = false;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.barDockControlTop, null);

            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.barDockControlBottom, null);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.barDockControlLeft, null);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.barDockControlRight, null);
            // 
            // barButtonItemHomologation
            // 
            resources.ApplyResources(this.barButtonItemHomologation, "barButtonItemHomologation");
            this.barButtonItemHomologation.Id = 7;
            this.barButtonItemHomologation.Name = "barButtonItemHomologation";
            // 
            // barButtonItemCableOverview
            // 
            resources.ApplyResources(this.barButtonItemCableOverview, "barButtonItemCableOverview");
            this.barButtonItemCableOverview.Id = 44;
            this.barButtonItemCableOverview.Name = "barButtonItemCableOverview";
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 58;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barButtonItemSwitchToWizardMode
            // 
            resources.ApplyResources(this.barButtonItemSwitchToWizardMode, "barButtonItemSwitchToWizardMode");
            this.barButtonItemSwitchToWizardMode.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemSwitchToWizardMode.Glyph")));
            this.barButtonItemSwitchToWizardMode.Id = 82;
            this.barButtonItemSwitchToWizardMode.Name = "barButtonItemSwitchToWizardMode";
            this.barButtonItemSwitchToWizardMode.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // barListItem1
            // 
            resources.ApplyResources(this.barListItem1, "barListItem1");
            this.barListItem1.Id = 83;
            this.barListItem1.Name = "barListItem1";
            // 
            // barSubItem5
            // 
            resources.ApplyResources(this.barSubItem5, "barSubItem5");
            this.barSubItem5.Id = 85;
            this.barSubItem5.Name = "barSubItem5";
            // 
            // barButtonItem1
            // 
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            this.barButtonItem1.Id = 87;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // barButtonItem2
            // 
            resources.ApplyResources(this.barButtonItem2, "barButtonItem2");
            this.barButtonItem2.Id = 95;
            this.barButtonItem2.Name = "barButtonItem2";
            // 
            // barButtonItem3
            // 
            resources.ApplyResources(this.barButtonItem3, "barButtonItem3");
            this.barButtonItem3.Id = 97;
            this.barButtonItem3.Name = "barButtonItem3";
            // 
            // barButtonItem4
            // 
            resources.ApplyResources(this.barButtonItem4, "barButtonItem4");
            this.barButtonItem4.Id = 110;
            this.barButtonItem4.Name = "barButtonItem4";
            // 
            // barButtonItemWFD
            // 
            resources.ApplyResources(this.barButtonItemWFD, "barButtonItemWFD");
            this.barButtonItemWFD.Id = 112;
            this.barButtonItemWFD.Name = "barButtonItemWFD";
            this.barButtonItemWFD.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // barButtonItem5
            // 
            resources.ApplyResources(this.barButtonItem5, "barButtonItem5");
            this.barButtonItem5.Id = 118;
            this.barButtonItem5.Name = "barButtonItem5";
            // 
            // barListItem2
            // 
            resources.ApplyResources(this.barListItem2, "barListItem2");
            this.barListItem2.Id = 121;
            this.barListItem2.Name = "barListItem2";
            // 
            // barButtonItemCustomMode
            // 
            resources.ApplyResources(this.barButtonItemCustomMode, "barButtonItemCustomMode");
            this.barButtonItemCustomMode.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barButtonItemCustomMode.Id = 122;
            this.barButtonItemCustomMode.Name = "barButtonItemCustomMode";
            this.barButtonItemCustomMode.Tag = "Custom";
            // 
            // barButtonItemCustomFittingPreferences
            // 
            resources.ApplyResources(this.barButtonItemCustomFittingPreferences, "barButtonItemCustomFittingPreferences");
            this.barButtonItemCustomFittingPreferences.Id = 123;
            this.barButtonItemCustomFittingPreferences.Name = "barButtonItemCustomFittingPreferences";
            // 
            // imageSetModes
            // 
            this.imageSetModes.Images.AddRange(new System.Drawing.Image[] {
            ((System.Drawing.Image)(resources.GetObject("imageSetModes.Images"))),
            ((System.Drawing.Image)(resources.GetObject("imageSetModes.Images1"))),
            ((System.Drawing.Image)(resources.GetObject("imageSetModes.Images2"))),
            ((System.Drawing.Image)(resources.GetObject("imageSetModes.Images3"))),
            ((System.Drawing.Image)(resources.GetObject("imageSetModes.Images4"))),
            ((System.Drawing.Image)(resources.GetObject("imageSetModes.Images5")))});
            this.imageSetModes.ImageSize = new System.Drawing.Size(112, 24);
            // 
            // mainToolBar
            // 
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.mainToolBar, null);
            resources.ApplyResources(this.mainToolBar, "mainToolBar");
            this.mainToolBar.Name = "mainToolBar";
            // 
            // statusBar
            // 
            resources.ApplyResources(this.statusBar, "statusBar");
            this.statusBar.BackColor = System.Drawing.Color.Transparent;
            this.statusBar.BoldFont = true;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.statusBar, null);
            this.statusBar.Name = "statusBar";
            // 
            // buttonSaviaInsight
            // 
            resources.ApplyResources(this.buttonSaviaInsight, "buttonSaviaInsight");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.buttonSaviaInsight, "Start Insight");
            this.buttonSaviaInsight.IsCircle = false;
            this.buttonSaviaInsight.Name = "buttonSaviaInsight";
            this.buttonSaviaInsight.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // pictureBoxLogo
            // 
            this.pictureBoxLogo.BackColor = System.Drawing.Color.Transparent;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.pictureBoxLogo, null);
            resources.ApplyResources(this.pictureBoxLogo, "pictureBoxLogo");
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.TabStop = false;
            // 
            // infoToolBar
            // 
            resources.ApplyResources(this.infoToolBar, "infoToolBar");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.infoToolBar, null);
            this.infoToolBar.Name = "infoToolBar";
            // 
            // mediaToolBar
            // 
            this.mediaToolBar.BackColor = System.Drawing.Color.Transparent;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.mediaToolBar, null);
            resources.ApplyResources(this.mediaToolBar, "mediaToolBar");
            this.mediaToolBar.Name = "mediaToolBar";
            // 
            // navigationPanel
            // 
            this.navigationPanel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.navigationPanel, "navigationPanel");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.navigationPanel, null);
            this.navigationPanel.Name = "navigationPanel";
            // 
            // formPanel
            // 
            resources.ApplyResources(this.formPanel, "formPanel");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.formPanel, null);
            this.formPanel.Name = "formPanel";
            // 
            // defaultLookAndFeel1
            // 
            this.defaultLookAndFeel1.LookAndFeel.SkinName = "Office 2007 Silver";
            // 
            // toolTip1
            // 
            this.toolTip1.ShowAlways = true;
            // 
            // defaultBarAndDockingController1
            // 
            this.defaultBarAndDockingController1.Controller.AppearancesBar.Bar.BackColor = System.Drawing.Color.Transparent;
            this.defaultBarAndDockingController1.Controller.AppearancesBar.Bar.Options.UseBackColor = true;
            this.defaultBarAndDockingController1.Controller.AppearancesBar.Dock.BackColor = System.Drawing.Color.LightGray;
            this.defaultBarAndDockingController1.Controller.AppearancesBar.Dock.Options.UseBackColor = true;
            this.defaultBarAndDockingController1.Controller.AppearancesBar.MainMenu.BackColor = System.Drawing.Color.Transparent;
            this.defaultBarAndDockingController1.Controller.AppearancesBar.MainMenu.Options.UseBackColor = true;
            this.defaultBarAndDockingController1.Controller.AppearancesBar.SubMenu.SideStrip.BackColor = System.Drawing.Color.LightGray;
            this.defaultBarAndDockingController1.Controller.AppearancesBar.SubMenu.SideStrip.Options.UseBackColor = true;
            this.defaultBarAndDockingController1.Controller.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
            this.defaultBarAndDockingController1.Controller.LookAndFeel.UseDefaultLookAndFeel = false;
            this.defaultBarAndDockingController1.Controller.PaintStyleName = "OfficeXP";
            // 
            // faLogExtenderProvider1
            // 
            this.faLogExtenderProvider1.Description = "Standard Ipfg";
            // 
            // StdFormContainer
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.frameControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this, "Ipfg standard form");
            this.Name = "StdFormContainer";
            this.frameControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuModes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonSaviaInsight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultBarAndDockingController1.Controller)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Container created first in InitializeComponent; the components that receive it are
        /// disposed through it in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Host in which the selected fitting form is placed, exposed to the base class through
        /// FormPanel; the curtain covers it during form swaps.
        /// </summary>
        private System.Windows.Forms.Panel formPanel;
        private NavigationPanel navigationPanel;
        private InfoToolBar infoToolBar;
        /// <summary>
        /// Owns the main menu bar, the hidden barSwitchWizard bar and every menu item, and is
        /// attached to this control as its form.
        /// </summary>
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarSubItem barSubItemFile;
        private DevExpress.XtraBars.BarSubItem barItemFitting;
        /// <summary>
        /// The main menu bar, exposed to the base class as MainMenuBar.
        /// </summary>
        private DevExpress.XtraBars.Bar barMainMenu;
        private DevExpress.XtraBars.BarButtonItem barButtonItemHomologation;
        private DevExpress.XtraBars.BarButtonItem barButtonItemExit;
        private DevExpress.XtraBars.BarSubItem barSubItemHelp;
        private DevExpress.XtraBars.BarButtonItem barButtonItemHelp;
        private DevExpress.XtraBars.BarButtonItem barButtonItemHelpContext;
        private DevExpress.XtraBars.BarButtonItem barButtonItemAbout;
        private DevExpress.XtraBars.BarButtonItem barButtonItemConfiguration;
        private DevExpress.XtraBars.BarSubItem barSubItemConfiguration;
        private DevExpress.XtraBars.BarSubItem barSubItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItemHistory;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
        private DevExpress.XtraBars.BarButtonItem barButtonItemImport;
        private DevExpress.XtraBars.BarSubItem barSubitemHearingSystem;
        private DevExpress.XtraBars.BarButtonItem barButtonItemHiOptions;
        private DevExpress.XtraBars.BarButtonItem barButtonItemMuteRight;
        private DevExpress.XtraBars.BarButtonItem barButtonItemMuteLeft;
        private DevExpress.XtraBars.BarButtonItem barButtonItemActivate;
        private DevExpress.XtraBars.BarButtonItem barButtonItemSave;
        private DevExpress.XtraBars.BarButtonItem barButtonItemOnlineActivation;
        private DevExpress.XtraBars.BarButtonItem barButtonItemMeasurementSettings;
        private DevExpress.XtraBars.BarButtonItem barButtonItemUndo;
        private DevExpress.XtraBars.BarButtonItem barButtonItemRedo;
        private DevExpress.XtraBars.BarButtonItem barButtonItemAcousticalParameters;
        private DevExpress.XtraBars.BarButtonItem barButtonItemRecalculate;
        private DevExpress.XtraBars.BarButtonItem barButtonItemStartFMSoftware;
        private DevExpress.XtraBars.BarButtonItem barButtonItemLabOptions;
        private DevExpress.XtraBars.BarButtonItem barButtonItemFeatureDump;
        private DevExpress.XtraBars.BarButtonItem barButtonItemShapeDump;
        private DevExpress.XtraBars.BarButtonItem barButtonItemDetect;
        private DevExpress.XtraBars.BarButtonItem barButtonItemProgramOptions;
        private DevExpress.XtraBars.BarButtonItem barButtonItemPrint;
        private DevExpress.XtraBars.BarButtonItem barButtonItemSoundSetup;
        private DevExpress.XtraBars.BarButtonItem barButtonItemCableOverview;
        private DevExpress.XtraBars.BarSubItem barSubItemCableOverview;
        /// <summary>
        /// The Noah submenu, shown only under Noah2.
        /// </summary>
        private DevExpress.XtraBars.BarSubItem barSubItemNoah;
        private DevExpress.XtraBars.BarButtonItem barButtonItemNoahClient;
        private DevExpress.XtraBars.BarButtonItem barButtonItemNoahAudiogram;
        private DevExpress.XtraBars.BarButtonItem barButtonItemNoahManufacturer;
        private DevExpress.XtraBars.BarButtonItem barButtonItemNoahMeasurement;
        private DevExpress.XtraBars.BarButtonItem barButtonItemNoahJournal;
        private DevExpress.XtraBars.BarButtonItem barButtonItemNoahExit;
        private DevExpress.XtraBars.BarButtonItem barButtonItemElrotoHomePage;
        private DevExpress.XtraBars.BarButtonItem barButtonItemNoahInsertionGain;
        private System.Windows.Forms.PictureBox pictureBoxLogo;
        private DevExpress.XtraBars.BarButtonItem barButtonItemExchangeAMM;
        private DevExpress.XtraBars.BarButtonItem barButtonItemFirmwareUpgrade;
        /// <summary>
        /// The Insight button. Its visibility is recomputed on each UI update from the feature
        /// check and the NHS configuration.
        /// </summary>
        private RoundButton buttonSaviaInsight;
        private DevExpress.XtraBars.BarButtonItem barButtonItemSendFittingActionLogFile;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItemRegistration;
        private DevExpress.XtraBars.BarSubItem barButtonItemSendFittingActionLogs2;
        private DevExpress.XtraBars.BarSubItem barButtonItemExport2;
        private DevExpress.XtraBars.BarButtonItem barButtonItemExportToNoah;
        private DevExpress.XtraBars.BarSubItem barSubItem3;
        private DevExpress.XtraBars.BarButtonItem barButtonItemSendFittingStatusAnonymized;
        private DevExpress.XtraBars.BarButtonItem barButtonItemSendFittingStatusNotAnonymized;
        private DevExpress.XtraBars.BarSubItem barSubItem4;
        private DevExpress.XtraBars.BarButtonItem barButtonItemExportFittingStatusAnonymized;
        private DevExpress.XtraBars.BarButtonItem barButtonItemExportFittingStatusNotAnonymized;
        /// <summary>
        /// Parent of the toolbars, the navigation panel and formPanel. Its Resize event drives the
        /// layout methods.
        /// </summary>
        private FrameControl frameControl;
        private MainToolBar mainToolBar;
        private StatusBar statusBar;
        private DevExpress.XtraBars.Bar barSwitchWizard;
        private DevExpress.XtraBars.BarButtonItem barButtonItemSwitchToWizardMode;
        private DevExpress.XtraBars.BarListItem barListItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItemPrintSetup;
        private System.Windows.Forms.ToolTip toolTip1;
        private DevExpress.XtraBars.BarSubItem barSubItem5;
        private DevExpress.XtraBars.BarButtonItem barButtonItemImportAudiologicalData;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItemDSL5;
        private DevExpress.XtraBars.BarButtonItem barButtonItemInstructionMovies;
        private DevExpress.XtraBars.BarButtonItem barButtonItemArgosyHomePage;
        private DevExpress.XtraBars.BarButtonItem barButtonItemCopyRL;
        private DevExpress.XtraBars.BarButtonItem barButtonItemCopyLR;
        private DevExpress.XtraBars.BarButtonItem barButtonItemImportSettings;
        private DevExpress.XtraBars.BarButtonItem barButtonItemExportSettings;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItemIPfgUpdate;
        private DevExpress.XtraBars.BarButtonItem barButtonItemFittingPreferences;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        /// <summary>
        /// Fitting-mode button. Its image index and caption are set by CheckFittingMode, and
        /// clicking anywhere on it opens popupMenuModes.
        /// </summary>
        private ZalleRo.AppPlatform.Gui.ToolBarButton buttonFittingMode;
        private DevExpress.XtraBars.BarButtonItem barButtonItemAccessoriesUpgrade;
        private DevExpress.XtraBars.BarButtonItem barButtonItemAccessoriesSynchronization;
        private DevExpress.XtraBars.BarButtonItem barButtonItemAccessoriesOptions;
        private DevExpress.XtraBars.DefaultBarAndDockingController defaultBarAndDockingController1;
        private PopupMenu popupMenuModes;
        private DevExpress.XtraBars.BarButtonItem barButtonItemStandardMode;
        private DevExpress.XtraBars.BarButtonItem barButtonItemJuniorBabyMode;
        private DevExpress.XtraBars.BarButtonItem barButtonItemJuniorChildMode;
        private DevExpress.XtraBars.BarButtonItem barButtonItemWizardMode;
        /// <summary>
        /// Six mode images of 112 by 24 pixels, indexed 0 to 5 by CheckFittingMode.
        /// </summary>
        private ImageSet imageSetModes;
        private DevExpress.XtraBars.BarButtonItem barButtonItemWhatsNew;
        private DevExpress.XtraBars.BarButtonItem barButtonItem4;
        /// <summary>
        /// Assigns fitting-action logging texts to controls; null texts are set for the layout
        /// containers.
        /// </summary>
        private IpfgFittingLogging.FALogExtenderProvider faLogExtenderProvider1;
        /// <summary>
        /// Positioned and sized only by LayoutToolBars.
        /// </summary>
        private MediaToolBar mediaToolBar;
        /// <summary>
        /// Its bounds anchor PosForWFDSpeechBubble.
        /// </summary>
        private StatusToolBar statusToolBar;
        private FLogToolBar fLogToolBar;
        private DevExpress.XtraBars.BarButtonItem barButtonItemWFD;
        private DevExpress.XtraBars.BarButtonItem barButtonItemAboutJuniorMode;
        private DevExpress.XtraBars.BarButtonItem barButtonItemProgramManager;
        private DevExpress.XtraBars.BarSubItem barSubItemJuniorMode;
        private DevExpress.XtraBars.BarButtonItem barButtonItemJuniorModeReferences;
        /// <summary>
        /// A check item rather than a plain button, so the plain-mode command can show an on or off
        /// state.
        /// </summary>
        private DevExpress.XtraBars.BarCheckItem barButtonItemPlainMode;
        private DevExpress.XtraBars.BarButtonItem barButtonItemSupportReport;
        private DevExpress.XtraBars.BarButtonItem barButtonItem5;
        private DevExpress.XtraBars.BarButtonItem barButtonItemJuniorTeenMode;
        private DevExpress.XtraBars.BarListItem barListItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItemCustomMode;
        private DevExpress.XtraBars.BarButtonItem barButtonItemCustomFittingPreferences;
        private DevExpress.XtraBars.BarButtonItem barButtonItemInsurance;
    }
}
