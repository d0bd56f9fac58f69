/*
 * Implements a dialog for the patient's program structure. In it the user picks a structure mode,
 * the manual and FM program slots, the EasyPhone and EasyFM sniffer programs and a fitting
 * strategy per slot. Each edit goes straight into the program manager node, and the UI is then
 * rebuilt from that node. InitForm registers every combo box under its ProgramSelectorID, derives
 * the starting mode, fills all controls and only then subscribes the mode, remote-control and
 * EasyPhone handlers. Every change handler runs the same cycle: write to the program manager,
 * FillAll, then UpdateDynamicMarks, while the shared _isFilling flag stops events raised during
 * refilling from being written back. OnClosing applies the collected changes on OK and calls Reset
 * otherwise.
 */
namespace ZalleRo.FittingApp.Fentanix {
    using System;
    using System.Collections.Specialized;
    using System.Drawing;
    using System.Windows.Forms;

    using ZalleRo.FittingApp.Fentanix.IpfgForms.ProgramManager;
    using ZalleRo.AppFramework;
    using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;
    using ZalleRo.AppFramework.BusinessTypes;
    using ZalleRo.AppFramework.GUIResource;
    using ZalleRo.AppPlatform.Facade;
    using ZalleRo.AppPlatform.Gui;
    using ZalleRo.AppPlatform.GuiFramework;
    using ZalleRo.AppPlatform.HIManager;

    using ComboBox = ZalleRo.AppPlatform.Gui.ComboBox;
    using CheckBox = ZalleRo.AppPlatform.Gui.CheckBox;
    using Label = ZalleRo.AppPlatform.Gui.Label;


    /// <summary>
    /// Summary description for FormProgramManagerChicago.
    /// </summary>
    [EventsCaptureFiltering(ExtProviders=true)]
    public class FormProgramManagerChicago : FormDialogBase {
        #region show program manager

        /// <summary>
        /// Three positions of modeSelectorChicago. InitMode and OnModeChanged map the pair of flags
        /// for manual and FM programs onto them, and modeSelector_SelectorChanged maps them back.
        /// </summary>
        const ZalleRo.AppPlatform.Gui.SelectorValue ModeAuto
            = ZalleRo.AppPlatform.Gui.SelectorValue.Selector1;
        /// <summary>
        /// Means manual slots P1 to P3 are active but FM is not. It is disabled in InitMode when
        /// the program manager has no P1 selector.
        /// </summary>
        const ZalleRo.AppPlatform.Gui.SelectorValue ModeAutoMan
            = ZalleRo.AppPlatform.Gui.SelectorValue.Selector2;
        /// <summary>
        /// Means both manual and FM slots are active; an FM-only state is also shown as this mode.
        /// It is disabled when the program manager has no PFM_M selector.
        /// </summary>
        const ZalleRo.AppPlatform.Gui.SelectorValue ModeAutoManFM
            = ZalleRo.AppPlatform.Gui.SelectorValue.Selector3;

        #endregion
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Turns the EasyPhone sniffer on or off. Its handler is attached in SubscribeForGUIEvents,
        /// after the first fill.
        /// </summary>
        private ZalleRo.AppPlatform.Gui.CheckBox checkBoxEasyPhone;
        /// <summary>
        /// Program list for the EasyPhone selector; it is enabled only while checkBoxEasyPhone is
        /// checked.
        /// </summary>
        private ZalleRo.AppPlatform.Gui.ComboBox comboEasyPhone;
        private ZalleRo.AppPlatform.Gui.TwoLineComboBox comboP1;
        private ZalleRo.AppPlatform.Gui.TwoLineComboBox comboP2;
        private ZalleRo.AppPlatform.Gui.TwoLineComboBox comboP3;
        /// <summary>
        /// Holds the two FM combos. It is shown only while FM programs are part of the structure.
        /// </summary>
        private System.Windows.Forms.Panel panelFM;
        private ZalleRo.AppPlatform.Gui.TwoLineComboBox comboFM_M;
        private AppPlatform.Gui.Button buttonCancel;
        private AppPlatform.Gui.Button buttonOK;
        private AppPlatform.Gui.Label labelEasyPhoneSymbol;
        private AppPlatform.Gui.Label labelEasyPhoneSide;
        private AppPlatform.Gui.Label labelBasePrograms;
        private AppPlatform.Gui.CaptionPanel captionPanelAdditionalPrograms;
        private AppPlatform.Gui.CaptionPanel captionPanelAutoPilot;
        private AppPlatform.Gui.CaptionPanel captionPanelProgramStructure;
        /// <summary>
        /// Holds the manual and FM selectors. It is hidden in the pure AutoPilot mode.
        /// </summary>
        private System.Windows.Forms.Panel panelSelectors;
        private AppPlatform.Gui.Label labelBaseProgramList;
        private AppPlatform.Gui.Label label1;
        private AppPlatform.Gui.Label label2;
        private AppPlatform.Gui.Label label3;
        private AppPlatform.Gui.Label label4;
        private AppPlatform.Gui.Label label5;
        private AppPlatform.Gui.Label label6;
        private AppPlatform.Gui.Button buttonRemoteControl;
        private AppPlatform.Gui.PictureBox pictureBoxCheck;
        private AppPlatform.Gui.Panel panelRemoteControl;
        private AppPlatform.Gui.ImageSet imageSet;
        private AppPlatform.Gui.Label labelEasyPhone;
        private AppPlatform.Gui.CaptionPanel captionPanelFittingStrategy;
        private AppPlatform.Gui.ComboBox comboFittingStrategy1;
        private AppPlatform.Gui.ComboBox comboFittingStrategy2;
        private AppPlatform.Gui.ComboBox comboFittingStrategy3;
        private AppPlatform.Gui.ComboBox comboFittingStrategyFM_M;
        private AppPlatform.Gui.ComboBox comboFittingStrategyFM;
        /// <summary>
        /// Composite control whose inner comboBox is registered as the overall (P1HiPro) fitting
        /// strategy selector.
        /// </summary>
        private AllFittingStrategyComboControl comboFittingStrategyAll;
        private AppPlatform.Gui.Label labelFittingStrategy;
        /// <summary>
        /// Holds the per-program strategy combos. It is visible only when the overall strategy is
        /// Mixed and manual or FM programs are active.
        /// </summary>
        private System.Windows.Forms.Panel panelFittingStrategy;
        private System.Windows.Forms.Panel panelFittingStrategyFM;
        private AppPlatform.Gui.ComboBox comboFittingStrategyAutoPilot;
        private AppPlatform.Gui.ModeSelector modeSelectorChicago;
        /// <summary>
        /// Turns the EasyFM sniffer on or off. Its CheckedChanged handler is wired in
        /// InitializeComponent, so it is already attached when FillSelectorUI sets Checked.
        /// </summary>
        private AppPlatform.Gui.CheckBox checkBoxEasyFM;
        private AppPlatform.Gui.Label labelEasyFM;
        private AppPlatform.Gui.Label labelEasyFMSide;
        private AppPlatform.Gui.Label labelEasyFMSymbol;
        private AppPlatform.Gui.ComboBox comboEasyFM;
        private IpfgFittingLogging.FALogExtenderProvider faLogExtenderProvider1;
        private AppPlatform.Gui.TwoLineComboBox comboFM;
        /// <summary>
        /// Fitting for both sides, taken from the current patient in the constructor. It supplies
        /// binaural state, remote-control and T-coil presence.
        /// </summary>
        private readonly IFittingNode _fitting;
        /// <summary>
        /// Program manager node that holds every selection made in this dialog until ApplyChanges
        /// or Reset is called in OnClosing.
        /// </summary>
        private readonly IProgramManagerNode _programMgr;
        /// <summary>
        /// Whether manual slots P1 to P3 are currently part of the structure. It is compared with
        /// the requested state in OnModeChanged to detect a transition.
        /// </summary>
        private bool _hasManualProgramsSelected = false;
        /// <summary>
        /// Whether the FM slots are currently part of the structure. Together with the manual flag
        /// it decides the mode, panel visibility and whether Mixed is offered overall.
        /// </summary>
        private bool _hasFMProgramsSelected = false;
        /// <summary>
        /// Set once manual programs have been active during this dialog. When it is still false on
        /// the first switch to manual, P1 is set to its default instead of a restored value.
        /// </summary>
        private bool _everHadManualProgramsSelected = false;
        /// <summary>
        /// Same as the manual counterpart for the FM slots. It is set on the first FM activation
        /// even when the defaults are skipped because the device is neither BTE nor has a T-coil.
        /// </summary>
        private bool _everHadFMProgramsSelected = false;

        #region Program_Selectors_Variables
        /// <summary>
        /// True while combo contents or selections are being rebuilt in code.
        /// DoSelectedValueChanged and DoSelectedFittingStrategyValueChanged ignore events while it
        /// is set, so refilling never writes back into the program manager.
        /// </summary>
        private bool _isFilling = false;
        /// <summary>
        /// Maps ProgramSelectorID to its program combo box. ListDictionary enumerates in insertion
        /// order, so fills and marking follow the order of the AddSelector calls in InitForm.
        /// </summary>
        private readonly ListDictionary _selectorComboBoxDict = new ListDictionary();
        /// <summary>
        /// Maps ProgramSelectorID to an ArrayList copy of its display order. FillSelectorUI uses it
        /// to sort and filter the possible programs.
        /// </summary>
        private readonly ListDictionary _selectorProgramOrderDict = new ListDictionary();

        //for each new ParameterSelector (eg new SnifferComboBox) the programOrder has to be set specifically
        //the order must be equal to that of the structure in the program manager or in 
        //the enum ProgramTypeBaseType

        private static readonly object[] _comfProgOrderP123 = new object[]{
                                       ProgramTypeBaseType.P1MainBasicTypeOne,
                                       ProgramTypeBaseType.P1MainBasicTypeTwo,
                                       ProgramTypeBaseType.P1MainBasicTypeThree,
                                       ProgramTypeBaseType.P1MainBasicTypeMix,
                                       ProgramTypeBaseType.P1MainBasicTypeDOS,
                                       ProgramTypeBaseType.P1TeleCoil,
                                       ProgramTypeBaseType.P1AudioInput,
                                       ProgramTypeBaseType.P1UserProgram,
                                       ProgramTypeBaseType.P1DynamicProgram,
                                       ProgramTypeBaseType.P1NoProgram
                                   };

        /// <summary>
        /// Display order for the two FM slots: the FM variants first, then the basic main programs,
        /// with no program last.
        /// </summary>
        private static readonly object[] _comfProgOrderFM = new object[]{
                                       ProgramTypeBaseType.P1PFMMicro,
                                       ProgramTypeBaseType.P1PFMPickup,
                                       ProgramTypeBaseType.P1PFMHybrid,
                                       ProgramTypeBaseType.P1PFMBoostR,
                                       ProgramTypeBaseType.P1MainBasicTypeOne,
                                       ProgramTypeBaseType.P1MainBasicTypeTwo,
                                       ProgramTypeBaseType.P1MainBasicTypeThree,
                                       ProgramTypeBaseType.P1MainBasicTypeMix,
                                       ProgramTypeBaseType.P1NoProgram
                                   };

        /// <summary>
        /// Display order for the EasyPhone sniffer slot. Possible programs of any other type are
        /// not shown.
        /// </summary>
        private static readonly object[] _comfProgOrderEasyPhone = new object[]{
                                       ProgramTypeBaseType.P1EasyPhoneA,
                                       ProgramTypeBaseType.P1EasyPhoneB,
                                       ProgramTypeBaseType.P1EasyPhoneC,
                                       ProgramTypeBaseType.P1NoProgram
                                   };

        /// <summary>
        /// Display order for the EasyFM sniffer slot.
        /// </summary>
        private static readonly object[] _comfProgOrderEasyFM = new object[]{
                                       ProgramTypeBaseType.P1EasyFMMicro,
                                       ProgramTypeBaseType.P1EasyFMPickup,
                                       ProgramTypeBaseType.P1NoProgram
                                   };

        /// <summary>
        /// Suffix that UpdateDynamicMarks appends, after a space, to program names that are not
        /// part of the AutoPilot list.
        /// </summary>
        private readonly string _DynamicProgramMark = "*";
        /// <summary>
        /// Maps ProgramSelectorID to its fitting strategy combo box. Sniffer selectors have no
        /// entry, so a lookup for them yields null and strategy helpers fall back to defaults.
        /// </summary>
        private readonly ListDictionary _selectorFittingStrategyComboBoxDict = new ListDictionary();
        #endregion

        #region "Constructors"
        /// <summary>
        /// Constructor
        /// </summary>
        public FormProgramManagerChicago() {
            // require AppCusor.Busy Cursor
            using( AppCursor.Wait() ) {
                // logging time
                using( new MeasureTime( MeasureTime.Types.ProgramManagerDialog ) ) {
                    //
                    // Required for Windows Form Designer support
                    //
                    InitializeComponent();
                    // The mode selector texts and the AutoPilot caption come from GuiOption and
                    // not from the resources, so they are set after InitializeComponent has
                    // applied the resources.
                    modeSelectorChicago.TextCenter = GuiOption.ModeSelectorChicagoTextCenter;
                    modeSelectorChicago.TextLeft = GuiOption.StringAutoPilot;
                    modeSelectorChicago.TextRight = GuiOption.ModeSelectorChicagoTextRight;
                    labelFittingStrategy.Text = GuiOption.StringLabelFittingStrategy;
                    captionPanelAutoPilot.Text = GuiOption.StringAutoPilot;
                    // Both readonly fields must be assigned before InitForm, because every fill
                    // and init step reads them.
                    _fitting = FittingUtils.CurrentPatient.GetCurrentFitting( Side.Both );
                    _programMgr = FittingUtils.CurrentPatient.ProgramManagerNode;
                    InitForm();
                    // For the Micro family the fitting strategy section is hidden. The form is
                    // shortened by the gap between the top of that section and the top of the
                    // dialog buttons, so the buttons move up into its place.
                    if( FittingUtils.GetCurrentFamily() == FamilyInfo.Micro ) {
                        // resize Form (make it smaller) !
                        Height -= panelDialogButtons.Top - captionPanelFittingStrategy.Top;
                        captionPanelFittingStrategy.Visible = false;
                    }
                }
            }
        }
        #endregion

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            // components owns the designer-created parts such as imageSet. The check for null
            // covers a failure before InitializeComponent assigned it.
            if( disposing && (components != null) ) {
                components.Dispose();
            }
            // Base disposal runs in every case, whether or not managed components were released.
            base.Dispose( disposing );
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormProgramManagerChicago));
            this.labelEasyPhoneSymbol = new ZalleRo.AppPlatform.Gui.Label();
            this.labelEasyPhoneSide = new ZalleRo.AppPlatform.Gui.Label();
            this.labelEasyPhone = new ZalleRo.AppPlatform.Gui.Label();
            this.labelBasePrograms = new ZalleRo.AppPlatform.Gui.Label();
            this.comboEasyPhone = new ZalleRo.AppPlatform.Gui.ComboBox();
            this.checkBoxEasyPhone = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.comboP3 = new ZalleRo.AppPlatform.Gui.TwoLineComboBox();
            this.comboP2 = new ZalleRo.AppPlatform.Gui.TwoLineComboBox();
            this.comboP1 = new ZalleRo.AppPlatform.Gui.TwoLineComboBox();
            this.panelFM = new System.Windows.Forms.Panel();
            this.label6 = new ZalleRo.AppPlatform.Gui.Label();
            this.label5 = new ZalleRo.AppPlatform.Gui.Label();
            this.comboFM = new ZalleRo.AppPlatform.Gui.TwoLineComboBox();
            this.comboFM_M = new ZalleRo.AppPlatform.Gui.TwoLineComboBox();
            this.buttonCancel = new ZalleRo.AppPlatform.Gui.Button();
            this.buttonOK = new ZalleRo.AppPlatform.Gui.Button();
            this.captionPanelAdditionalPrograms = new ZalleRo.AppPlatform.Gui.CaptionPanel();
            this.panelSelectors = new System.Windows.Forms.Panel();
            this.label4 = new ZalleRo.AppPlatform.Gui.Label();
            this.label3 = new ZalleRo.AppPlatform.Gui.Label();
            this.label2 = new ZalleRo.AppPlatform.Gui.Label();
            this.captionPanelAutoPilot = new ZalleRo.AppPlatform.Gui.CaptionPanel();
            this.labelEasyFMSymbol = new ZalleRo.AppPlatform.Gui.Label();
            this.labelEasyFMSide = new ZalleRo.AppPlatform.Gui.Label();
            this.labelEasyFM = new ZalleRo.AppPlatform.Gui.Label();
            this.comboEasyFM = new ZalleRo.AppPlatform.Gui.ComboBox();
            this.checkBoxEasyFM = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.label1 = new ZalleRo.AppPlatform.Gui.Label();
            this.labelBaseProgramList = new ZalleRo.AppPlatform.Gui.Label();
            this.captionPanelProgramStructure = new ZalleRo.AppPlatform.Gui.CaptionPanel();
            this.panelRemoteControl = new ZalleRo.AppPlatform.Gui.Panel();
            this.pictureBoxCheck = new ZalleRo.AppPlatform.Gui.PictureBox();
            this.buttonRemoteControl = new ZalleRo.AppPlatform.Gui.Button();
            this.modeSelectorChicago = new ZalleRo.AppPlatform.Gui.ModeSelector();
            this.imageSet = new ZalleRo.AppPlatform.Gui.ImageSet(this.components);
            this.captionPanelFittingStrategy = new ZalleRo.AppPlatform.Gui.CaptionPanel();
            this.labelFittingStrategy = new ZalleRo.AppPlatform.Gui.Label();
            this.comboFittingStrategyAll = new ZalleRo.FittingApp.Fentanix.IpfgForms.ProgramManager.AllFittingStrategyComboControl();
            this.panelFittingStrategy = new System.Windows.Forms.Panel();
            this.panelFittingStrategyFM = new System.Windows.Forms.Panel();
            this.comboFittingStrategyFM_M = new ZalleRo.AppPlatform.Gui.ComboBox();
            this.comboFittingStrategyFM = new ZalleRo.AppPlatform.Gui.ComboBox();
            this.comboFittingStrategyAutoPilot = new ZalleRo.AppPlatform.Gui.ComboBox();
            this.comboFittingStrategy1 = new ZalleRo.AppPlatform.Gui.ComboBox();
            this.comboFittingStrategy2 = new ZalleRo.AppPlatform.Gui.ComboBox();
            this.comboFittingStrategy3 = new ZalleRo.AppPlatform.Gui.ComboBox();
            this.faLogExtenderProvider1 = new ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.FALogExtenderProvider();
            this.panelDialogButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboEasyPhone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboP3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboP2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboP1)).BeginInit();
            this.panelFM.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboFM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboFM_M)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.captionPanelAdditionalPrograms)).BeginInit();
            this.captionPanelAdditionalPrograms.SuspendLayout();
            this.panelSelectors.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.captionPanelAutoPilot)).BeginInit();
            this.captionPanelAutoPilot.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboEasyFM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.captionPanelProgramStructure)).BeginInit();
            this.captionPanelProgramStructure.SuspendLayout();
            this.panelRemoteControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCheck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.captionPanelFittingStrategy)).BeginInit();
            this.captionPanelFittingStrategy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboFittingStrategyAll.comboBox)).BeginInit();
            this.panelFittingStrategy.SuspendLayout();
            this.panelFittingStrategyFM.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboFittingStrategyFM_M)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboFittingStrategyFM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboFittingStrategyAutoPilot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboFittingStrategy1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboFittingStrategy2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboFittingStrategy3)).BeginInit();
            this.SuspendLayout();

            // panelDialogButtons
            this.panelDialogButtons.BackColor = System.Drawing.Color.Silver;
            this.panelDialogButtons.Controls.Add(this.buttonCancel);
            this.panelDialogButtons.Controls.Add(this.buttonOK);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.panelDialogButtons, null);
            resources.ApplyResources(this.panelDialogButtons, "panelDialogButtons");
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonOK, 0);
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonCancel, 0);

            // labelEasyPhoneSymbol
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.labelEasyPhoneSymbol, null);
            resources.ApplyResources(this.labelEasyPhoneSymbol, "labelEasyPhoneSymbol");
            this.labelEasyPhoneSymbol.Name = "labelEasyPhoneSymbol";

            // labelEasyPhoneSide
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.labelEasyPhoneSide, null);
            this.labelEasyPhoneSide.ForeColor = System.Drawing.Color.Red;
            this.labelEasyPhoneSide.Image = null;
            resources.ApplyResources(this.labelEasyPhoneSide, "labelEasyPhoneSide");
            this.labelEasyPhoneSide.Name = "labelEasyPhoneSide";

            // labelEasyPhone
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.labelEasyPhone, null);
            this.labelEasyPhone.FontStyle = System.Drawing.FontStyle.Bold;
            this.labelEasyPhone.Image = null;
            resources.ApplyResources(this.labelEasyPhone, "labelEasyPhone");
            this.labelEasyPhone.Name = "labelEasyPhone";

            // labelBasePrograms
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.labelBasePrograms, null);
            this.labelBasePrograms.FontStyle = System.Drawing.FontStyle.Bold;
            this.labelBasePrograms.Image = null;
            resources.ApplyResources(this.labelBasePrograms, "labelBasePrograms");
            this.labelBasePrograms.Name = "labelBasePrograms";

            // comboEasyPhone
            this.comboEasyPhone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.comboEasyPhone, "EasyPhone");
            resources.ApplyResources(this.comboEasyPhone, "comboEasyPhone");
            this.comboEasyPhone.Name = "comboEasyPhone";

            // checkBoxEasyPhone
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.checkBoxEasyPhone, "TriPilot EasyPhone");
            resources.ApplyResources(this.checkBoxEasyPhone, "checkBoxEasyPhone");
            this.checkBoxEasyPhone.Name = "checkBoxEasyPhone";

            // comboP3
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.comboP3, null);
            resources.ApplyResources(this.comboP3, "comboP3");
            this.comboP3.Name = "comboP3";

            // comboP2
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.comboP2, null);
            resources.ApplyResources(this.comboP2, "comboP2");
            this.comboP2.Name = "comboP2";

            // comboP1
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.comboP1, null);
            resources.ApplyResources(this.comboP1, "comboP1");
            this.comboP1.Name = "comboP1";

            // panelFM
            this.panelFM.Controls.Add(this.label6);
            this.panelFM.Controls.Add(this.label5);
            this.panelFM.Controls.Add(this.comboFM);
            this.panelFM.Controls.Add(this.comboFM_M);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.panelFM, null);
            resources.ApplyResources(this.panelFM, "panelFM");
            this.panelFM.Name = "panelFM";

            // label6
            this.label6.BackColor = System.Drawing.Color.DimGray;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.label6, null);
            this.label6.FontStyle = System.Drawing.FontStyle.Bold;
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Image = null;
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this.label6.RoundBackground = true;

            // label5
            this.label5.BackColor = System.Drawing.Color.DimGray;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.label5, null);
            this.label5.FontStyle = System.Drawing.FontStyle.Bold;
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Image = null;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.label5.RoundBackground = true;

            // comboFM
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.comboFM, null);
            resources.ApplyResources(this.comboFM, "comboFM");
            this.comboFM.Name = "comboFM";

            // comboFM_M
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.comboFM_M, null);
            resources.ApplyResources(this.comboFM_M, "comboFM_M");
            this.comboFM_M.Name = "comboFM_M";

            // buttonCancel
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Border3DColor = System.Drawing.Color.White;
            this.buttonCancel.BorderSize = 3;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.buttonCancel, "Button Cancel");
            this.buttonCancel.Name = "buttonCancel";

            // buttonOK
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Border3DColor = System.Drawing.Color.White;
            this.buttonOK.BorderSize = 3;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.buttonOK, "Button OK");
            this.buttonOK.Name = "buttonOK";

            // captionPanelAdditionalPrograms
            this.captionPanelAdditionalPrograms.ButtonImage = null;
            this.captionPanelAdditionalPrograms.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.captionPanelAdditionalPrograms.Controls.Add(this.panelSelectors);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.captionPanelAdditionalPrograms, null);
            resources.ApplyResources(this.captionPanelAdditionalPrograms, "captionPanelAdditionalPrograms");
            this.captionPanelAdditionalPrograms.Name = "captionPanelAdditionalPrograms";
            this.captionPanelAdditionalPrograms.TextHeight = 20;

            // panelSelectors
            this.panelSelectors.Controls.Add(this.label4);
            this.panelSelectors.Controls.Add(this.label3);
            this.panelSelectors.Controls.Add(this.label2);
            this.panelSelectors.Controls.Add(this.comboP3);
            this.panelSelectors.Controls.Add(this.panelFM);
            this.panelSelectors.Controls.Add(this.comboP1);
            this.panelSelectors.Controls.Add(this.comboP2);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.panelSelectors, null);
            resources.ApplyResources(this.panelSelectors, "panelSelectors");
            this.panelSelectors.Name = "panelSelectors";

            // label4
            this.label4.BackColor = System.Drawing.Color.DimGray;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.label4, null);
            this.label4.FontStyle = System.Drawing.FontStyle.Bold;
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Image = null;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.label4.RoundBackground = true;

            // label3
            this.label3.BackColor = System.Drawing.Color.DimGray;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.label3, null);
            this.label3.FontStyle = System.Drawing.FontStyle.Bold;
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Image = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.label3.RoundBackground = true;

            // label2
            this.label2.BackColor = System.Drawing.Color.DimGray;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.label2, null);
            this.label2.FontStyle = System.Drawing.FontStyle.Bold;
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Image = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.label2.RoundBackground = true;

            // captionPanelAutoPilot
            this.captionPanelAutoPilot.ButtonImage = null;
            this.captionPanelAutoPilot.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.captionPanelAutoPilot.Controls.Add(this.labelEasyFMSymbol);
            this.captionPanelAutoPilot.Controls.Add(this.labelEasyFMSide);
            this.captionPanelAutoPilot.Controls.Add(this.labelEasyFM);
            this.captionPanelAutoPilot.Controls.Add(this.comboEasyFM);
            this.captionPanelAutoPilot.Controls.Add(this.checkBoxEasyFM);
            this.captionPanelAutoPilot.Controls.Add(this.label1);
            this.captionPanelAutoPilot.Controls.Add(this.labelBaseProgramList);
            this.captionPanelAutoPilot.Controls.Add(this.labelEasyPhoneSymbol);
            this.captionPanelAutoPilot.Controls.Add(this.labelEasyPhoneSide);
            this.captionPanelAutoPilot.Controls.Add(this.labelEasyPhone);
            this.captionPanelAutoPilot.Controls.Add(this.labelBasePrograms);
            this.captionPanelAutoPilot.Controls.Add(this.comboEasyPhone);
            this.captionPanelAutoPilot.Controls.Add(this.checkBoxEasyPhone);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.captionPanelAutoPilot, null);
            resources.ApplyResources(this.captionPanelAutoPilot, "captionPanelAutoPilot");
            this.captionPanelAutoPilot.Name = "captionPanelAutoPilot";
            this.captionPanelAutoPilot.TextHeight = 20;

            // labelEasyFMSymbol
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.labelEasyFMSymbol, null);
            resources.ApplyResources(this.labelEasyFMSymbol, "labelEasyFMSymbol");
            this.labelEasyFMSymbol.Name = "labelEasyFMSymbol";

            // labelEasyFMSide
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.labelEasyFMSide, null);
            this.labelEasyFMSide.ForeColor = System.Drawing.Color.Red;
            this.labelEasyFMSide.Image = null;
            resources.ApplyResources(this.labelEasyFMSide, "labelEasyFMSide");
            this.labelEasyFMSide.Name = "labelEasyFMSide";

            // labelEasyFM
            this.labelEasyFM.BackColor = System.Drawing.Color.LightGray;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.labelEasyFM, null);
            this.labelEasyFM.FontStyle = System.Drawing.FontStyle.Bold;
            this.labelEasyFM.Image = null;
            resources.ApplyResources(this.labelEasyFM, "labelEasyFM");
            this.labelEasyFM.Name = "labelEasyFM";

            // comboEasyFM
            this.comboEasyFM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.comboEasyFM, "EasyFM");
            resources.ApplyResources(this.comboEasyFM, "comboEasyFM");
            this.comboEasyFM.Name = "comboEasyFM";

            // checkBoxEasyFM
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.checkBoxEasyFM, "TriPilot EasyFM");
            resources.ApplyResources(this.checkBoxEasyFM, "checkBoxEasyFM");
            this.checkBoxEasyFM.Name = "checkBoxEasyFM";
            this.checkBoxEasyFM.CheckedChanged += new System.EventHandler(this.checkBoxEasyFM_CheckedChanged);

            // label1
            this.label1.BackColor = System.Drawing.Color.DimGray;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.label1, null);
            this.label1.FontStyle = System.Drawing.FontStyle.Bold;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Image = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.label1.RoundBackground = true;

            // labelBaseProgramList
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.labelBaseProgramList, null);
            this.labelBaseProgramList.Image = null;
            resources.ApplyResources(this.labelBaseProgramList, "labelBaseProgramList");
            this.labelBaseProgramList.Name = "labelBaseProgramList";

            // captionPanelProgramStructure
            this.captionPanelProgramStructure.ButtonImage = null;
            this.captionPanelProgramStructure.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.captionPanelProgramStructure.Controls.Add(this.panelRemoteControl);
            this.captionPanelProgramStructure.Controls.Add(this.modeSelectorChicago);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.captionPanelProgramStructure, null);
            resources.ApplyResources(this.captionPanelProgramStructure, "captionPanelProgramStructure");
            this.captionPanelProgramStructure.Name = "captionPanelProgramStructure";
            this.captionPanelProgramStructure.TextHeight = 20;

            // panelRemoteControl
            this.panelRemoteControl.BackColor = System.Drawing.Color.Silver;
            this.panelRemoteControl.Controls.Add(this.pictureBoxCheck);
            this.panelRemoteControl.Controls.Add(this.buttonRemoteControl);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.panelRemoteControl, null);
            resources.ApplyResources(this.panelRemoteControl, "panelRemoteControl");
            this.panelRemoteControl.Name = "panelRemoteControl";

            // pictureBoxCheck
            this.pictureBoxCheck.BackColor = System.Drawing.Color.Gray;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.pictureBoxCheck, null);
            resources.ApplyResources(this.pictureBoxCheck, "pictureBoxCheck");
            this.pictureBoxCheck.Name = "pictureBoxCheck";
            this.pictureBoxCheck.TabStop = false;

            // buttonRemoteControl
            this.buttonRemoteControl.BorderSize = 3;
            this.buttonRemoteControl.DisabledBackColor = System.Drawing.Color.Transparent;
            this.buttonRemoteControl.DisabledForeColor = System.Drawing.Color.Black;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.buttonRemoteControl, null);
            resources.ApplyResources(this.buttonRemoteControl, "buttonRemoteControl");
            this.buttonRemoteControl.Name = "buttonRemoteControl";

            // modeSelectorChicago
            resources.ApplyResources(this.modeSelectorChicago, "modeSelectorChicago");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.modeSelectorChicago, "Program Structure");
            this.modeSelectorChicago.Name = "modeSelectorChicago";

            // imageSet
            this.imageSet.Images.AddRange(new System.Drawing.Image[] {
            ((System.Drawing.Image)(resources.GetObject("imageSet.Images")))});
            this.imageSet.ImageSize = new System.Drawing.Size(24, 24);

            // captionPanelFittingStrategy
            this.captionPanelFittingStrategy.BorderColor = System.Drawing.Color.Gray;
            this.captionPanelFittingStrategy.BorderSize = 3;
            this.captionPanelFittingStrategy.ButtonImage = null;
            this.captionPanelFittingStrategy.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.captionPanelFittingStrategy.Controls.Add(this.labelFittingStrategy);
            this.captionPanelFittingStrategy.Controls.Add(this.comboFittingStrategyAll);
            this.captionPanelFittingStrategy.Controls.Add(this.panelFittingStrategy);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.captionPanelFittingStrategy, null);
            resources.ApplyResources(this.captionPanelFittingStrategy, "captionPanelFittingStrategy");
            this.captionPanelFittingStrategy.Name = "captionPanelFittingStrategy";
            this.captionPanelFittingStrategy.Text = null;
            this.captionPanelFittingStrategy.TextBackColor = System.Drawing.Color.LightGray;
            this.captionPanelFittingStrategy.TextHeight = 20;
            
            // labelFittingStrategy
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.labelFittingStrategy, null);
            this.labelFittingStrategy.Image = null;
            resources.ApplyResources(this.labelFittingStrategy, "labelFittingStrategy");
            this.labelFittingStrategy.Name = "labelFittingStrategy";
                        
            // comboFittingStrategyAll
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.comboFittingStrategyAll, null);
            resources.ApplyResources(this.comboFittingStrategyAll, "comboFittingStrategyAll");
            this.comboFittingStrategyAll.Name = "comboFittingStrategyAll";

            // panelFittingStrategy
            this.panelFittingStrategy.Controls.Add(this.panelFittingStrategyFM);
            this.panelFittingStrategy.Controls.Add(this.comboFittingStrategyAutoPilot);
            this.panelFittingStrategy.Controls.Add(this.comboFittingStrategy1);
            this.panelFittingStrategy.Controls.Add(this.comboFittingStrategy2);
            this.panelFittingStrategy.Controls.Add(this.comboFittingStrategy3);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.panelFittingStrategy, null);
            resources.ApplyResources(this.panelFittingStrategy, "panelFittingStrategy");
            this.panelFittingStrategy.Name = "panelFittingStrategy";

            // panelFittingStrategyFM
            this.panelFittingStrategyFM.Controls.Add(this.comboFittingStrategyFM_M);
            this.panelFittingStrategyFM.Controls.Add(this.comboFittingStrategyFM);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.panelFittingStrategyFM, null);
            resources.ApplyResources(this.panelFittingStrategyFM, "panelFittingStrategyFM");
            this.panelFittingStrategyFM.Name = "panelFittingStrategyFM";

            // comboFittingStrategyFM_M
            this.comboFittingStrategyFM_M.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.comboFittingStrategyFM_M, null);
            resources.ApplyResources(this.comboFittingStrategyFM_M, "comboFittingStrategyFM_M");
            this.comboFittingStrategyFM_M.Name = "comboFittingStrategyFM_M";

            // comboFittingStrategyFM
            this.comboFittingStrategyFM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.comboFittingStrategyFM, null);
            resources.ApplyResources(this.comboFittingStrategyFM, "comboFittingStrategyFM");
            this.comboFittingStrategyFM.Name = "comboFittingStrategyFM";

            // comboFittingStrategyAutoPilot
            this.comboFittingStrategyAutoPilot.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.comboFittingStrategyAutoPilot, null);
            resources.ApplyResources(this.comboFittingStrategyAutoPilot, "comboFittingStrategyAutoPilot");
            this.comboFittingStrategyAutoPilot.Name = "comboFittingStrategyAutoPilot";

            // comboFittingStrategy1
            this.comboFittingStrategy1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.comboFittingStrategy1, null);
            resources.ApplyResources(this.comboFittingStrategy1, "comboFittingStrategy1");
            this.comboFittingStrategy1.Name = "comboFittingStrategy1";

            // comboFittingStrategy2
            this.comboFittingStrategy2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.comboFittingStrategy2, null);
            resources.ApplyResources(this.comboFittingStrategy2, "comboFittingStrategy2");
            this.comboFittingStrategy2.Name = "comboFittingStrategy2";

            // comboFittingStrategy3
            this.comboFittingStrategy3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.comboFittingStrategy3, null);
            resources.ApplyResources(this.comboFittingStrategy3, "comboFittingStrategy3");
            this.comboFittingStrategy3.Name = "comboFittingStrategy3";

            // FormProgramManagerChicago
            this.faLogExtenderProvider1.Description = "Program Manager Chicago";
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.captionPanelFittingStrategy);
            this.Controls.Add(this.captionPanelProgramStructure);
            this.Controls.Add(this.captionPanelAutoPilot);
            this.Controls.Add(this.captionPanelAdditionalPrograms);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this, null);
            this.Name = "FormProgramManagerChicago";
            this.Controls.SetChildIndex(this.captionPanelAdditionalPrograms, 0);
            this.Controls.SetChildIndex(this.captionPanelAutoPilot, 0);
            this.Controls.SetChildIndex(this.captionPanelProgramStructure, 0);
            this.Controls.SetChildIndex(this.captionPanelFittingStrategy, 0);
            this.Controls.SetChildIndex(this.panelDialogButtons, 0);
            this.panelDialogButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboEasyPhone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboP3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboP2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboP1)).EndInit();
            this.panelFM.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboFM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboFM_M)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.captionPanelAdditionalPrograms)).EndInit();
            this.captionPanelAdditionalPrograms.ResumeLayout(false);
            this.panelSelectors.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.captionPanelAutoPilot)).EndInit();
            this.captionPanelAutoPilot.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboEasyFM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.captionPanelProgramStructure)).EndInit();
            this.captionPanelProgramStructure.ResumeLayout(false);
            this.panelRemoteControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCheck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.captionPanelFittingStrategy)).EndInit();
            this.captionPanelFittingStrategy.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboFittingStrategyAll.comboBox)).EndInit();
            this.panelFittingStrategy.ResumeLayout(false);
            this.panelFittingStrategyFM.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboFittingStrategyFM_M)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboFittingStrategyFM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboFittingStrategyAutoPilot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboFittingStrategy1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboFittingStrategy2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboFittingStrategy3)).EndInit();
            this.ResumeLayout(false);

        }


        #endregion

        /// <summary>
        /// Initialize form-content
        /// </summary>
        private void InitForm() {

            // Program selectors are registered first, because the fitting strategy helpers look up
            // the selected program through _selectorComboBoxDict. P1 to P3 share one order, and
            // the two FM slots share another.
            AddSelector( ProgramSelectorID.P1, comboP1, _comfProgOrderP123 );
            AddSelector( ProgramSelectorID.P2, comboP2, _comfProgOrderP123 );
            AddSelector( ProgramSelectorID.P3, comboP3, _comfProgOrderP123 );
            AddSelector( ProgramSelectorID.PFM_M, comboFM_M, _comfProgOrderFM );
            AddSelector( ProgramSelectorID.PFM, comboFM, _comfProgOrderFM );
            AddSelector( ProgramSelectorID.EasyPhone, comboEasyPhone, _comfProgOrderEasyPhone );
            AddSelector( ProgramSelectorID.EasyFM, comboEasyFM, _comfProgOrderEasyFM );

            // AutoPilot and P1HiPro, the overall strategy, have strategy combos but no program
            // combo. IsFittingStrategyEnabled, HasFittingStrategy and GetDefaultFittingStrategy
            // handle these two specially.
            AddFittingStrategySelector( ProgramSelectorID.AutoPilot , comboFittingStrategyAutoPilot );
            AddFittingStrategySelector( ProgramSelectorID.P1, comboFittingStrategy1 );
            AddFittingStrategySelector( ProgramSelectorID.P2, comboFittingStrategy2 );
            AddFittingStrategySelector( ProgramSelectorID.P3, comboFittingStrategy3 );
            AddFittingStrategySelector( ProgramSelectorID.PFM_M, comboFittingStrategyFM_M );
            AddFittingStrategySelector( ProgramSelectorID.PFM, comboFittingStrategyFM );
            AddFittingStrategySelector( ProgramSelectorID.P1HiPro, comboFittingStrategyAll.comboBox );

            // The remote-control optimisation button and its check mark are shown only when the
            // fitting has a remote control.
            panelRemoteControl.Visible = _fitting.HasRemoteControl;

            // InitMode must run before the fill, because GetFittingStrategyValueRange reads the
            // manual and FM flags when it decides whether to offer Mixed overall.
            InitMode();
            InitOverAllFittingStrategy();
            InitSelectorUIsVisibility();
            ShowEasyPhoneSide();
            ShowEasyFMSide();
            // Fills program combos, strategy combos, the AutoPilot list and the remote-control
            // state from the program manager. UpdateDynamicMarks then edits the entries that fill
            // has just built.
            FillAll();
            UpdateDynamicMarks();
            // Subscribing last keeps the mode change, remote-control click and EasyPhone toggle
            // from firing while InitMode and FillAll set their initial values.
            SubscribeForGUIEvents();

        }

        #region Selector handling

        #region Init Program_Selector_UI

        /// <summary>
        /// Registers one program selector. Tag holds the id so comboSelector_ValueChanged can
        /// recover it from the sender. ListDictionary.Add throws if the same id is registered
        /// twice.
        /// </summary>
        private void AddSelector( ProgramSelectorID id, ComboBox cb, object[] programOrder ) {
            _selectorComboBoxDict.Add( id, cb );
            _selectorProgramOrderDict.Add( id, new System.Collections.ArrayList( programOrder ) );
            cb.Tag = id;
            cb.SelectedValueChanged += new EventHandler( comboSelector_ValueChanged );
        }

        /// <summary>
        /// Rebuilds every data-driven part of the dialog from the program manager after a change.
        /// Pending messages are processed first so the wait cursor appears promptly.
        /// </summary>
        private void FillAll() {
            GuiTools.ProcessPendingMessages( true );
            using( AppCursor.Wait() ) {
                FillSelectorUIs();
                FillFittingStrategySelectorUIs();
                FillBaseProgramList();
                var optForRC = _programMgr.OptimizedForRemoteControl;
                // The check image is shown and the button disabled while the structure is
                // optimised for remote control. buttonRemoteControl_Click later reads this image
                // back as the logged status.
                pictureBoxCheck.Image = optForRC ? imageSet.Images[0] : null;
                buttonRemoteControl.Enabled = !optForRC;
            }
        }

        /// <summary>
        /// Lists the AutoPilot programs one per line, each prefixed with a dash. An empty list
        /// leaves the label blank.
        /// </summary>
        private void FillBaseProgramList() {
            labelBaseProgramList.Text = "";
            foreach( IProgramItem pi in _programMgr.GetAutoPilotProgramItems() ) {
                labelBaseProgramList.Text += "- " + GuiStrings.GetString( pi ) + Environment.NewLine;
            }
        }

        /// <summary>
        /// Shows which side the EasyPhone sniffer runs on. The label appears only when the selector
        /// exists, the fitting is binaural and the side is Left or Right; for Both or a monaural
        /// fitting it is hidden. Unlike ShowEasyFMSide, this does not check whether the sniffer is
        /// enabled.
        /// </summary>
        private void ShowEasyPhoneSide() {
            if( _programMgr.HasProgramSelector( ProgramSelectorID.EasyPhone ) ) {
                Side ss = _programMgr.GetSnifferSide( ProgramSelectorID.EasyPhone );
                if( _fitting.IsBinaural ) {
                    if( ss == Side.Left || ss == Side.Right ) {
                        if( ss == Side.Left ) {
                            labelEasyPhoneSide.Text = GuiStrings.GetString( "SideLabel.L" );
                            labelEasyPhoneSide.ForeColor = SideColor.GetLeft();
                            labelEasyPhoneSide.Visible = true;
                        } else {
                            labelEasyPhoneSide.Text = GuiStrings.GetString( "SideLabel.R" );
                            labelEasyPhoneSide.ForeColor = SideColor.GetRight();
                            labelEasyPhoneSide.Visible = true;
                        }
                    } else {
                        labelEasyPhoneSide.Visible = false;
                    }
                } else {
                    labelEasyPhoneSide.Visible = false;
                }
            } else {
                labelEasyPhoneSide.Visible = false;
            }
        }

        /// <summary>
        /// Same as ShowEasyPhoneSide for EasyFM, but the label also needs the sniffer to be
        /// enabled. checkBoxEasyFM_CheckedChanged calls it again after each toggle for that reason.
        /// </summary>
        private void ShowEasyFMSide() {
            if( _programMgr.HasProgramSelector( ProgramSelectorID.EasyFM ) ) {
                if( _programMgr.IsSnifferEnabled( ProgramSelectorID.EasyFM ) ) {
                    Side ss = _programMgr.GetSnifferSide( ProgramSelectorID.EasyFM );
                    if( _fitting.IsBinaural ) {
                        if( ss == Side.Left || ss == Side.Right ) {
                            if( ss == Side.Left ) {
                                labelEasyFMSide.Text = GuiStrings.GetString( "SideLabel.L" );
                                labelEasyFMSide.ForeColor = SideColor.GetLeft();
                                labelEasyFMSide.Visible = true;
                            } else {
                                labelEasyFMSide.Text = GuiStrings.GetString( "SideLabel.R" );
                                labelEasyFMSide.ForeColor = SideColor.GetRight();
                                labelEasyFMSide.Visible = true;
                            }
                        } else {
                            labelEasyFMSide.Visible = false;
                        }
                    } else {
                        labelEasyFMSide.Visible = false;
                    }
                } else {
                    labelEasyFMSide.Visible = false;
                }
            } else {
                labelEasyFMSide.Visible = false;
            }
        }


        /// <summary>
        /// Hides the whole EasyPhone or EasyFM group when the program manager has no such selector.
        /// The check box is cleared as well so no sniffer state shows for a missing selector.
        /// </summary>
        private void InitSelectorUIsVisibility() {
            bool hasEasyPhone = _programMgr.HasProgramSelector( ProgramSelectorID.EasyPhone );
            bool hasEasyFM = _programMgr.HasProgramSelector( ProgramSelectorID.EasyFM );
            if( !hasEasyPhone ) {
                checkBoxEasyPhone.Checked = false;
                checkBoxEasyPhone.Visible = false;
                comboEasyPhone.Visible = false;
                labelEasyPhone.Visible = false;
                labelEasyPhoneSymbol.Visible = false;
            }
            if( !hasEasyFM ) {
                checkBoxEasyFM.Checked = false;
                checkBoxEasyFM.Visible = false;
                comboEasyFM.Visible = false;
                labelEasyFM.Visible = false;
                labelEasyFMSymbol.Visible = false;
            }
        }

        /// <summary>
        /// These three handlers are attached only after the first FillAll. Setting Checked or
        /// Selector during initialisation therefore does not reach them.
        /// </summary>
        private void SubscribeForGUIEvents() {
            buttonRemoteControl.Click += new EventHandler( buttonRemoteControl_Click );
            modeSelectorChicago.SelectorChanged += new System.EventHandler( this.modeSelector_SelectorChanged );
            checkBoxEasyPhone.CheckedChanged += new EventHandler( checkBoxEasyPhone_CheckedChanged );
        }
        #endregion

        #region Fill Program_Selector_UI
        /// <summary>
        /// Refills each registered program combo in the order the selectors were added.
        /// </summary>
        private void FillSelectorUIs() {

            foreach( ProgramSelectorID slectorID in _selectorComboBoxDict.Keys ) {
                FillSelectorUI( ( ComboBox ) _selectorComboBoxDict[slectorID], slectorID );
            }

        }

        /// <summary>
        /// Rebuilds one program combo from the program manager. A selector whose current item is
        /// null is left untouched. The fill runs with _isFilling set, so the selection changes it
        /// makes reach no handler logic. BeginUpdate/EndUpdate suppress repaints between the two
        /// calls.
        /// </summary>
        private void FillSelectorUI( ComboBox cb, ProgramSelectorID selector ) {
            IProgramItem selectedValue = _programMgr.GetProgramItem( selector );
            if( selectedValue != null ) {
                _isFilling = true;
                cb.BeginUpdate();
                // A copy of the possible items, so it can be scanned once for every entry in the
                // order.
                System.Collections.ArrayList entryList = new System.Collections.ArrayList( _programMgr.GetPossibleProgramItems( selector ) );
                System.Collections.ArrayList entryListToDisplay = new System.Collections.ArrayList();

                //sort according to given programOrder

                foreach( ProgramTypeBaseType type in _selectorProgramOrderDict[selector] as System.Collections.ArrayList ) {
                    // Each order entry takes the first possible item of that type. Dynamic
                    // programs and no program may match several times, so all of them are kept.
                    // Example: possible [TeleCoil, MainBasicTypeOne, Dynamic a, Dynamic b]
                    // displays as [MainBasicTypeOne, TeleCoil, Dynamic a, Dynamic b]. Items whose
                    // type is absent from the order are dropped.
                    foreach( IProgramItem item in entryList ) {
                        if( type == item.Type ) {
                            entryListToDisplay.Add( item );
                            if( type != ProgramTypeBaseType.P1DynamicProgram
                                && type != ProgramTypeBaseType.P1NoProgram )
                                break;
                        }
                    }
                }

                // The current selection is appended when sorting dropped it, so the combo can
                // still show it. A no-program selection is not appended.
                if( !ProgramItem.Contains( entryListToDisplay, selectedValue ) && selectedValue.Type != ProgramTypeBaseType.P1NoProgram ) {
                    entryListToDisplay.Add( selectedValue );
                }
                InitComboBox( cb, entryListToDisplay, selectedValue );

                //detarmine visability of checkbox sniffer is enabled/disabled
                CheckBox chk = GetCheckBox( selector );
                if( chk != null ) {
                    // A sniffer check box is usable only when there is something to choose and the
                    // program manager enables the selector. It shows checked only if it is also
                    // usable, and the combo and its symbol label follow that checked state.
                    chk.Enabled = (entryListToDisplay.Count > 0) && _programMgr.IsSelectorEnabled( selector );
                    chk.Checked = chk.Enabled && _programMgr.IsSnifferEnabled( selector );
                    cb.Enabled = chk.Checked;
                    GetSymbol( selector ).Visible = cb.Enabled;
                } else {
                    // Non-sniffer selectors are disabled only when they have no entries at all.
                    cb.Enabled = entryListToDisplay.Count > 0;
                }

                // Falls back to the first entry when nothing matched the current value. Because
                // _isFilling is still set, this fallback is not written back to the program
                // manager.
                if( cb.SelectedIndex == -1 && cb.Items.Count > 0 ) {
                    cb.SelectedIndex = 0;
                }

                cb.EndUpdate();
                // Cleared only after EndUpdate, so selection events raised by the update also see
                // the flag.
                _isFilling = false;

            }
        }


        /// <summary>
        /// Updates program labels by adding '*' after the user program ( e.g. Custom astro *)
        /// </summary>
        private void UpdateDynamicMarks() {
            // Items already given the mark through a selected entry. In the second pass they are
            // not marked again in other lists.
            System.Collections.ArrayList alreadyMarked = new System.Collections.ArrayList();
            System.Collections.ArrayList autoPilotList = new System.Collections.ArrayList( _programMgr.GetAutoPilotProgramItems() );

            // First pass: for each enabled combo in registration order, the selected entry gets
            // the mark when its program is not an AutoPilot program, not no program and not
            // already recorded. This means the first selector holding such a program carries the
            // marked selected entry.
            foreach( ProgramSelectorID slectorID in _selectorComboBoxDict.Keys ) {
                ComboBox cb = _selectorComboBoxDict[slectorID] as ComboBox;
                ListEntry ent = cb.SelectedItem as ListEntry;
                if( cb.Enabled && ent != null ) {
                    IProgramItem item = ent.Value as IProgramItem;
                    if( !ProgramItem.Contains( autoPilotList, item ) && !ProgramItem.Contains( alreadyMarked, item ) && item.Type != ProgramTypeBaseType.P1NoProgram ) {
                        ent.Key = ent.Key + " " + _DynamicProgramMark;
                        alreadyMarked.Add( item );
                    }
                    // The mark lengthens the text, so the drop-down width is recomputed.
                    cb.SetAutoDropDownWidth();
                }
            }

            // Second pass: every entry in every combo is marked when its program is not AutoPilot,
            // not no program and not already marked in the first pass. Example: P1 selects dynamic
            // D and P2 lists D and T. The first pass gives P1 "D *", and then only T in P2 gets "
            // *".
            foreach( ProgramSelectorID slectorID in _selectorComboBoxDict.Keys ) {
                ComboBox cb = _selectorComboBoxDict[slectorID] as ComboBox;
                foreach( ListEntry ent in cb.Items ) {
                    IProgramItem item = ent.Value as IProgramItem;
                    if( !ProgramItem.Contains( autoPilotList, item ) && !ProgramItem.Contains( alreadyMarked, item ) && item.Type != ProgramTypeBaseType.P1NoProgram ) {
                        ent.Key = ent.Key + " " + _DynamicProgramMark;
                    }
                }

                cb.SetAutoDropDownWidth();
            }

        }

        /// <summary>
        /// Rebuilds the items of one program combo. Each entry pairs the display text with the
        /// IProgramItem as its value. For a binaural fitting a one-sided program gets its side in
        /// brackets. The entry matching selectedValue by EqualsBasic becomes selected, and with
        /// several matches the last one wins.
        /// </summary>
        private void InitComboBox( ComboBox cb, System.Collections.ArrayList entries, IProgramItem selectedValue ) {
            cb.Items.Clear();
            foreach( IProgramItem item in entries ) {
                string text = GuiStrings.GetString( item );
                if( _fitting.IsBinaural ) {
                    if( _programMgr.GetProgramItemSide( item ) != Side.Both ) {
                        text += " (" + GuiStrings.GetString( _programMgr.GetProgramItemSide( item ).ToString() ) + ")";
                    }
                }
                ListEntry le = new ListEntry( text, item );
                cb.Items.Add( le );
                if( item.EqualsBasic( selectedValue ) ) {
                    cb.SelectedItem = le;
                }
            }
            cb.SetAutoDropDownWidth();
        }


        /// <summary>
        /// Only the two sniffer selectors have a check box. Null tells FillSelectorUI to use the
        /// plain enabling rule.
        /// </summary>
        private CheckBox GetCheckBox( ProgramSelectorID selector ) {
            if( selector == ProgramSelectorID.EasyPhone ) {
                return checkBoxEasyPhone;
            } else if( selector == ProgramSelectorID.EasyFM ) {
                return checkBoxEasyFM;
            } else {
                return null;
            }
        }

        /// <summary>
        /// Maps the same two selectors as GetCheckBox to their symbol labels. FillSelectorUI calls
        /// it only after GetCheckBox returned non-null, so the null branch is not reached from
        /// there.
        /// </summary>
        private Label GetSymbol( ProgramSelectorID selector ) {
            if( selector == ProgramSelectorID.EasyPhone ) {
                return labelEasyPhoneSymbol;
            } else if( selector == ProgramSelectorID.EasyFM ) {
                return labelEasyFMSymbol;
            } else {
                return null;
            }
        }
        #endregion

        #endregion

        #region Mode Selection

        /// <summary>
        /// Derives the starting mode and panel visibility from what the program manager already
        /// holds. Neither kind of program gives ModeAuto, manual only gives ModeAutoMan, and any FM
        /// gives ModeAutoManFM. The mode handler is not yet subscribed, so setting SelectedMode
        /// here triggers no program changes.
        /// </summary>
        private void InitMode() {
            _hasManualProgramsSelected = _programMgr.HasManualProgramSelected;
            _hasFMProgramsSelected = _programMgr.HasFMProgramSelected;

            // scenario: * patient transferred with P1 and FM enabled
            //           * technician changes mode to AutoPilot
            //           * program P1 (or FM) would be set to none
            //           * technician changes mode to AutoPilotManual (or AutoPilotFM)
            //           * program P1 (or FM) has never been selected for this patient
            //           * program P1 should be set to factory default (or FM program M)

            _everHadManualProgramsSelected = _hasManualProgramsSelected;
            // Starting the "ever had" flags from the current state means P1 and the FM slots get
            // defaults only if they were inactive when the dialog opened.
            _everHadFMProgramsSelected = _hasFMProgramsSelected;

            // The selectors panel shows for manual or FM programs, and the FM panel only for FM.
            panelSelectors.Visible = _hasManualProgramsSelected || _hasFMProgramsSelected;
            panelFM.Visible = _hasFMProgramsSelected;


            // Modes whose slots the device does not have are disabled so the user cannot pick
            // them.
            if( !_programMgr.HasProgramSelector( ProgramSelectorID.P1 ) ) {
                modeSelectorChicago.Enable( ModeAutoMan, false );
            }
            if( !_programMgr.HasProgramSelector( ProgramSelectorID.PFM_M ) ) {
                modeSelectorChicago.Enable( ModeAutoManFM, false );
            }

            if( !_hasManualProgramsSelected && !_hasFMProgramsSelected ) {
                SelectedMode = ModeAuto;
            } else if( _hasManualProgramsSelected && !_hasFMProgramsSelected ) {
                SelectedMode = ModeAutoMan;
            } else {
                SelectedMode = ModeAutoManFM;
            }

            // The per-program strategy panels appear only when the overall strategy is Mixed. The
            // FM part also needs FM programs.
            panelFittingStrategy.Visible = _programMgr.GetFittingStrategy( ProgramSelectorID.P1HiPro ) == FittingStrategyType.Mixed
                                        && ( _hasManualProgramsSelected || _hasFMProgramsSelected );
            panelFittingStrategyFM.Visible = _programMgr.GetFittingStrategy( ProgramSelectorID.P1HiPro ) == FittingStrategyType.Mixed
                                          && _hasFMProgramsSelected;
        }

        /// <summary>
        /// Reads and writes the mode selector position directly. Code that sets it must not rely on
        /// whether the control raises SelectorChanged for a programmatic change.
        /// </summary>
        private ZalleRo.AppPlatform.Gui.SelectorValue SelectedMode {
            get { return modeSelectorChicago.Selector; }
            set { modeSelectorChicago.Selector = value; }
        }
        /// <summary>
        /// Converts the chosen position into the pair of flags: any mode but Auto means manual
        /// programs, and only AutoManFM means FM. The dialog is then rebuilt and the new structure
        /// logged.
        /// </summary>
        private void modeSelector_SelectorChanged( object sender, System.EventArgs e ) {
            OnModeChanged( SelectedMode != ModeAuto, SelectedMode == ModeAutoManFM );

            FillAll();
            UpdateDynamicMarks();
            FALogHelper.TraceProgramStructure( TraceAction.ProgramStructureChanged, this );
        }
        /// <summary>
        /// Forces manual programs on, keeps the FM state and marks the structure as optimised for
        /// remote control. FillAll then shows the check mark and disables the button.
        /// </summary>
        private void buttonRemoteControl_Click( object sender, EventArgs e ) {
            OnModeChanged( true, _hasFMProgramsSelected );
            _programMgr.OptimizedForRemoteControl = true;
            FillAll();
            UpdateDynamicMarks();

            //logging
            try {
                // Logging runs only when all fitting actions are to be logged. Any exception
                // inside it is swallowed, so a logging failure cannot undo or block the change
                // already made.
                if( GuiConfig.LogAllFittingActions ) {
                    string checkboxCheckStatus;
                    if( pictureBoxCheck.Image != null ) {
                        checkboxCheckStatus = bool.TrueString;
                    } else {
                        checkboxCheckStatus = bool.FalseString;
                    }
                    FALogHelper.TraceCommand( ( CommandKey ) TraceAction.OptimizeProgramsForRemoteControl, this,
                                              new TraceParam( "OptimizeStructureForRemoteControl", checkboxCheckStatus ) );
                    FALogHelper.TraceProgramStructure( TraceAction.OptimizeProgramsForRemoteControl, this );
                }
            } catch { }
        }

        /// <summary>
        /// Applies a change of structure mode to the program manager. It returns at once when
        /// neither flag changes, so repeated events are harmless. The flags are updated before the
        /// overall strategy is rebuilt, because GetFittingStrategyValueRange and the panel
        /// visibility below read them.
        /// </summary>
        private void OnModeChanged( bool hasManualProgramsSelected, bool hasFMProgramsSelected ) {
            if( _hasManualProgramsSelected == hasManualProgramsSelected
                && _hasFMProgramsSelected == hasFMProgramsSelected ) {
                return;
            }

            // Keeps the mode selector and both panels in step with the requested flags. This
            // matters when the call comes from the remote-control button and not from the
            // selector.
            if( !hasManualProgramsSelected && !hasFMProgramsSelected ) {
                SelectedMode = ModeAuto;
                panelSelectors.Visible = false;
                panelFM.Visible = false;
            } else if( hasManualProgramsSelected && !hasFMProgramsSelected ) {
                SelectedMode = ModeAutoMan;
                panelSelectors.Visible = true;
                panelFM.Visible = false;
            } else {
                SelectedMode = ModeAutoManFM;
                panelSelectors.Visible = true;
                panelFM.Visible = true;
            }

            // Switching manual programs on restores P1 to P3 from the program manager's remembered
            // selection. Switching them off sets all three to none.
            if( _hasManualProgramsSelected != hasManualProgramsSelected ) {
                if( hasManualProgramsSelected ) {
                    RestoreLastSelectedItem( ProgramSelectorID.P1 );
                    RestoreLastSelectedItem( ProgramSelectorID.P2 );
                    RestoreLastSelectedItem( ProgramSelectorID.P3 );
                    // The first activation in this dialog, with none active at open, sets P1 to
                    // its default after the restore, so the default wins for P1.
                    if( !_everHadManualProgramsSelected ) {
                        _programMgr.SetToDefault( ProgramSelectorID.P1 );
                        _everHadManualProgramsSelected = true;
                    }
                } else {
                    _programMgr.SetNone( ProgramSelectorID.P1 );
                    _programMgr.SetNone( ProgramSelectorID.P2 );
                    _programMgr.SetNone( ProgramSelectorID.P3 );
                }
                _hasManualProgramsSelected = hasManualProgramsSelected;
            }

            if( _hasFMProgramsSelected != hasFMProgramsSelected ) {
                if( hasFMProgramsSelected ) {
                    RestoreLastSelectedItem( ProgramSelectorID.PFM_M );
                    RestoreLastSelectedItem( ProgramSelectorID.PFM );
                    // On the first FM activation, defaults apply only to BTE devices or fittings
                    // with a T-coil. The flag is still set afterwards, so later activations only
                    // restore.
                    if( !_everHadFMProgramsSelected ) {
                        if( ( GetHIStyle() == Style.BTE ) || _fitting.HasTCoil ) {
                            _programMgr.SetToDefault( ProgramSelectorID.PFM_M );
                            _programMgr.SetToDefault( ProgramSelectorID.PFM );
                        }
                        _everHadFMProgramsSelected = true;
                    }
                } else {
                    _programMgr.SetNone( ProgramSelectorID.PFM_M );
                    _programMgr.SetNone( ProgramSelectorID.PFM );
                }
                _hasFMProgramsSelected = hasFMProgramsSelected;
            }
            // The overall strategy combo and the strategy panels are rebuilt last. Whether Mixed
            // is offered depends on the flags just updated.
            InitOverAllFittingStrategy();
            panelFittingStrategy.Visible = _programMgr.GetFittingStrategy( ProgramSelectorID.P1HiPro ) == FittingStrategyType.Mixed
                                        && ( _hasManualProgramsSelected || _hasFMProgramsSelected );
            panelFittingStrategyFM.Visible = _programMgr.GetFittingStrategy( ProgramSelectorID.P1HiPro ) == FittingStrategyType.Mixed
                                          && _hasFMProgramsSelected;
        }

        /// <summary>
        /// Restores one selector's previous program through the program manager. The on-screen
        /// combos change only at the next FillAll.
        /// </summary>
        private void RestoreLastSelectedItem( ProgramSelectorID selector ) {
            _programMgr.RestoreLastSelectedItem( selector );
            GetSelectedFittingStrategy( ProgramSelectorID.P1HiPro );
        }

        /// <summary>
        /// Returns the device style of the first side in Side.Sides that has a hearing instrument
        /// selection. It throws when no side has one, which matters because OnModeChanged calls it
        /// on the first FM activation.
        /// </summary>
        private static Style GetHIStyle() {
            foreach( ESide e in Side.Sides ) {
                Side side = ( Side ) e;
                IHiSelectionInfo info = CommonData.CurrentHiSelectionInfo[( int ) side];
                if( info != null ) {
                    return info.Style;
                }
            }
            throw new ChinookBaseException( "Missing CurrentHiSelectionInfo", new object[0] );
        }

        #endregion


        #region Sniffer

        /// <summary>
        /// Toggles the EasyPhone sniffer. The combo's enabled state and the symbol's visibility
        /// follow the box. DoSelectedValueChanged always proceeds for sniffer selectors, so the
        /// strategy and marks are recomputed even if the chosen program did not change.
        /// </summary>
        private void checkBoxEasyPhone_CheckedChanged( object sender, System.EventArgs e ) {
            labelEasyPhoneSymbol.Visible = comboEasyPhone.Enabled = checkBoxEasyPhone.Checked;
            if( checkBoxEasyPhone.Checked ) {
                _programMgr.EnableSniffer( ProgramSelectorID.EasyPhone );
            } else {
                _programMgr.DisableSniffer( ProgramSelectorID.EasyPhone );
            }
            DoSelectedValueChanged( comboEasyPhone, ProgramSelectorID.EasyPhone );
        }

        /// <summary>
        /// Same as the EasyPhone toggle. The side label is refreshed afterwards because
        /// ShowEasyFMSide depends on whether the sniffer is enabled.
        /// </summary>
        private void checkBoxEasyFM_CheckedChanged( object sender, EventArgs e ) {
            labelEasyFMSymbol.Visible = comboEasyFM.Enabled = checkBoxEasyFM.Checked;
            if( checkBoxEasyFM.Checked ) {
                _programMgr.EnableSniffer( ProgramSelectorID.EasyFM );
            } else {
                _programMgr.DisableSniffer( ProgramSelectorID.EasyFM );
            }
            DoSelectedValueChanged( comboEasyFM, ProgramSelectorID.EasyFM );
            ShowEasyFMSide();
        }
        #endregion

        #region Program Selection
        /// <summary>
        /// Shared handler for all program combos. The selector id comes from the Tag set in
        /// AddSelector.
        /// </summary>
        private void comboSelector_ValueChanged( object sender, System.EventArgs e ) {
            ComboBox cb = sender as ComboBox;
            DoSelectedValueChanged( sender, ( ProgramSelectorID ) cb.Tag );
        }

        /// <summary>
        /// Acts only outside a refill, and only when the combo's selection differs from the program
        /// manager's item by EqualsBasic or the selector is a sniffer. Sniffer changes can decide
        /// whether P1 to PFM follow AutoPilot, so those slots get the AutoPilot strategy. Other
        /// selectors refresh just their own strategy combo.
        /// </summary>
        private void DoSelectedValueChanged( object sender, ProgramSelectorID selector ) {
            ComboBox cb = sender as ComboBox;
            if( !_isFilling && ( !_programMgr.GetProgramItem( selector ).EqualsBasic( GetSelectedProgramItem( selector ) )
                || selector == ProgramSelectorID.EasyPhone || selector == ProgramSelectorID.EasyFM ) ) {
                UpdateProgramTypeSelector( cb, selector );
                if( selector == ProgramSelectorID.EasyPhone || selector == ProgramSelectorID.EasyFM ) {
                    FittingStrategyType fittingStrategy;
                    fittingStrategy = GetSelectedFittingStrategy( ProgramSelectorID.AutoPilot );
                    _programMgr.SetFittingStrategy( ProgramSelectorID.AutoPilot, fittingStrategy );
                    foreach( ProgramSelectorID progSel in new ProgramSelectorID[]{ProgramSelectorID.P1,
                                                                                   ProgramSelectorID.P2, 
                                                                                   ProgramSelectorID.P3,
                                                                                   ProgramSelectorID.PFM_M,
                                                                                   ProgramSelectorID.PFM} ) {
                        // A program whose strategy combo is disabled follows AutoPilot, so it is
                        // given the AutoPilot strategy unless it already has it.
                        if( !IsFittingStrategyEnabled( progSel ) && _programMgr.GetFittingStrategy( progSel ) != fittingStrategy ) {
                            _programMgr.SetFittingStrategy( progSel, fittingStrategy );
                        }
                    }
                    FillFittingStrategySelectorUIs();
                } else {
                    UpdateFittingStrategyComboBox( selector );
                }
                FillAll();
                UpdateDynamicMarks();
                FALogHelper.TraceProgramStructure( TraceAction.ProgramStructureChanged, this );
            }
        }

        /// <summary>
        /// Writes the combo's selected program to the program manager. A disabled combo is skipped,
        /// so an inactive sniffer selection is not applied. A duplicate first triggers a second
        /// attempt with swapping allowed, and a successful swap is reported to the user.
        /// </summary>
        private void UpdateProgramTypeSelector( ComboBox cb, ProgramSelectorID selector ) {
            if( cb.Enabled ) {
                string name = "";
                ListEntry ent = cb.SelectedItem as ListEntry;
                IProgramItem item = ent.Value as IProgramItem;
                ProgramManagerErrorCodes result = _programMgr.SetProgramItem( selector, item, false, false );
                if( result == ProgramManagerErrorCodes.DuplicatedProgram ) {
                    // try to swap selected programs...
                    result = _programMgr.SetProgramItem( selector, item, false, true );
                    if( result == ProgramManagerErrorCodes.NoError ) {
                        string msg = GuiStrings.GetString( "Msg.SwapProgramSelection" );
                        MsgBox.Show( msg, GuiStrings.GetString( "Caption.SelectProgram" ), MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
                    }
                }
                // After the retry, a remaining duplicate or a lack of free dynamic program slots
                // gets a specific reason line. Any other error shows only the general message with
                // an empty reason.
                if( result == ProgramManagerErrorCodes.DuplicatedProgram )
                    name = GuiStrings.GetString( "Msg.ProgramDuplicated", GuiStrings.GetString( item ) );
                else if( result == ProgramManagerErrorCodes.ResourceNotAvailable )
                    name = GuiStrings.GetString( "Msg.SelectProgram.NoMoreProgramsAvailable", _programMgr.NumberOfDynamicPrograms.ToString() );

                //show error
                if( result != ProgramManagerErrorCodes.NoError ) {
                    string msg = GuiStrings.GetString( "Msg.SelectProgram", GuiStrings.GetString( item ) ) + Environment.NewLine + name;
                    MsgBox.Show( msg, GuiStrings.GetString( "Caption.SelectProgram" ), MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
                }

            }
        }

        /// <summary>
        /// Returns the program behind the selected entry of a registered program combo, or null
        /// when nothing is selected. The selector must have been added with AddSelector.
        /// </summary>
        private IProgramItem GetSelectedProgramItem( ProgramSelectorID selector ) {
            IProgramItem pi = null;
            ComboBox cb = ( ComboBox ) _selectorComboBoxDict[selector];
            ListEntry ent = cb.SelectedItem as ListEntry;
            if( ent != null ) {
                pi = ent.Value as IProgramItem;
            }
            return pi;
        }
        #endregion

        #region Fitting Strategy Selection

        /// <summary>
        /// Rebuilds the overall strategy combo with _isFilling set. Its SelectedValueChanged,
        /// registered for P1HiPro, then does not write the strategy back.
        /// </summary>
        private void InitOverAllFittingStrategy() {
            _isFilling = true;
            comboFittingStrategyAll.InitOverAllFittingStrategy( true );
            _isFilling = false;
        }

        /// <summary>
        /// Refills each strategy combo in registration order. FillAll runs this after
        /// FillSelectorUIs, so the enabled and default rules read freshly filled program combos.
        /// </summary>
        private void FillFittingStrategySelectorUIs() {

            foreach( ProgramSelectorID slectorID in _selectorFittingStrategyComboBoxDict.Keys ) {
                FillFittingStrategySelectorUI( ( ComboBox ) _selectorFittingStrategyComboBoxDict[slectorID], slectorID );
            }

        }

        /// <summary>
        /// Rebuilds one strategy combo under _isFilling. The combo is skipped when it is null or
        /// the selector has no current program. When it has entries but none matches the stored
        /// strategy, the default is selected on screen only.
        /// </summary>
        private void FillFittingStrategySelectorUI( ComboBox cb, ProgramSelectorID selector ) {
            IProgramItem selectedValue = _programMgr.GetProgramItem( selector );
            if( cb != null && selectedValue != null ) {
                _isFilling = true;
                cb.BeginUpdate();
                this.InitFittingStrategyComboBox( cb, selector );

                if( cb.Items.Count > 0 && cb.SelectedIndex == -1 ) {
                    SetSelectedFittingStrategy( selector, GetDefaultFittingStrategy( selector ) );
                }

                cb.EndUpdate();
                _isFilling = false;

            }
        }

        /// <summary>
        /// Only selectors with a real program get items; for no program the combo stays empty.
        /// Enabling follows IsFittingStrategyEnabled, so programs that follow AutoPilot show a
        /// disabled combo.
        /// </summary>
        private void InitFittingStrategyComboBox( ComboBox cb, ProgramSelectorID selector ) {
            cb.Items.Clear();
            if( HasFittingStrategy( selector ) ) {
                InitFittingStrategyComboBox( cb, _programMgr.GetFittingStrategy( selector ), GetFittingStrategyValueRange( selector ) );
            }
            cb.Enabled = IsFittingStrategyEnabled( selector );
            cb.SetAutoDropDownWidth();
        }

        /// <summary>
        /// Lists the given strategies with Mixed shown by its own text key and selects the entry
        /// equal to selection. Without a match nothing is selected, which lets
        /// FillFittingStrategySelectorUI apply the default.
        /// </summary>
        private static void InitFittingStrategyComboBox( ComboBox cb, FittingStrategyType selection, System.Collections.ArrayList fittingStrategies ) {
            cb.Items.Clear();
            foreach( FittingStrategyType fs in fittingStrategies ) {
                string text = ( fs == FittingStrategyType.Mixed )
                              ? GuiStrings.GetString( "FittingStrategyType.Mixed" )
                              : GuiStrings.GetString( fs );
                ListEntry le = new ListEntry( text, fs );
                cb.Items.Add( le );
                if( fs.Equals( selection ) ) {
                    cb.SelectedItem = le;
                }
            }
            cb.SetAutoDropDownWidth();
        }

        /// <summary>
        /// Registers one strategy combo. Tag carries the id back to
        /// comboFittingStrategySelector_ValueChanged, and a duplicate id makes ListDictionary.Add
        /// throw.
        /// </summary>
        private void AddFittingStrategySelector( ProgramSelectorID id, ComboBox cb ) {
            _selectorFittingStrategyComboBoxDict.Add( id, cb );
            cb.Tag = id;
            cb.SelectedValueChanged += new EventHandler( comboFittingStrategySelector_ValueChanged );
        }

        /// <summary>
        /// Shared handler for all strategy combos, including the inner combo of
        /// comboFittingStrategyAll.
        /// </summary>
        private void comboFittingStrategySelector_ValueChanged( object sender, System.EventArgs e ) {
            ComboBox cb = sender as ComboBox;
            DoSelectedFittingStrategyValueChanged( sender, ( ProgramSelectorID ) cb.Tag );
        }

        /// <summary>
        /// Outside a refill, writes the chosen strategy for this selector and logs it. A change to
        /// AutoPilot or the overall strategy changes the defaults and enabled states of the other
        /// combos, so all of them are refilled.
        /// </summary>
        private void DoSelectedFittingStrategyValueChanged( object sender, ProgramSelectorID selector ) {
            if( !_isFilling ) {
                FittingStrategyType fittingStrategy = GetSelectedFittingStrategy( selector );
                _programMgr.SetFittingStrategy( selector, fittingStrategy );

                // logging
                try {
                    if( GuiConfig.LogAllFittingActions ) {
                        FALogHelper.TraceCommand( ( CommandKey ) TraceAction.FittingStrategyChanged, this,
                                                  new TraceParam( "ProgramSelectorID." + selector.ToString(), fittingStrategy.ToString() ) );
                    }
                } catch { }

                if( selector.Equals( ProgramSelectorID.AutoPilot ) || selector == ProgramSelectorID.P1HiPro ) {
                    FillFittingStrategySelectorUIs();
                    // For the overall strategy the selection is set again after the refill, and
                    // the per-program panels are shown only when Mixed was chosen.
                    if( selector == ProgramSelectorID.P1HiPro ) {
                        SetSelectedFittingStrategy( ProgramSelectorID.P1HiPro, fittingStrategy );
                        panelFittingStrategy.Visible = fittingStrategy == FittingStrategyType.Mixed
                                                    && ( _hasManualProgramsSelected || _hasFMProgramsSelected );
                        panelFittingStrategyFM.Visible = fittingStrategy == FittingStrategyType.Mixed
                                                      && _hasFMProgramsSelected;
                    }
                }
            }
        }


        /// <summary>
        /// Refreshes the strategy combo of one program selector after its program changed. For a
        /// selector without a strategy combo the lookup is null and the fill does nothing.
        /// </summary>
        private void UpdateFittingStrategyComboBox( ProgramSelectorID selector ) {
            FillFittingStrategySelectorUI( _selectorFittingStrategyComboBoxDict[selector] as ComboBox, selector );
        }

        /// <summary>
        /// Returns the strategy shown in an enabled combo. A disabled or empty combo falls back to
        /// the patient's proposed strategy when asked for the overall strategy or when the overall
        /// one resolves to Mixed; otherwise it uses the overall strategy. Unregistered selectors
        /// give Mixed. The inner call with P1HiPro hits the first condition, so the recursion goes
        /// one level deep.
        /// </summary>
        private FittingStrategyType GetSelectedFittingStrategy( ProgramSelectorID selector ) {
            FittingStrategyType fs = FittingStrategyType.Mixed;
            ComboBox cb = _selectorFittingStrategyComboBoxDict[selector] as ComboBox;
            if( cb != null ) {
                ListEntry ent = cb.SelectedItem as ListEntry;
                if( cb.Enabled && ent != null ) {
                    fs = ( FittingStrategyType ) ent.Value;
                } else {
                    if( selector == ProgramSelectorID.P1HiPro || GetSelectedFittingStrategy( ProgramSelectorID.P1HiPro ) == FittingStrategyType.Mixed ) {
                        fs = FittingUtils.CurrentPatient.ProposedFittingStrategy;
                    } else {
                        fs = GetSelectedFittingStrategy( ProgramSelectorID.P1HiPro );
                    }
                }
            }
            return fs;
        }

        /// <summary>
        /// Selects the entry whose value equals the given strategy. With no match the current
        /// selection is kept. It runs outside _isFilling when called from
        /// DoSelectedFittingStrategyValueChanged.
        /// </summary>
        private void SetSelectedFittingStrategy( ProgramSelectorID selector, FittingStrategyType fittingStrategy ) {
            ComboBox cb = _selectorFittingStrategyComboBoxDict[selector] as ComboBox;
            if( cb != null ) {
                foreach( ListEntry ent in cb.Items ) {
                    if( fittingStrategy == ( FittingStrategyType ) ent.Value ) {
                        cb.SelectedItem = ent;
                    }
                }
            }
        }

        /// <summary>
        /// AutoPilot and the overall strategy are always editable. A program slot is editable
        /// unless its program is none, an AutoPilot program, or the program an enabled EasyPhone or
        /// EasyFM sniffer uses, since those follow AutoPilot. With nothing selected it counts as
        /// editable.
        /// </summary>
        private bool IsFittingStrategyEnabled( ProgramSelectorID selector ) {
            bool enabled = true;
            switch( selector ) {
                case ProgramSelectorID.AutoPilot:
                    break;
                case ProgramSelectorID.P1HiPro:
                    break;
                default:
                    IProgramItem pi = GetSelectedProgramItem( selector );

                    if( pi != null ) {
                        System.Collections.ArrayList autoPilotList = new System.Collections.ArrayList( _programMgr.GetAutoPilotProgramItems() );
                        if( pi.Type != ProgramTypeBaseType.P1NoProgram && !ProgramItem.Contains( autoPilotList, pi ) ) {
                            if( !pi.EqualsBasic( _programMgr.GetProgramItem( ProgramSelectorID.EasyPhone ) ) || !_programMgr.IsSnifferEnabled( ProgramSelectorID.EasyPhone ) ) {
                                enabled = !pi.EqualsBasic( _programMgr.GetProgramItem( ProgramSelectorID.EasyFM ) ) || !_programMgr.IsSnifferEnabled( ProgramSelectorID.EasyFM );
                            } else {
                                enabled = false;
                            }
                        } else {
                            enabled = false;
                        }
                    }
                    break;
            }
            return enabled;
        }

        /// <summary>
        /// AutoPilot and the overall strategy always have a strategy. A program slot has one only
        /// if it holds a program other than none.
        /// </summary>
        private bool HasFittingStrategy( ProgramSelectorID selector ) {
            bool fittingStrategyAvailable = true;
            switch( selector ) {
                case ProgramSelectorID.AutoPilot:
                    break;
                case ProgramSelectorID.P1HiPro:
                    break;
                default:
                    IProgramItem pi = GetSelectedProgramItem( selector );
                    fittingStrategyAvailable = pi != null && !( pi.Type == ProgramTypeBaseType.P1NoProgram );
                    break;
            }
            return fittingStrategyAvailable;
        }

        /// <summary>
        /// Default shown when a strategy combo has entries but no matching selection. AutoPilot and
        /// the overall strategy default to Mixed. A program slot takes a non-Mixed overall strategy
        /// first. Otherwise the AutoPilot strategy applies for programs that follow AutoPilot and
        /// the proposed strategy for others, and no program or no selection keeps Mixed.
        /// </summary>
        private FittingStrategyType GetDefaultFittingStrategy( ProgramSelectorID selector ) {
            FittingStrategyType fs = FittingStrategyType.Mixed;
            switch( selector ) {
                case ProgramSelectorID.AutoPilot:
                    break;
                case ProgramSelectorID.P1HiPro:
                    break;
                default:

                    if( GetSelectedFittingStrategy( ProgramSelectorID.P1HiPro ) != FittingStrategyType.Mixed ) {
                        fs = GetSelectedFittingStrategy( ProgramSelectorID.P1HiPro );
                    } else {
                        IProgramItem pi = GetSelectedProgramItem( selector );
                        if( pi != null ) {
                            System.Collections.ArrayList autoPilotList = new System.Collections.ArrayList( _programMgr.GetAutoPilotProgramItems() );
                            if( pi.Type != ProgramTypeBaseType.P1NoProgram ) {
                                if( ProgramItem.Contains( autoPilotList, pi )
                                    || ( pi.EqualsBasic( _programMgr.GetProgramItem( ProgramSelectorID.EasyPhone ) ) && _programMgr.IsSnifferEnabled( ProgramSelectorID.EasyPhone ) )
                                    || ( pi.EqualsBasic( _programMgr.GetProgramItem( ProgramSelectorID.EasyFM ) ) && _programMgr.IsSnifferEnabled( ProgramSelectorID.EasyFM ) ) ) {
                                    fs = GetSelectedFittingStrategy( ProgramSelectorID.AutoPilot );
                                } else {
                                    fs = FittingUtils.CurrentPatient.ProposedFittingStrategy;
                                }
                            }
                        }
                    }
                    break;
            }
            return fs;
        }

        // Show Info If OK was pressed by user
        private bool IsFittingStrategyOK() {
            // Asks for confirmation only when the program manager reports a changed fitting
            // strategy. Any answer but OK returns false.
            bool strategyOK = true;
            if( _programMgr.HasFittingStrategyChanged() ) {
                string msg = GuiStrings.GetString( "Msg.FittingStrategyForcesRecalcOfPrograms" );
                DialogResult dr = MsgBox.Show( msg, GuiStrings.GetString( "Caption.ChangeOfFittingStrategy" ), MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation );
                if( dr != DialogResult.OK ) {
                    strategyOK = false;
                }
            }
            return strategyOK;
        }

        /// <summary>
        /// Copies the program manager's strategy range for a selector. For the overall strategy,
        /// Mixed is added only while manual or FM programs are active and more than one strategy
        /// exists. Example: range {A, B} with manual on gives {A, B, Mixed}, and {A} stays {A}.
        /// </summary>
        private System.Collections.ArrayList GetFittingStrategyValueRange( ProgramSelectorID selector ) {
            System.Collections.ArrayList fittingStrategies = new System.Collections.ArrayList( _programMgr.GetFittingStrategyValueRange( selector ) );
            // *) if the overall strategy is Mixed, then
            //    only add 'Mixed' strategy if manual or FM programs are selected
            if( selector == ProgramSelectorID.P1HiPro ) {
                if( _hasManualProgramsSelected || _hasFMProgramsSelected ) {
                    if( fittingStrategies.Count > 1 ) {
                        fittingStrategies.Add( FittingStrategyType.Mixed );
                    }
                }
            }
            return fittingStrategies;
        }
        #endregion

        /// <summary>
        /// On OK with a confirmed strategy change, the changes are applied inside a
        /// GUI-to-program-manager command scope for both sides and logged. A declined confirmation
        /// cancels the close and leaves the dialog open. Cancel or any other result discards the
        /// changes through Reset.
        /// </summary>
        protected override void OnClosing( System.ComponentModel.CancelEventArgs e ) {
            if( DialogResult == DialogResult.OK ) {
                if( IsFittingStrategyOK() ) {

#pragma warning disable 612,618  // implicit registration
                    // get data into backend
                    using( CommonData.FacadeRoot.Command( Command.ProgManFromGUI, Side.Both, false ) ) {
                        _programMgr.ApplyChanges();

                        // logging
                        FALogHelper.TraceProgramStructure( TraceAction.ApplyProgramStructure, this );
                    }
#pragma warning restore 612,618

                } else {
                    // Cancelling keeps the dialog open with its edits, so the user can adjust the
                    // strategy and press OK again.
                    e.Cancel = true;
                }
            } else {
                _programMgr.Reset();
            }
            // The base call always runs, so Closing subscribers see the final e.Cancel.
            base.OnClosing( e );
        }
    }
}
