/*
 * Hosts the guided fitting wizard as a full-size container: it builds a menu bar and a frame of
 * wizard controls, binds menu items to application commands, and lets WizNavigation drive which
 * fitting step is shown in formPanel. Requests for ordinary form types are translated through
 * FormMap into wizard step types before navigation picks one. A floating instructions window is
 * toggled from the help button, the help menu check item and OnHelp, and every path goes through
 * ShowInstructions and its one shared field. Each UI update re-checks the active fitting mode and
 * leaves the wizard for the standard container when that mode is not Standard. Enter is
 * intercepted at two message hooks and moves the wizard to its next step.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using ZalleRo.AppPlatform;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppPlatform.NoahIntegration;
using ZalleRo.AppFramework.Utils;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;
using PictureBox = System.Windows.Forms.PictureBox;

namespace ZalleRo.FittingApp.Fentanix {
  public class WizFormContainer : FormContainerBase {
    /// <summary>
    /// Screen position the user last moved the instructions window to; Point.Empty means it was
    /// never moved, and the window then opens at the frame's corner.
    /// </summary>
    Point                          _formInstructionsUserLocation = Point.Empty;
    /// <summary>
    /// Open colour theme picker, or null when none is open; it keeps the picker to a single
    /// instance.
    /// </summary>
    ZalleRo.AppPlatform.Gui.FormColorThemePicker _formColorPicker;
    /// <summary>
    /// Open instructions window, or null when it is closed; this null test is the shared state that
    /// the help button, the help menu check item and ShowInstructions all read.
    /// </summary>
    FormWizInstructions            _formInstructions;
    /// <summary>
    /// Holds GuiConfig.OnlineActivation from before OnWakeUp forced it on, so OnSleep can put it
    /// back.
    /// </summary>
    bool                           _savedOnlineActivation;
    /// <summary>
    /// Set while CheckFittingMode runs, so that a nested call made during its message box or
    /// container switch returns at once.
    /// </summary>
    bool                           _inCheckFittingMode;

    private System.ComponentModel.IContainer components;
    private DevExpress.XtraBars.PopupMenu popupMenuActivate;
    private DevExpress.XtraBars.BarManager barManager1;
    private DevExpress.XtraBars.BarDockControl barDockControlTop;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
    private DevExpress.XtraBars.BarDockControl barDockControlRight;
    private DevExpress.XtraBars.BarSubItem barSubItemFile;
    private DevExpress.XtraBars.BarSubItem barItemFitting;
    private DevExpress.XtraBars.Bar barMainMenu;
    private DevExpress.XtraBars.BarButtonItem barButtonItemFittingTools;
    private DevExpress.XtraBars.BarButtonItem barButtonItemHomologation;
    private DevExpress.XtraBars.BarAndDockingController barAndDockingController1;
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
    private DevExpress.XtraBars.BarButtonItem barButtonItemReportDesigner;
    private DevExpress.XtraBars.BarButtonItem barButtonItemCableOverview;
    private DevExpress.XtraBars.BarSubItem barSubItemView;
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
    private FrameControl frameControl;
    private WizNavigation wizNavigation;
    private WizToolBar wizToolBar;
    private DevExpress.XtraBars.BarEditItem barEditItemColorTheme;
    private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit repositoryItemColorEdit1;
    private DevExpress.XtraBars.BarButtonItem barButtonItemThemColors;
    private DevExpress.XtraBars.Bar barSwitchWizard;
    private DevExpress.XtraBars.BarButtonItem barButtonItemSwitchToStandardMode;
    private WizNavigationPanel wizNavigationPanel;
    private ZalleRo.AppPlatform.Gui.ToolBarButton tbHelp;
    private ToolBarImageSet toolBarImageSet1;
    private System.Windows.Forms.ToolTip toolTip1;
    private DevExpress.XtraBars.BarCheckItem barCheckItemShowInstructions;
    private ZalleRo.AppPlatform.Gui.Label labelTitle;
    private System.Windows.Forms.Panel wizPanel;
    private System.Windows.Forms.Panel formPanel;
    private System.Windows.Forms.Panel toolPanel;
    private ZalleRo.AppPlatform.Gui.Button toolButton1;
    private ZalleRo.AppPlatform.Gui.Button toolButton2;
    private ZalleRo.AppPlatform.Gui.Button toolButton3;
    private DevExpress.XtraBars.BarButtonItem barButtonItemAccessoriesUpgrade;
    private DevExpress.XtraBars.BarButtonItem barButtonItemSendFittingActionLogFile;
    private DevExpress.XtraBars.BarButtonItem barButtonItemGalbeRioUpdate;
    private DevExpress.XtraBars.BarSubItem barSubItem5;
    private ZalleRo.AppPlatform.Gui.ToolBarButton buttonFittingMode;
    private ZalleRo.AppPlatform.Gui.ImageSet imageSetModes;
    private ZalleRo.AppPlatform.Gui.PopupMenu popupMenuModes;
    private DevExpress.XtraBars.BarButtonItem barButtonItemStandardMode;
    private DevExpress.XtraBars.BarButtonItem barButtonItemJuniorBabyMode;
    private DevExpress.XtraBars.BarButtonItem barButtonItemJuniorChildMode;
    private DevExpress.XtraBars.BarButtonItem barButtonItemWizardMode;
    private ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.FALogExtenderProvider faLogExtenderProvider1;
    private StatusBar statusBar;
    private StatusToolBar statusToolBar;
    private ZalleRo.AppPlatform.Gui.Button toolButton4;
    private DevExpress.XtraBars.BarButtonItem barButtonItemSupportReport;
    private DevExpress.XtraBars.BarButtonItem barButtonItem1;
    private DevExpress.XtraBars.BarButtonItem barButtonItemJuniorTeenMode;
    private DevExpress.XtraBars.BarButtonItem barButtonItemCustomMode;
    private DevExpress.XtraBars.BarButtonItem barButtonItemInsurance;
    private DevExpress.XtraBars.BarButtonItem barButtonItemArgosyHomePage;
    
    #region Construction and Disposal

    public WizFormContainer() {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();

      // Filling the parent lets the frame, the menu bar and the wizard panels take the whole host
      // area.
      this.Dock = DockStyle.Fill;
      Text = "WizFormContainer";
      // Registering the tool tip lets the shared GuiTools helper use it for controls in this
      // container.
      GuiTools.RegisterToolTip(toolTip1);
    }

    public override Rectangle PosForWFDSpeechBubble {
      // statusToolBar is a child of frameControl, so its Bounds are in frameControl's client
      // coordinates and have to be mapped through frameControl, not through this container, to get
      // a screen rectangle.
      get { return frameControl.RectangleToScreen(statusToolBar.Bounds); }
    }



    /// <summary>
    /// Turns the requested form type into a wizard step: MapForm gives the candidate step types and
    /// GetValidFormType picks one. A null request, or a type that maps to nothing, reaches
    /// SelectInitialFittingStep as null.
    /// </summary>
    protected override void OnSelectInitialForm(Type formType) {
      base.OnSelectInitialForm(formType);

      if (formType != null) {
        formType = GetValidFormType(MapForm(formType));
      }
      wizNavigation.SelectInitialFittingStep(formType);
    }

    /// <summary>
    /// Returns null for a null or empty candidate array, so WizNavigation is only asked to choose
    /// from at least one type.
    /// </summary>
    Type GetValidFormType(Type[] formTypes) {
      if (formTypes != null && formTypes.Length > 0) {
        return wizNavigation.GetValidFormType(formTypes);
      } else {
        return null;
      }
    }

    protected override void OnFormSelected(FormSelectedEventArgs e) {
      base.OnFormSelected (e);

      // Clear command history after selecting new form
      Commands.Post(Commands.CmdClearCommandHistory);

    }

    /// <summary>
    /// These overrides give the base container the panel that hosts the step forms, the main menu
    /// bar and the logo box.
    /// </summary>
    protected override Control FormPanel {
      get { return formPanel; }
    }

    protected override Bar MainMenuBar {
      get { return barMainMenu; }
    }

    protected override PictureBox PictureBoxLogo {
      get { return pictureBoxLogo; }
    }


    /// <summary>
    /// <para>Initialize menues and set up command triggers.</para>
    /// </summary>
    protected override void OnInitialize() {
      
      // The base class runs first, so its own initialisation is done before this container adds
      // its command triggers.
      base.OnInitialize();

      ChinookConfig.IsDevelopmentVersion();

      OperatingSystem osInfo = Environment.OSVersion;
      bool isNoah      = CommonData.IsNoah;

      // On platforms other than Win32NT the submenu shadow is switched off.
      if (osInfo.Platform != PlatformID.Win32NT)  {  // Win 95 unterstuetzt den Schatten nicht!!!
        barAndDockingController1.PropertiesBar.SubmenuHasShadow = false;
      }
      #region NOAH-Menu
      // All seven items fire the same CmdNoah2 command, and the HIMSAButton value stored in each
      // Tag is the only thing set here that tells them apart. Without IsNoah2 the whole submenu is
      // hidden and left unbound.
      if (CommonData.IsNoah2) {
        barButtonItemNoahClient.Tag = HIMSAButton.AktuellerClient;
        barButtonItemNoahAudiogram.Tag = HIMSAButton.AktuellerAudiogramm;
        barButtonItemNoahManufacturer.Tag = HIMSAButton.Hersteller;
        barButtonItemNoahMeasurement.Tag = HIMSAButton.Messplatz;
        barButtonItemNoahInsertionGain.Tag = HIMSAButton.EinstaErgebnisse;
        barButtonItemNoahJournal.Tag = HIMSAButton.Journal;
        barButtonItemNoahExit.Tag = HIMSAButton.BeendenSFO;
        Commands.AddTriggerItems(Commands.CmdNoah2,
          barButtonItemNoahClient,
          barButtonItemNoahAudiogram,
          barButtonItemNoahManufacturer,
          barButtonItemNoahMeasurement,
          barButtonItemNoahInsertionGain,
          barButtonItemNoahJournal,
          barButtonItemNoahExit);
      } else {
        SetVisibility(barSubItemNoah, false);
      }
      #endregion

      // Import and export-to-Noah are hidden when CommonData.IsNoah is set, but they are still
      // bound to their commands below.
      SetVisibility(barButtonItemImport, !isNoah);
      SetVisibility(barButtonItemExportToNoah, !isNoah);

      #region File
      Commands.AddTriggerItem(Commands.CmdImport, barButtonItemImport);
      Commands.AddTriggerItem(Commands.CmdExportFittingStatusAnonymized, barButtonItemExportFittingStatusAnonymized);
      Commands.AddTriggerItem(Commands.CmdExportFittingStatusNotAnonymized, barButtonItemExportFittingStatusNotAnonymized);
      Commands.AddTriggerItem(Commands.CmdExportToNoah, barButtonItemExportToNoah);
      Commands.AddTriggerItem(Commands.CmdSendFittingActionLogs, barButtonItemSendFittingActionLogFile);
      Commands.AddTriggerItem(Commands.CmdSendFittingStatusAnonymized, barButtonItemSendFittingStatusAnonymized);
      Commands.AddTriggerItem(Commands.CmdSendFittingStatusNotAnonymized, barButtonItemSendFittingStatusNotAnonymized);
      Commands.AddTriggerItem(Commands.CmdAppExit, barButtonItemExit);
      Commands.AddTriggerItem(Commands.CmdPrint, barButtonItemPrint);

      #endregion
      #region Configuration
      SetVisibility(barButtonItemThemColors, GuiConfig.ThemeColorsEnabled);
      Commands.AddTriggerItem(Commands.CmdEditConfig, barButtonItemConfiguration);
      Commands.AddTriggerItem(Commands.CmdSoundSetup, barButtonItemSoundSetup);
      #endregion

      #region Hearing system
      Commands.AddTriggerItem(Commands.CmdMuteHiRight, barButtonItemMuteRight);
      Commands.AddTriggerItem(Commands.CmdMuteHiLeft, barButtonItemMuteLeft);
      Commands.AddTriggerItem(Commands.CmdFirmwareUpgrade, barButtonItemFirmwareUpgrade);
      Commands.AddTriggerItem(Commands.CmdAccessoriesUpgrade, barButtonItemAccessoriesUpgrade);
      #endregion

      #region Help
      // Only one of the two home-page items is shown. Both are bound to CmdProductWebsite, and
      // each carries its own string in Tag. In the IsArgosy branch the update and cable overview
      // items are hidden as well.
      if (ChinookConfig.IsArgosy()) {
        SetVisibility(barButtonItemArgosyHomePage,   true);
        SetVisibility(barButtonItemElrotoHomePage,   false);
        SetVisibility(barButtonItemGalbeRioUpdate,       false);
        SetVisibility(barButtonItemCableOverview,    false);
      } else {
        SetVisibility(barButtonItemElrotoHomePage,   true);
        SetVisibility(barButtonItemArgosyHomePage,   false);
      }
      // The insurance item is always hidden here, though it is still bound to CmdInsuranceWebsite.
      SetVisibility(barButtonItemInsurance,        false);
      Commands.AddTriggerItem(Commands.CmdShowCableOverview, barButtonItemCableOverview);
      Commands.AddTriggerItem(Commands.CmdProductWebsite, barButtonItemElrotoHomePage);
      Commands.AddTriggerItem(Commands.CmdProductWebsite, barButtonItemArgosyHomePage);
      Commands.AddTriggerItem(Commands.CmdAbout, barButtonItemAbout);
      Commands.AddTriggerItem(Commands.CmdRegistration, barButtonItemRegistration);     
      Commands.AddTriggerItem(Commands.CmdInsuranceWebsite, barButtonItemInsurance);
      Commands.AddTriggerItem(Commands.CmdSupportReport, barButtonItemSupportReport);     
      Commands.AddTriggerItem(Commands.CmdIPfgUpdate, barButtonItemGalbeRioUpdate);     
    #endregion
      #region Wizard
      // The mode items sit in the drop-down menu of buttonFittingMode, and the wizard item selects
      // this container.
      Commands.AddTriggerItem(Commands.CmdSetStandardFittingMode, barButtonItemStandardMode);
      Commands.AddTriggerItem(Commands.CmdSetCustomFittingMode, barButtonItemCustomMode);
      Commands.AddTriggerItem(Commands.CmdSetJuniorBabyFittingMode, barButtonItemJuniorBabyMode);
      Commands.AddTriggerItem(Commands.CmdSetJuniorChildFittingMode, barButtonItemJuniorChildMode);
      Commands.AddTriggerItem(Commands.CmdSetJuniorTeenFittingMode, barButtonItemJuniorTeenMode);
      Commands.AddTriggerItem(Commands.CmdSelectWizardContainer, barButtonItemWizardMode);
    #endregion

      // wizNavigation must be given its panels before wizNavigationPanel is initialised with it,
      // and before the InstructionsChanged handler can update the title.
      wizNavigation.Initialize(wizPanel, toolPanel);
      wizNavigationPanel.Initialize(wizNavigation);
      wizNavigation.InstructionsChanged += new EventHandler(wizNavigation_InstructionsChanged);
      statusToolBar.Initialize();
      wizToolBar.Initialize();
      statusBar.Initialize();

      // The form map is filled last, at the end of initialisation, and OnSelectInitialForm depends
      // on it through MapForm.
      InitFormMap();
    }

    protected override void OnInitialized() {
      base.OnInitialized();
    }

    /// <summary>
    /// Restores the online activation setting that OnWakeUp saved and hides the instructions window
    /// without closing it. If OnSleep ran before any OnWakeUp, the saved field would still hold its
    /// default of false.
    /// </summary>
    protected override void OnSleep() {
      base.OnSleep ();
      GuiConfig.OnlineActivation = _savedOnlineActivation;
      if (_formInstructions != null) {
        _formInstructions.Visible = false;
      }
    }

    /// <summary>
    /// While the wizard is active, online activation is forced on; the earlier value is kept for
    /// OnSleep. An instructions window that OnSleep hid is shown again.
    /// </summary>
    protected override void OnWakeUp(ContainerTypes prevContainerType) {
      base.OnWakeUp(prevContainerType);
      _savedOnlineActivation = GuiConfig.OnlineActivation;
      GuiConfig.OnlineActivation = true;
      if (_formInstructions != null) {
        _formInstructions.Visible = true;
      }
    }

    protected override void OnUpdateUI(bool firstUpdate) {
      base.OnUpdateUI(firstUpdate);
      // Both the check item and the help button show whether the instructions window is open.
      // Setting Checked raises CheckedChanged, and that handler does nothing when the state
      // already matches.
      barCheckItemShowInstructions.Checked = tbHelp.Pushed = (_formInstructions != null);
      CheckFittingMode();
    }

    protected override void OnUpdateGuiTheme(GuiTheme theme) {
      base.OnUpdateGuiTheme(theme);

      // With a Granada theme the dark theme colour goes through ColorCalculator.AdjustLuminance in
      // Multiply mode; otherwise the PanelLight colour is used. The same colour paints the bar
      // dock area and the submenu side strip.
      Color sideStripColor = GuiTheme.IsGranada(GuiTheme.Current) ? ColorCalculator.AdjustLuminance(GuiTheme.Current.GetColor(ThemeColors.Dark), 800, ColorCalculator.Mode.Multiply) : GuiTheme.Current.GetColor(ThemeColors.PanelLight);
      barAndDockingController1.AppearancesBar.Dock.BackColor = sideStripColor;
      barAndDockingController1.AppearancesBar.SubMenu.SideStrip.BackColor = sideStripColor;
    }
    #endregion

    #region Event handlers

    /// <summary>
    /// F1-style help opens or closes the instructions window through the same toggle as the help
    /// button.
    /// </summary>
    protected override void OnHelp() {
      base.OnHelp();
      ShowInstructions();
    }

    #endregion

    #region Layout


    /// <summary>
    /// Centres the navigation panel vertically once the control's layout is set up;
    /// frameControl_Layout repeats this on every later layout pass.
    /// </summary>
    protected override void InitLayout() {
      LayoutNavigationPanel();
    }

     protected override void OnParentChanged(EventArgs e) {
       base.OnParentChanged(e);

    }

    protected override void ScaleControl(SizeF factor, BoundsSpecified specified) {
      base.ScaleControl(factor, specified);

      // The minimum scroll size is scaled by the same factor as the controls, rounding each axis;
      // for example 800×600 at factor 1.25 becomes 1000×750.
      AutoScrollMinSize = new Size((int)Math.Round(AutoScrollMinSize.Width * factor.Width), (int)Math.Round(AutoScrollMinSize.Height * factor.Height));
    }

    private void frameControl_Layout(object sender, LayoutEventArgs e) {
      LayoutNavigationPanel();
    }

    /// <summary>
    /// Showing or hiding the tool panel changes how much height the form panel may take.
    /// </summary>
    private void toolPanel_VisibleChanged(object sender, EventArgs e) {
      LayoutWizPanel();
    }


    /// <summary>
    /// Any layout of wizPanel resizes the form panel first and then centres the tool bar over the
    /// panel's width.
    /// </summary>
    private void wizPanel_Layout(object sender, LayoutEventArgs e) {
      LayoutWizPanel();
      LayoutToolBar();
    }

    private void toolPanel_Paint(object sender, PaintEventArgs e) {
    }

    #endregion

 #region Event handlers
    /// <summary>
    /// Opens the colour theme picker only when none is open. A second click while it is open does
    /// nothing, and the Closed handler clears the field so a later click can open a new picker.
    /// </summary>
    private void barButtonItemThemColors_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
      if (_formColorPicker == null) {
        _formColorPicker = new FormColorThemePicker();
        MainFrame.Own(_formColorPicker);
        _formColorPicker.Closed += new EventHandler(_formColorPicker_Closed);
        _formColorPicker.Show();
      }
    }

    private void _formColorPicker_Closed(object sender, EventArgs e) {
      _formColorPicker = null;
    }

    #endregion

    #region Instructions

    private void wizNavigation_InstructionsChanged(object sender, EventArgs e) {
      // The first entry of CurrentInstructions is shown as the title over the frame.
      labelTitle.Text = wizNavigation.CurrentInstructions[0];
    }

    /// <summary>
    /// Toggles the window: it creates and shows one when none exists and otherwise closes it, and
    /// _formInstructions_Closed then sets the field back to null. A new window appears where the
    /// user last left one, or else at frameControl's top-left corner in screen coordinates, shifted
    /// 4 pixels left.
    /// </summary>
    void ShowInstructions() {
      if (_formInstructions == null) {
        _formInstructions = new FormWizInstructions(wizNavigation);
        // MainFrame.Own takes ownership of the instructions window.
        MainFrame.Own(_formInstructions);
        // Manual start position is needed so that the DesktopLocation set next is honoured when
        // the window is shown.
        _formInstructions.StartPosition = FormStartPosition.Manual;
        if (_formInstructionsUserLocation.IsEmpty) {
          Point instructionsLocation = PointToScreen(frameControl.Location);
          instructionsLocation.Offset(-4, 0);
          _formInstructions.DesktopLocation = instructionsLocation;
        } else {
          _formInstructions.DesktopLocation = _formInstructionsUserLocation;
        }
        // The handlers are hooked after the first DesktopLocation is set, so the setting made here
        // does not raise _formInstructions_LocationChanged.
        _formInstructions.Closed += new EventHandler(_formInstructions_Closed);
        _formInstructions.LocationChanged += new EventHandler(_formInstructions_LocationChanged);
        _formInstructions.Show();
      } else {
        _formInstructions.Close();
      }
    }

    private void _formInstructions_Closed(object sender, System.EventArgs e) {
      _formInstructions = null;
    }

    private void _formInstructions_LocationChanged(object sender, System.EventArgs e) {
      // Each move is remembered, so a window reopened later appears at the same spot.
      _formInstructionsUserLocation = _formInstructions.DesktopLocation;
    }


    #endregion


    private void tbHelp_Click(object sender, EventArgs e) {
      ShowInstructions();
    }

    /// <summary>
    /// Acts only when the check state and the window's presence differ, so the programmatic Checked
    /// update in OnUpdateUI does not open or close the window again.
    /// </summary>
    private void barCheckItemShowInstructions_CheckedChanged(object sender, ItemClickEventArgs e) {
      if (barCheckItemShowInstructions.Checked != (_formInstructions != null)) {
        ShowInstructions();
      }
    }

    /// <summary>
    /// Maps each standard-mode form type onto the wizard step type(s) that stand for it. FormCosi
    /// maps to FormInstrument when CommonData.IsNoah is set and to FormClientList otherwise. The
    /// end-of-fitting and outcome forms map to two candidates, and WizNavigation.GetValidFormType
    /// picks one of them at selection time.
    /// </summary>
    private void InitFormMap() {
      FormMap.Add(typeof(FormCosi), CommonData.IsNoah ? typeof(FormInstrument) : typeof(FormClientList));

      FormMap.Add(typeof(FormClientData), typeof(FormClientList));

      FormMap.Add(typeof(FormTarget), typeof(FormInstrument));
      FormMap.Add(typeof(FormOEG), typeof(FormInstrument));
      FormMap.Add(typeof(FormRECD), typeof(FormInstrument));
      FormMap.Add(typeof(FormInsituAudiometry), typeof(FormInstrument));

      FormMap.Add(typeof(FormInitialFit), typeof(FormAFT));
      FormMap.Add(typeof(FormFollowUp), typeof(FormAFT));
      FormMap.Add(typeof(FormMFT), typeof(FormAFT));

      FormMap.Add(typeof(FormEndFitting), new Type[] {
                                                       typeof(FormEndFittingWiz),
                                                       typeof(FormEndFittingSmartAccessoriesWiz) });
      FormMap.Add(typeof(FormOutcome), new Type[] {typeof(FormEndFittingWiz), typeof(FormEndFittingSmartAccessoriesWiz)});
    }

    #region Layout
    private void LayoutNavigationPanel() {
      // Centres the navigation panel vertically by integer division; for example a frame 700 high
      // and a panel 300 high give Top = 200. A panel taller than the frame gets a negative Top.
      wizNavigationPanel.Top = (frameControl.Height - wizNavigationPanel.Height)/2;
    }

    private void LayoutToolBar() {
      // Centres the tool bar over wizPanel; for example Left 100 and Width 600 with a tool bar 200
      // wide give 100 + 200 = 300.
      wizToolBar.Left = wizPanel.Left + (wizPanel.Width - wizToolBar.Width)/2;

    }

    private void LayoutWizPanel() {
      // The form panel takes the whole display height, less the tool panel when that panel is
      // visible; for example 500 − 60 = 440.
      if (toolPanel.Visible) {
        formPanel.Height = wizPanel.DisplayRectangle.Height - toolPanel.Height;
      } else {
        formPanel.Height = wizPanel.DisplayRectangle.Height;
      }
    }

    /// <summary>
    /// Sets the mode button's image, then leaves the wizard when the fitting mode is not Standard.
    /// Image index 0 is used when CommonData.IsWizard is set; otherwise JuniorBaby, JuniorChild,
    /// Standard, JuniorTeen and Custom give 1 to 5, and any other mode keeps 0. For example
    /// JuniorChild outside wizard mode gives index 2 and an empty caption, then the message box,
    /// then the switch to the standard container.
    /// </summary>
    private void CheckFittingMode() {
      if (_inCheckFittingMode == false) {
        _inCheckFittingMode = true;
        int imageIndex = 0;
        IPreferencesNode preferencesNode = CommonData.FacadeRoot.GetPreferencesNode();
        if (CommonData.IsWizard) {
          imageIndex = 0;
        } else {
          if (preferencesNode.ActiveFittingMode == FittingMode.JuniorBaby) {
            imageIndex = 1;
          }
          if (preferencesNode.ActiveFittingMode == FittingMode.JuniorChild) {
            imageIndex = 2;
          }
          if (preferencesNode.ActiveFittingMode == FittingMode.Standard) {
            imageIndex = 3;
          }
          if (preferencesNode.ActiveFittingMode == FittingMode.JuniorTeen) {
            imageIndex = 4;
          }
          if (preferencesNode.ActiveFittingMode == FittingMode.Custom) {
            imageIndex = 5;
          }
        }

        // Only Custom mode shows a caption on the button, taken from GuiStrings; other modes clear
        // the text.
        if (preferencesNode.ActiveFittingMode == FittingMode.Custom) {
          buttonFittingMode.ForeColor = Color.FromArgb(0xFF, 0x74, 0x7C, 0x80);
          buttonFittingMode.Text = GuiStrings.GetString("FittingMode.ButtonFittingMode.Custom");
        } else {
          buttonFittingMode.BackColor = Color.Empty;
          buttonFittingMode.Text = string.Empty;
        }
        buttonFittingMode.ImageIndex = imageIndex;

        IPreferencesNode node = CommonData.FacadeRoot.GetPreferencesNode();
        FittingMode activeMode = node.ActiveFittingMode;
        // The mode is read again and checked on every UI update, so a device fitted in a
        // non-standard mode cannot stay in the wizard. After the user confirms the message box,
        // the wizard runs CmdSelectStandardContainer.
        if (activeMode != FittingMode.Standard) {
          MsgBox.Show(
              "The wizard can only be used for fittings in standard mode.\n" +
              "This HI was fitted in: " + GuiStrings.GetString(activeMode) + ".\n\ngalbeRio will leave the wizard now.",
              "Fitting Mode", MessageBoxButtons.OK, MessageBoxIcon.Information);
          Commands.Execute(Commands.CmdSelectStandardContainer);
        }
        // The guard is cleared only at the end, so any nested call made while the message box was
        // open or during the container switch has returned without acting.
        _inCheckFittingMode = false;
      }
    }
    #endregion

    /// <summary>
    /// Only a WM_KEYDOWN whose key code is Enter is consumed: it moves the wizard one step on and
    /// reports the message as handled. Every other message passes through untouched.
    /// </summary>
    private bool CheckReturnKey(ref Message msg) {
      if (msg.Msg == Win32Message.WM_KEYDOWN && (int)msg.WParam == (int)Keys.Enter) {
        wizNavigation.SelectNext();
        return true;
      }
      return false;
    }

    /// <summary>
    /// Enter is checked both here and in ProcessCmdKey, and whichever hook sees the key first moves
    /// to the next step and consumes it. Because of this, Enter never reaches the focused control
    /// as a normal key press.
    /// </summary>
    public override bool PreProcessMessage(ref Message msg) {
      if (CheckReturnKey(ref msg)) {
        return true;
      } else {
        return base.PreProcessMessage(ref msg);
      }
    }

    protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
      if (CheckReturnKey(ref msg)) {
        return true;
      }

      return base.ProcessCmdKey(ref msg, keyData);
    }

    private void barButtonItem2_ItemClick(object sender, ItemClickEventArgs e) {
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
      // The components container owns the bar manager, the controllers, the image sets and the
      // tool tip created with it. Child controls are disposed by the base class.
      if (disposing) {
        if (components != null) {
          components.Dispose();
        }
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizFormContainer ));
      this.popupMenuActivate = new DevExpress.XtraBars.PopupMenu(this.components);
      this.frameControl = new FrameControl();
      this.statusToolBar = new StatusToolBar();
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
      this.barButtonItemExportFittingStatusNotAnonymized = new DevExpress.XtraBars.BarButtonItem();
      this.barButtonItemExportFittingStatusAnonymized = new DevExpress.XtraBars.BarButtonItem();
      this.barButtonItemExportToNoah = new DevExpress.XtraBars.BarButtonItem();
      this.barButtonItemSendFittingActionLogs2 = new DevExpress.XtraBars.BarSubItem();
      this.barSubItem5 = new DevExpress.XtraBars.BarSubItem();
      this.barButtonItemSendFittingStatusNotAnonymized = new DevExpress.XtraBars.BarButtonItem();
      this.barButtonItemSendFittingStatusAnonymized = new DevExpress.XtraBars.BarButtonItem();
      this.barButtonItemSendFittingActionLogFile = new DevExpress.XtraBars.BarButtonItem();
      this.barButtonItemExit = new DevExpress.XtraBars.BarButtonItem();
      this.barSubitemHearingSystem = new DevExpress.XtraBars.BarSubItem();
      this.barButtonItemMuteRight = new DevExpress.XtraBars.BarButtonItem();
      this.barButtonItemMuteLeft = new DevExpress.XtraBars.BarButtonItem();
      this.barButtonItemFirmwareUpgrade = new DevExpress.XtraBars.BarButtonItem();
      this.barButtonItemAccessoriesUpgrade = new DevExpress.XtraBars.BarButtonItem();
      this.barSubItemConfiguration = new DevExpress.XtraBars.BarSubItem();
      this.barButtonItemConfiguration = new DevExpress.XtraBars.BarButtonItem();
      this.barButtonItemThemColors = new DevExpress.XtraBars.BarButtonItem();
      this.barSubItemHelp = new DevExpress.XtraBars.BarSubItem();
      this.barCheckItemShowInstructions = new DevExpress.XtraBars.BarCheckItem();
      this.barButtonItemCableOverview = new DevExpress.XtraBars.BarButtonItem();
      this.barButtonItemElrotoHomePage = new DevExpress.XtraBars.BarButtonItem();
      this.barButtonItemArgosyHomePage = new DevExpress.XtraBars.BarButtonItem();
      this.barButtonItemGalbeRioUpdate = new DevExpress.XtraBars.BarButtonItem();
      this.barButtonItemInsurance = new DevExpress.XtraBars.BarButtonItem();
      this.barButtonItemRegistration = new DevExpress.XtraBars.BarButtonItem();
      this.barButtonItemSupportReport = new DevExpress.XtraBars.BarButtonItem();
      this.barButtonItemAbout = new DevExpress.XtraBars.BarButtonItem();
      this.barSwitchWizard = new DevExpress.XtraBars.Bar();
      this.barAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController(this.components);
      this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
      this.barItemFitting = new DevExpress.XtraBars.BarSubItem();
      this.barButtonItemUndo = new DevExpress.XtraBars.BarButtonItem();
      this.barButtonItemRedo = new DevExpress.XtraBars.BarButtonItem();
      this.barButtonItemAcousticalParameters = new DevExpress.XtraBars.BarButtonItem();
      this.barButtonItemRecalculate = new DevExpress.XtraBars.BarButtonItem();
      this.barButtonItemProgramOptions = new DevExpress.XtraBars.BarButtonItem();
      this.barButtonItemFittingTools = new DevExpress.XtraBars.BarButtonItem();
      this.barButtonItemHomologation = new DevExpress.XtraBars.BarButtonItem();
      this.barButtonItemHelp = new DevExpress.XtraBars.BarButtonItem();
      this.barButtonItemHelpContext = new DevExpress.XtraBars.BarButtonItem();
      this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
      this.barButtonItemStartFMSoftware = new DevExpress.XtraBars.BarButtonItem();
      this.barButtonItemHistory = new DevExpress.XtraBars.BarButtonItem();
      this.barButtonItemHiOptions = new DevExpress.XtraBars.BarButtonItem();
      this.barButtonItemActivate = new DevExpress.XtraBars.BarButtonItem();
      this.barButtonItemSave = new DevExpress.XtraBars.BarButtonItem();
      this.barButtonItemOnlineActivation = new DevExpress.XtraBars.BarButtonItem();
      this.barButtonItemMeasurementSettings = new DevExpress.XtraBars.BarButtonItem();
      this.barButtonItemLabOptions = new DevExpress.XtraBars.BarButtonItem();
      this.barButtonItemFeatureDump = new DevExpress.XtraBars.BarButtonItem();
      this.barButtonItemShapeDump = new DevExpress.XtraBars.BarButtonItem();
      this.barButtonItemDetect = new DevExpress.XtraBars.BarButtonItem();
      this.barButtonItemPrint = new DevExpress.XtraBars.BarButtonItem();
      this.barButtonItemSoundSetup = new DevExpress.XtraBars.BarButtonItem();
      this.barButtonItemReportDesigner = new DevExpress.XtraBars.BarButtonItem();
      this.barSubItemView = new DevExpress.XtraBars.BarSubItem();
      this.barButtonItemExchangeAMM = new DevExpress.XtraBars.BarButtonItem();
      this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
      this.barSubItem3 = new DevExpress.XtraBars.BarSubItem();
      this.barSubItem4 = new DevExpress.XtraBars.BarSubItem();
      this.barEditItemColorTheme = new DevExpress.XtraBars.BarEditItem();
      this.repositoryItemColorEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
      this.barButtonItemSwitchToStandardMode = new DevExpress.XtraBars.BarButtonItem();
      this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
      this.barButtonItemCustomMode = new DevExpress.XtraBars.BarButtonItem();
      this.imageSetModes = new ZalleRo.AppPlatform.Gui.ImageSet(this.components);
      this.labelTitle = new ZalleRo.AppPlatform.Gui.Label();
      this.tbHelp = new ZalleRo.AppPlatform.Gui.ToolBarButton();
      this.toolBarImageSet1 = new ToolBarImageSet(this.components);
      this.wizNavigationPanel = new WizNavigationPanel();
      this.wizToolBar = new WizToolBar();
      this.statusBar = new StatusBar();
      this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
      this.wizNavigation = new WizNavigation();
      this.wizPanel = new System.Windows.Forms.Panel();
      this.toolPanel = new System.Windows.Forms.Panel();
      this.toolButton1 = new ZalleRo.AppPlatform.Gui.Button();
      this.toolButton2 = new ZalleRo.AppPlatform.Gui.Button();
      this.toolButton3 = new ZalleRo.AppPlatform.Gui.Button();
      this.toolButton4 = new ZalleRo.AppPlatform.Gui.Button();
      this.formPanel = new System.Windows.Forms.Panel();
      this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.faLogExtenderProvider1 = new ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.FALogExtenderProvider();
      ((System.ComponentModel.ISupportInitialize)(this.popupMenuActivate)).BeginInit();
      this.frameControl.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.popupMenuModes)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
      this.wizPanel.SuspendLayout();
      this.toolPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // popupMenuActivate
      // 
      this.popupMenuActivate.Name = "popupMenuActivate";
      // 
      // frameControl
      // 
      this.frameControl.Controls.Add(this.statusToolBar);
      this.frameControl.Controls.Add(this.buttonFittingMode);
      this.frameControl.Controls.Add(this.labelTitle);
      this.frameControl.Controls.Add(this.tbHelp);
      this.frameControl.Controls.Add(this.wizNavigationPanel);
      this.frameControl.Controls.Add(this.wizToolBar);
      this.frameControl.Controls.Add(this.statusBar);
      this.frameControl.Controls.Add(this.pictureBoxLogo);
      this.frameControl.Controls.Add(this.wizNavigation);
      this.frameControl.Controls.Add(this.wizPanel);
      resources.ApplyResources(this.frameControl, "frameControl");
      this.faLogExtenderProvider1.SetFittingActionLoggingText(this.frameControl, null);
      this.frameControl.Name = "frameControl";
      this.frameControl.WizardStyle = true;
      this.frameControl.Layout += new System.Windows.Forms.LayoutEventHandler(this.frameControl_Layout);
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
      this.buttonFittingMode.ButtonStyle = ZalleRo.AppPlatform.Gui.ButtonStyle.PushButton;
      this.buttonFittingMode.DropDownClickArea = ZalleRo.AppPlatform.Gui.DropDownClickArea.Arrow;
      this.buttonFittingMode.DropDownMenu = this.popupMenuModes;
      this.faLogExtenderProvider1.SetFittingActionLoggingText(this.buttonFittingMode, null);
      resources.ApplyResources(this.buttonFittingMode, "buttonFittingMode");
      this.buttonFittingMode.ImageSet = this.imageSetModes;
      this.buttonFittingMode.Name = "buttonFittingMode";
      this.buttonFittingMode.UseVisualStyleBackColor = true;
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
      this.barButtonItemStandardMode.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
      resources.ApplyResources(this.barButtonItemStandardMode, "barButtonItemStandardMode");
      this.barButtonItemStandardMode.Id = 91;
      this.barButtonItemStandardMode.Name = "barButtonItemStandardMode";
      // 
      // barButtonItemWizardMode
      // 
      this.barButtonItemWizardMode.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
      resources.ApplyResources(this.barButtonItemWizardMode, "barButtonItemWizardMode");
      this.barButtonItemWizardMode.Id = 94;
      this.barButtonItemWizardMode.Name = "barButtonItemWizardMode";
      // 
      // barButtonItemJuniorBabyMode
      // 
      this.barButtonItemJuniorBabyMode.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
      resources.ApplyResources(this.barButtonItemJuniorBabyMode, "barButtonItemJuniorBabyMode");
      this.barButtonItemJuniorBabyMode.Id = 92;
      this.barButtonItemJuniorBabyMode.Name = "barButtonItemJuniorBabyMode";
      // 
      // barButtonItemJuniorChildMode
      // 
      this.barButtonItemJuniorChildMode.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
      resources.ApplyResources(this.barButtonItemJuniorChildMode, "barButtonItemJuniorChildMode");
      this.barButtonItemJuniorChildMode.Id = 93;
      this.barButtonItemJuniorChildMode.Name = "barButtonItemJuniorChildMode";
      // 
      // barButtonItemJuniorTeenMode
      // 
      this.barButtonItemJuniorTeenMode.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
      resources.ApplyResources(this.barButtonItemJuniorTeenMode, "barButtonItemJuniorTeenMode");
      this.barButtonItemJuniorTeenMode.Id = 97;
      this.barButtonItemJuniorTeenMode.Name = "barButtonItemJuniorTeenMode";
      // 
      // barManager1
      // 
      this.barManager1.AllowCustomization = false;
      this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barMainMenu,
            this.barSwitchWizard});
      this.barManager1.Controller = this.barAndDockingController1;
      this.barManager1.DockControls.Add(this.barDockControlTop);
      this.barManager1.DockControls.Add(this.barDockControlBottom);
      this.barManager1.DockControls.Add(this.barDockControlLeft);
      this.barManager1.DockControls.Add(this.barDockControlRight);
      this.barManager1.Form = this;
      this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItemFile,
            this.barItemFitting,
            this.barButtonItemExit,
            this.barButtonItemFittingTools,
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
            this.barButtonItemReportDesigner,
            this.barSubItemView,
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
            this.barSubItem3,
            this.barButtonItemSendFittingStatusAnonymized,
            this.barButtonItemSendFittingStatusNotAnonymized,
            this.barSubItem4,
            this.barButtonItemExportFittingStatusAnonymized,
            this.barButtonItemExportFittingStatusNotAnonymized,
            this.barEditItemColorTheme,
            this.barButtonItemThemColors,
            this.barButtonItemSwitchToStandardMode,
            this.barCheckItemShowInstructions,
            this.barButtonItemAccessoriesUpgrade,
            this.barButtonItemSendFittingActionLogFile,
            this.barButtonItemGalbeRioUpdate,
            this.barSubItem5,
            this.barButtonItemStandardMode,
            this.barButtonItemJuniorBabyMode,
            this.barButtonItemJuniorChildMode,
            this.barButtonItemWizardMode,
            this.barButtonItem1,
            this.barButtonItemSupportReport,
            this.barButtonItemJuniorTeenMode,
            this.barButtonItemCustomMode,
            this.barButtonItemInsurance,
            this.barButtonItemArgosyHomePage});
      this.barManager1.MainMenu = this.barMainMenu;
      this.barManager1.MaxItemId = 101;
      this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemColorEdit1});
      // 
      // barMainMenu
      // 
      this.barMainMenu.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.barMainMenu.Appearance.Options.UseBackColor = true;
      this.barMainMenu.BarName = "MainMenuBar";
      this.barMainMenu.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
      this.barMainMenu.DockCol = 0;
      this.barMainMenu.DockRow = 0;
      this.barMainMenu.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
      this.barMainMenu.FloatLocation = new System.Drawing.Point(405, 163);
      this.barMainMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemNoah),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemFile),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubitemHearingSystem),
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
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemExportFittingStatusNotAnonymized),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemExportFittingStatusAnonymized),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemExportToNoah)});
      this.barButtonItemExport2.Name = "barButtonItemExport2";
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
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem5)});
      this.barButtonItemSendFittingActionLogs2.Name = "barButtonItemSendFittingActionLogs2";
      // 
      // barSubItem5
      // 
      resources.ApplyResources(this.barSubItem5, "barSubItem5");
      this.barSubItem5.Id = 90;
      this.barSubItem5.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemSendFittingStatusNotAnonymized),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemSendFittingStatusAnonymized)});
      this.barSubItem5.Name = "barSubItem5";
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
      this.barButtonItemSendFittingActionLogFile.Id = 87;
      this.barButtonItemSendFittingActionLogFile.Name = "barButtonItemSendFittingActionLogFile";
      // 
      // barButtonItemExit
      // 
      resources.ApplyResources(this.barButtonItemExit, "barButtonItemExit");
      this.barButtonItemExit.Id = 3;
      this.barButtonItemExit.Name = "barButtonItemExit";
      // 
      // barSubitemHearingSystem
      // 
      resources.ApplyResources(this.barSubitemHearingSystem, "barSubitemHearingSystem");
      this.barSubitemHearingSystem.Id = 20;
      this.barSubitemHearingSystem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemMuteRight),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemMuteLeft),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemFirmwareUpgrade, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemAccessoriesUpgrade)});
      this.barSubitemHearingSystem.Name = "barSubitemHearingSystem";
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
      this.barButtonItemAccessoriesUpgrade.Id = 86;
      this.barButtonItemAccessoriesUpgrade.Name = "barButtonItemAccessoriesUpgrade";
      // 
      // barSubItemConfiguration
      // 
      resources.ApplyResources(this.barSubItemConfiguration, "barSubItemConfiguration");
      this.barSubItemConfiguration.Id = 13;
      this.barSubItemConfiguration.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemConfiguration),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemThemColors)});
      this.barSubItemConfiguration.Name = "barSubItemConfiguration";
      // 
      // barButtonItemConfiguration
      // 
      resources.ApplyResources(this.barButtonItemConfiguration, "barButtonItemConfiguration");
      this.barButtonItemConfiguration.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemConfiguration.Glyph")));
      this.barButtonItemConfiguration.Id = 14;
      this.barButtonItemConfiguration.Name = "barButtonItemConfiguration";
      // 
      // barButtonItemThemColors
      // 
      resources.ApplyResources(this.barButtonItemThemColors, "barButtonItemThemColors");
      this.barButtonItemThemColors.Id = 83;
      this.barButtonItemThemColors.Name = "barButtonItemThemColors";
      this.barButtonItemThemColors.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemThemColors_ItemClick);
      // 
      // barSubItemHelp
      // 
      resources.ApplyResources(this.barSubItemHelp, "barSubItemHelp");
      this.barSubItemHelp.Id = 8;
      this.barSubItemHelp.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemShowInstructions),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemCableOverview),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemElrotoHomePage),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemArgosyHomePage),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemGalbeRioUpdate),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemInsurance),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemSupportReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemAbout, true)});
      this.barSubItemHelp.Name = "barSubItemHelp";
      // 
      // barCheckItemShowInstructions
      // 
      resources.ApplyResources(this.barCheckItemShowInstructions, "barCheckItemShowInstructions");
      this.barCheckItemShowInstructions.Id = 85;
      this.barCheckItemShowInstructions.Name = "barCheckItemShowInstructions";
      this.barCheckItemShowInstructions.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItemShowInstructions_CheckedChanged);
      // 
      // barButtonItemCableOverview
      // 
      resources.ApplyResources(this.barButtonItemCableOverview, "barButtonItemCableOverview");
      this.barButtonItemCableOverview.Id = 44;
      this.barButtonItemCableOverview.Name = "barButtonItemCableOverview";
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
      this.barButtonItemArgosyHomePage.Id = 100;
      this.barButtonItemArgosyHomePage.Name = "barButtonItemArgosyHomePage";
      this.barButtonItemArgosyHomePage.Tag = "\"http://www.brand-home.example\"";
      // 
      // barButtonItemGalbeRioUpdate
      // 
      resources.ApplyResources(this.barButtonItemGalbeRioUpdate, "barButtonItemGalbeRioUpdate");
      this.barButtonItemGalbeRioUpdate.Id = 88;
      this.barButtonItemGalbeRioUpdate.Name = "barButtonItemGalbeRioUpdate";
      // 
      // barButtonItemInsurance
      // 
      resources.ApplyResources(this.barButtonItemInsurance, "barButtonItemInsurance");
      this.barButtonItemInsurance.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemInsurance.Glyph")));
      this.barButtonItemInsurance.Id = 99;
      this.barButtonItemInsurance.Name = "barButtonItemInsurance";
      this.barButtonItemInsurance.Tag = "\"http://www.insurance-info.example\"";
      this.barButtonItemInsurance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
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
      this.barButtonItemSupportReport.Id = 96;
      this.barButtonItemSupportReport.Name = "barButtonItemSupportReport";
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
      // barAndDockingController1
      // 
      this.barAndDockingController1.AppearancesBar.SubMenu.SideStrip.BackColor = System.Drawing.Color.LightGray;
      this.barAndDockingController1.AppearancesBar.SubMenu.SideStrip.Options.UseBackColor = true;
      this.barAndDockingController1.PaintStyleName = "OfficeXP";
      this.faLogExtenderProvider1.SetFittingActionLoggingText(this.barDockControlTop, null);
      this.faLogExtenderProvider1.SetFittingActionLoggingText(this.barDockControlBottom, null);
      this.faLogExtenderProvider1.SetFittingActionLoggingText(this.barDockControlLeft, null);
      this.faLogExtenderProvider1.SetFittingActionLoggingText(this.barDockControlRight, null);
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
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemProgramOptions, true)});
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
      // barButtonItemProgramOptions
      // 
      resources.ApplyResources(this.barButtonItemProgramOptions, "barButtonItemProgramOptions");
      this.barButtonItemProgramOptions.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemProgramOptions.Glyph")));
      this.barButtonItemProgramOptions.Id = 37;
      this.barButtonItemProgramOptions.Name = "barButtonItemProgramOptions";
      // 
      // barButtonItemFittingTools
      // 
      resources.ApplyResources(this.barButtonItemFittingTools, "barButtonItemFittingTools");
      this.barButtonItemFittingTools.Id = 6;
      this.barButtonItemFittingTools.Name = "barButtonItemFittingTools";
      // 
      // barButtonItemHomologation
      // 
      resources.ApplyResources(this.barButtonItemHomologation, "barButtonItemHomologation");
      this.barButtonItemHomologation.Id = 7;
      this.barButtonItemHomologation.Name = "barButtonItemHomologation";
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
      // barSubItem2
      // 
      resources.ApplyResources(this.barSubItem2, "barSubItem2");
      this.barSubItem2.Id = 15;
      this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemStartFMSoftware),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemHistory),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemFittingTools)});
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
      // barButtonItemHiOptions
      // 
      resources.ApplyResources(this.barButtonItemHiOptions, "barButtonItemHiOptions");
      this.barButtonItemHiOptions.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemHiOptions.Glyph")));
      this.barButtonItemHiOptions.Id = 21;
      this.barButtonItemHiOptions.Name = "barButtonItemHiOptions";
      // 
      // barButtonItemActivate
      // 
      resources.ApplyResources(this.barButtonItemActivate, "barButtonItemActivate");
      this.barButtonItemActivate.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemActivate.Glyph")));
      this.barButtonItemActivate.Id = 25;
      this.barButtonItemActivate.Name = "barButtonItemActivate";
      // 
      // barButtonItemSave
      // 
      resources.ApplyResources(this.barButtonItemSave, "barButtonItemSave");
      this.barButtonItemSave.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemSave.Glyph")));
      this.barButtonItemSave.Id = 26;
      this.barButtonItemSave.Name = "barButtonItemSave";
      // 
      // barButtonItemOnlineActivation
      // 
      this.barButtonItemOnlineActivation.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
      resources.ApplyResources(this.barButtonItemOnlineActivation, "barButtonItemOnlineActivation");
      this.barButtonItemOnlineActivation.Id = 27;
      this.barButtonItemOnlineActivation.Name = "barButtonItemOnlineActivation";
      // 
      // barButtonItemMeasurementSettings
      // 
      resources.ApplyResources(this.barButtonItemMeasurementSettings, "barButtonItemMeasurementSettings");
      this.barButtonItemMeasurementSettings.Id = 28;
      this.barButtonItemMeasurementSettings.Name = "barButtonItemMeasurementSettings";
      // 
      // barButtonItemLabOptions
      // 
      resources.ApplyResources(this.barButtonItemLabOptions, "barButtonItemLabOptions");
      this.barButtonItemLabOptions.Id = 29;
      this.barButtonItemLabOptions.Name = "barButtonItemLabOptions";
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
      // barButtonItemDetect
      // 
      resources.ApplyResources(this.barButtonItemDetect, "barButtonItemDetect");
      this.barButtonItemDetect.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemDetect.Glyph")));
      this.barButtonItemDetect.Id = 36;
      this.barButtonItemDetect.Name = "barButtonItemDetect";
      // 
      // barButtonItemPrint
      // 
      resources.ApplyResources(this.barButtonItemPrint, "barButtonItemPrint");
      this.barButtonItemPrint.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemPrint.Glyph")));
      this.barButtonItemPrint.Hint = null;
      this.barButtonItemPrint.Id = 38;
      this.barButtonItemPrint.Name = "barButtonItemPrint";
      // 
      // barButtonItemSoundSetup
      // 
      resources.ApplyResources(this.barButtonItemSoundSetup, "barButtonItemSoundSetup");
      this.barButtonItemSoundSetup.Id = 40;
      this.barButtonItemSoundSetup.Name = "barButtonItemSoundSetup";
      // 
      // barButtonItemReportDesigner
      // 
      resources.ApplyResources(this.barButtonItemReportDesigner, "barButtonItemReportDesigner");
      this.barButtonItemReportDesigner.Id = 42;
      this.barButtonItemReportDesigner.Name = "barButtonItemReportDesigner";
      // 
      // barSubItemView
      // 
      resources.ApplyResources(this.barSubItemView, "barSubItemView");
      this.barSubItemView.Id = 43;
      this.barSubItemView.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemCableOverview)});
      this.barSubItemView.Name = "barSubItemView";
      // 
      // barButtonItemExchangeAMM
      // 
      resources.ApplyResources(this.barButtonItemExchangeAMM, "barButtonItemExchangeAMM");
      this.barButtonItemExchangeAMM.Id = 54;
      this.barButtonItemExchangeAMM.Name = "barButtonItemExchangeAMM";
      // 
      // barSubItem1
      // 
      resources.ApplyResources(this.barSubItem1, "barSubItem1");
      this.barSubItem1.Id = 58;
      this.barSubItem1.Name = "barSubItem1";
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
      // barSubItem4
      // 
      resources.ApplyResources(this.barSubItem4, "barSubItem4");
      this.barSubItem4.Id = 79;
      this.barSubItem4.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemExportFittingStatusNotAnonymized),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemExportFittingStatusAnonymized),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemExportToNoah)});
      this.barSubItem4.Name = "barSubItem4";
      // 
      // barEditItemColorTheme
      // 
      resources.ApplyResources(this.barEditItemColorTheme, "barEditItemColorTheme");
      this.barEditItemColorTheme.Edit = this.repositoryItemColorEdit1;
      this.barEditItemColorTheme.Id = 82;
      this.barEditItemColorTheme.Name = "barEditItemColorTheme";
      // 
      // repositoryItemColorEdit1
      // 
      this.repositoryItemColorEdit1.AllowFocused = false;
      resources.ApplyResources(this.repositoryItemColorEdit1, "repositoryItemColorEdit1");
      this.repositoryItemColorEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemColorEdit1.Buttons"))))});
      this.repositoryItemColorEdit1.Name = "repositoryItemColorEdit1";
      // 
      // barButtonItemSwitchToStandardMode
      // 
      resources.ApplyResources(this.barButtonItemSwitchToStandardMode, "barButtonItemSwitchToStandardMode");
      this.barButtonItemSwitchToStandardMode.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemSwitchToStandardMode.Glyph")));
      this.barButtonItemSwitchToStandardMode.Id = 84;
      this.barButtonItemSwitchToStandardMode.Name = "barButtonItemSwitchToStandardMode";
      this.barButtonItemSwitchToStandardMode.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
      // 
      // barButtonItem1
      // 
      resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
      this.barButtonItem1.Id = 95;
      this.barButtonItem1.Name = "barButtonItem1";
      // 
      // barButtonItemCustomMode
      // 
      this.barButtonItemCustomMode.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
      resources.ApplyResources(this.barButtonItemCustomMode, "barButtonItemCustomMode");
      this.barButtonItemCustomMode.Id = 98;
      this.barButtonItemCustomMode.Name = "barButtonItemCustomMode";
      this.barButtonItemCustomMode.Tag = "Custom";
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
      // labelTitle
      // 
      resources.ApplyResources(this.labelTitle, "labelTitle");
      this.labelTitle.BackColor = System.Drawing.Color.Transparent;
      this.faLogExtenderProvider1.SetFittingActionLoggingText(this.labelTitle, null);
      this.labelTitle.FontSize = ZalleRo.AppPlatform.Gui.FontSize.Huge;
      this.labelTitle.ForeColor = System.Drawing.Color.White;
      this.labelTitle.Image = null;
      this.labelTitle.Name = "labelTitle";
      // 
      // tbHelp
      // 
      resources.ApplyResources(this.tbHelp, "tbHelp");
      this.tbHelp.BackColor = System.Drawing.Color.LightGray;
      this.faLogExtenderProvider1.SetFittingActionLoggingText(this.tbHelp, null);
      this.tbHelp.ImageSet = this.toolBarImageSet1;
      this.tbHelp.Name = "tbHelp";
      this.tbHelp.Click += new System.EventHandler(this.tbHelp_Click);
      // 
      // wizNavigationPanel
      // 
      this.wizNavigationPanel.BackColor = System.Drawing.Color.Transparent;
      this.faLogExtenderProvider1.SetFittingActionLoggingText(this.wizNavigationPanel, null);
      resources.ApplyResources(this.wizNavigationPanel, "wizNavigationPanel");
      this.wizNavigationPanel.Name = "wizNavigationPanel";
      // 
      // wizToolBar
      // 
      this.faLogExtenderProvider1.SetFittingActionLoggingText(this.wizToolBar, null);
      resources.ApplyResources(this.wizToolBar, "wizToolBar");
      this.wizToolBar.Name = "wizToolBar";
      // 
      // statusBar
      // 
      resources.ApplyResources(this.statusBar, "statusBar");
      this.statusBar.BackColor = System.Drawing.Color.Transparent;
      this.statusBar.BoldFont = true;
      this.faLogExtenderProvider1.SetFittingActionLoggingText(this.statusBar, null);
      this.statusBar.Name = "statusBar";
      // 
      // pictureBoxLogo
      // 
      this.pictureBoxLogo.BackColor = System.Drawing.Color.Transparent;
      this.faLogExtenderProvider1.SetFittingActionLoggingText(this.pictureBoxLogo, null);
      resources.ApplyResources(this.pictureBoxLogo, "pictureBoxLogo");
      this.pictureBoxLogo.Name = "pictureBoxLogo";
      this.pictureBoxLogo.TabStop = false;
      // 
      // wizNavigation
      // 
      resources.ApplyResources(this.wizNavigation, "wizNavigation");
      this.wizNavigation.BackColor = System.Drawing.Color.Transparent;
      this.faLogExtenderProvider1.SetFittingActionLoggingText(this.wizNavigation, null);
      this.wizNavigation.Name = "wizNavigation";
      this.wizNavigation.ToolPanel = null;
      // 
      // wizPanel
      // 
      resources.ApplyResources(this.wizPanel, "wizPanel");
      this.wizPanel.Controls.Add(this.toolPanel);
      this.wizPanel.Controls.Add(this.formPanel);
      this.faLogExtenderProvider1.SetFittingActionLoggingText(this.wizPanel, null);
      this.wizPanel.Name = "wizPanel";
      this.wizPanel.Layout += new System.Windows.Forms.LayoutEventHandler(this.wizPanel_Layout);
      // 
      // toolPanel
      // 
      this.toolPanel.Controls.Add(this.toolButton1);
      this.toolPanel.Controls.Add(this.toolButton2);
      this.toolPanel.Controls.Add(this.toolButton3);
      this.toolPanel.Controls.Add(this.toolButton4);
      resources.ApplyResources(this.toolPanel, "toolPanel");
      this.faLogExtenderProvider1.SetFittingActionLoggingText(this.toolPanel, null);
      this.toolPanel.Name = "toolPanel";
      this.toolPanel.VisibleChanged += new System.EventHandler(this.toolPanel_VisibleChanged);
      this.toolPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.toolPanel_Paint);
      // 
      // toolButton1
      // 
      this.toolButton1.BorderSize = 3;
      this.faLogExtenderProvider1.SetFittingActionLoggingText(this.toolButton1, null);
      resources.ApplyResources(this.toolButton1, "toolButton1");
      this.toolButton1.Name = "toolButton1";
      // 
      // toolButton2
      // 
      this.toolButton2.BorderSize = 3;
      this.faLogExtenderProvider1.SetFittingActionLoggingText(this.toolButton2, null);
      resources.ApplyResources(this.toolButton2, "toolButton2");
      this.toolButton2.Name = "toolButton2";
      // 
      // toolButton3
      // 
      this.toolButton3.BorderSize = 3;
      this.faLogExtenderProvider1.SetFittingActionLoggingText(this.toolButton3, null);
      resources.ApplyResources(this.toolButton3, "toolButton3");
      this.toolButton3.Name = "toolButton3";
      // 
      // toolButton4
      // 
      resources.ApplyResources(this.toolButton4, "toolButton4");
      this.toolButton4.BorderSize = 3;
      this.faLogExtenderProvider1.SetFittingActionLoggingText(this.toolButton4, null);
      this.toolButton4.Name = "toolButton4";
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
      // faLogExtenderProvider1
      // 
      this.faLogExtenderProvider1.Description = "Fitting Wizard";
      // 
      // WizFormContainer
      // 
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this.frameControl);
      this.Controls.Add(this.barDockControlLeft);
      this.Controls.Add(this.barDockControlRight);
      this.Controls.Add(this.barDockControlBottom);
      this.Controls.Add(this.barDockControlTop);
      this.faLogExtenderProvider1.SetFittingActionLoggingText(this, null);
      this.Name = "WizFormContainer";
      this.Tag = "";
      ((System.ComponentModel.ISupportInitialize)(this.popupMenuActivate)).EndInit();
      this.frameControl.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.popupMenuModes)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
      this.wizPanel.ResumeLayout(false);
      this.toolPanel.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion


  } // end of WizFormContainer
} // end of ZalleRo.FittingApp.Fentanix
