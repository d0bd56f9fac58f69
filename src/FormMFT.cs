/*
 * Hosts the fine-tuning screen, where the user steps gain, output and compression modifiers of the
 * selected hearing-instrument program for each side and watches the result on a binaural curve
 * display. The parameter tree selects a modifier interface type. UpdateModifiers then asks each
 * selected side's program for modifiers of that type at the current modifier level and builds
 * matching controls. A step on a control goes through ApplyModification into an undoable facade
 * command, after which curves and labels are refreshed. Side selection, the selected program and
 * the modifier level live in shared FittingTools and GuiConfig state, which the opening, reload
 * and closing overrides set up and tear down. A plain mode shows header and footer rows with
 * per-side microphone-mode combo boxes, and backs up and restores instrument settings around that
 * mode.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.GUIResource;
using ZalleRo.AppFramework.Utils;
using ZalleRo.AppFramework.Utils.ComponentManagement;
using ZalleRo.AppPlatform;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppPlatform.Hipi;
using ZalleRo.AppPlatform.HIManager;
using ZalleRo.AppPlatform.MultiMedia;
using ZalleRo.AppPlatform.SoundScenes;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;


namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// The GUI FormMFT.
    /// </summary>
    public class FormMFT : FormBase, IGuiSnapshotSupport
    {
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private TableControl tableControl1;
        private RowControl rowControl1;
        private ColumnControl columnControl1;
        private RowControl rowControl2;
        private ColumnControl columnControl3;
        private ColumnControl columnControl4;
        private CaptionPanel panel1;
        private ColumnControl columnControl6;
        private SideSelector sideSelector;
        private TableControl tableControl2;
        private RowControl rowControl4;
        private RowControl rowControl5;
        private ColumnControl columnControl9;
        private ColumnControl columnControl11;
        private TreeList treeListParameters;
        private ColumnControl columnControl12;
        private ModifierContainer modifierContainer;
        private ColumnControl columnControl13;
        private BinauralCurveDisplay binauralCurveDisplay;
        private DebugContextMenu debugContextMenu;
        private CaptionPanel panelAdjust;
        /// <summary>
        /// Holds the plain-mode backup. InitPlainMode calls Initialize on entering and uses Restore
        /// and BackupedSides on leaving, and the mic-mode fill logic asks it which options each
        /// side and program offer.
        /// </summary>
        private PlainModeHelper _pmHelper = new PlainModeHelper();
        private ProgramSelector programSelector;
        /// <summary>
        /// Remembers the sides the user last chose, so CheckSides can select them again after a
        /// program change if those sides still have a selected program.
        /// </summary>
        private SideCollection _oldSelection = new SideCollection();
        /// <summary>
        /// Per-side curve displays returned by binauralCurveDisplay.Register, indexed by the
        /// integer value of a Side. It stays null until InitCurveDisplay runs, so every method that
        /// indexes it must run after that call.
        /// </summary>
        private CurveDisplayControl[] _curveDisplay;
        /// <summary>
        /// Cached family of the fitted instrument, filled lazily by HIFamily.
        /// </summary>
        private FamilyInfo _familyInfo;
        /// <summary>
        /// Set only once HIFamily has found selection info, so the lookup is repeated on each
        /// access until it succeeds.
        /// </summary>
        private bool _initialised;
        private System.Windows.Forms.Label labelWDRCOnly;
        private RowControl rowHeader;
        private RowControl rowFooter;
        private ColumnControl columnControlHeader;
        private ColumnControl columnControlFooter;
        /// <summary>
        /// Backing field for PlainMode. UpdateModifiers also reads it to disable
        /// frequency-compression controls, and FittingTools_SelectedProgramChanged reads it to
        /// refill the mic-mode lists.
        /// </summary>
        private bool _plainMode;
        private System.Windows.Forms.Panel panelHeader;
        private ZalleRo.AppPlatform.Gui.Label labelHeaderText;
        private ZalleRo.AppPlatform.Gui.Panel panelRight;
        private ZalleRo.AppPlatform.Gui.ComboBox cobRightMicMode;
        private ZalleRo.AppPlatform.Gui.Panel panelLeft;
        private ZalleRo.AppPlatform.Gui.ComboBox cobLeftMicMode;
        private ZalleRo.AppPlatform.Gui.Label labelFooterText;
        private System.ComponentModel.IContainer components;
        // plain mode related
        private SideCollection _fittingSides;
        /// <summary>
        /// Text returned through IGuiSnapshotSupport.Description. It is rewritten before each
        /// modification command, so the snapshot names the side, program, parameter and change.
        /// </summary>
        private string _guiSnapshotDescription;
        /// <summary>
        /// Value of GuiConfig.DontShowMPOChangedMessage captured on opening. The form forces that
        /// setting to true while it is open and must restore it on closing.
        /// </summary>
        private bool _dontShowMpoChangedMessageState;
        /// <summary>
        /// Lowest modifier level. UpdateModifierValue reads different value slots at this level,
        /// and frequency-compression modifiers are always fetched at it.
        /// </summary>
        private const int _modifierLevelMin = 0;
        /// <summary>
        /// Maps each modifier interface type shown in the parameter tree to its string key.
        /// InitParameters rebuilds it, and FALogApplyModification uses it to log the parameter name
        /// in English.
        /// </summary>
        private Dictionary<Type, string> _parameters = new Dictionary<Type, string>();
        /// <summary>
        /// Message keys for mic-mode entries. Slot 0 labels the omni entry; otherwise
        /// FillMicModeEntries indexes the array by the integer value of a BeamFormerStrength, so
        /// any strength that reaches that lookup must map into 0 to 3.
        /// </summary>
        private static readonly string[] _msgKeys = new string[] { "Omni", "RealEarZoom", "MultiBandBF", "MultiBandBF_static" };

        /// <summary>
        /// Creates a new instance of the <b>FormMFT</b> class.
        /// </summary>
        public FormMFT()
        {
            InitializeComponent();
            // The WDRC-only label gets its localized text here. Its visibility is decided in
            // InitControls and UpdateParameters from the selected program's fitting strategy.
            labelWDRCOnly.Text = GuiStrings.GetString("Text.WDRCOnly");
            // The header and footer rows only carry plain-mode controls, so they start collapsed
            // to zero height. InitPlainMode sets them to 25 pixels while plain mode is on and back
            // to 0 when it is turned off.
            rowHeader.HeightPixel = 0;
            rowFooter.HeightPixel = 0;
        }

        #region IGuiSnapshotSupport Members

        /// <summary>
        /// Commands this form declares for snapshot support. FittingMFTModification is the command
        /// that ApplyModification and the frequency-compression toggle open around their changes.
        /// </summary>
        Command[] IGuiSnapshotSupport.SnapshotCommands
        {
            get
            {
                return new Command[] { Command.FittingMFTModification, Command.FittingMFTOmniChangeState };
            }
        }

        /// <summary>
        /// Property paths recorded in a snapshot. They address this form's public ModifierLevel,
        /// the side and program selectors, the parameter tree, and combo boxes named with a
        /// curveDisplayToolBar prefix.
        /// </summary>
        private string[] _guiSnapshotControlProps = new string[]{"FormMFT.ModifierLevel",
                                                                  "sideSelector.SelectedSide",
                                                                  "programSelector.CouplingChecked",
                                                                  "programSelector.SelectedProgramID",
                                                                  "treeListParameters",
                                                                  "curveDisplayToolBar:cbOutput.SelectedIndex", 
                                                                  "curveDisplayToolBar:cbDisplayType.SelectedIndex", 
                                                                  "curveDisplayToolBar:cbOptionalCurve.SelectedIndex",
                                                                  "curveDisplayToolBar:cbFrequency.SelectedIndex"};

        string[] IGuiSnapshotSupport.ControlProperties
        {
            get
            {
                return this._guiSnapshotControlProps;
            }
        }

        /// <summary>
        /// Returns the last description written by ApplyModification or
        /// ModifierControlFrC_FeatureEnabledChanged; it is null until one of them has run.
        /// </summary>
        string IGuiSnapshotSupport.Description
        {
            get
            {
                return this._guiSnapshotDescription;
            }
        }

        #endregion

        /// <summary>
        /// Builds the control tree. An outer table holds header, curve display, working row and
        /// footer; the working row holds the program selector, the parameter tree and the adjust
        /// panel with the modifier container and side selector. The method also wires the mic-mode
        /// combo boxes, the adjust panel button and the modifier container's enter, leave and
        /// change events. Layout is suspended on every container while it is filled and resumed at
        /// the end without forcing a relayout of each.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMFT));
            this.tableControl1 = new ZalleRo.AppPlatform.Gui.TableControl();
            this.rowHeader = new ZalleRo.AppPlatform.Gui.RowControl();
            this.columnControlHeader = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.panelHeader = new System.Windows.Forms.Panel();
            this.labelHeaderText = new ZalleRo.AppPlatform.Gui.Label();
            this.panelRight = new ZalleRo.AppPlatform.Gui.Panel();
            this.cobRightMicMode = new ZalleRo.AppPlatform.Gui.ComboBox();
            this.panelLeft = new ZalleRo.AppPlatform.Gui.Panel();
            this.cobLeftMicMode = new ZalleRo.AppPlatform.Gui.ComboBox();
            this.rowControl1 = new ZalleRo.AppPlatform.Gui.RowControl();
            this.columnControl1 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.binauralCurveDisplay = new ZalleRo.FittingApp.Fentanix.BinauralCurveDisplay();
            this.rowControl2 = new ZalleRo.AppPlatform.Gui.RowControl();
            this.columnControl3 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.programSelector = new ZalleRo.FittingApp.Fentanix.ProgramSelector();
            this.columnControl4 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.panel1 = new ZalleRo.AppPlatform.Gui.CaptionPanel();
            this.labelWDRCOnly = new System.Windows.Forms.Label();
            this.treeListParameters = new ZalleRo.AppPlatform.Gui.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.columnControl6 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.panelAdjust = new ZalleRo.AppPlatform.Gui.CaptionPanel();
            this.debugContextMenu = new ZalleRo.FittingApp.Fentanix.DebugContextMenu();
            this.tableControl2 = new ZalleRo.AppPlatform.Gui.TableControl();
            this.rowControl4 = new ZalleRo.AppPlatform.Gui.RowControl();
            this.columnControl12 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.modifierContainer = new ZalleRo.FittingApp.Fentanix.ModifierContainer();
            this.rowControl5 = new ZalleRo.AppPlatform.Gui.RowControl();
            this.columnControl13 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.columnControl9 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.sideSelector = new ZalleRo.FittingApp.Fentanix.SideSelector();
            this.columnControl11 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.rowFooter = new ZalleRo.AppPlatform.Gui.RowControl();
            this.columnControlFooter = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.labelFooterText = new ZalleRo.AppPlatform.Gui.Label();
            this.tableControl1.SuspendLayout();
            this.rowHeader.SuspendLayout();
            this.columnControlHeader.SuspendLayout();
            this.panelHeader.SuspendLayout();
            this.panelRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cobRightMicMode)).BeginInit();
            this.panelLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cobLeftMicMode)).BeginInit();
            this.rowControl1.SuspendLayout();
            this.columnControl1.SuspendLayout();
            this.rowControl2.SuspendLayout();
            this.columnControl3.SuspendLayout();
            this.columnControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeListParameters)).BeginInit();
            this.columnControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelAdjust)).BeginInit();
            this.panelAdjust.SuspendLayout();
            this.tableControl2.SuspendLayout();
            this.rowControl4.SuspendLayout();
            this.columnControl12.SuspendLayout();
            this.rowControl5.SuspendLayout();
            this.columnControl9.SuspendLayout();
            this.rowFooter.SuspendLayout();
            this.columnControlFooter.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableControl1
            // 
            this.tableControl1.Controls.Add(this.rowHeader);
            this.tableControl1.Controls.Add(this.rowControl1);
            this.tableControl1.Controls.Add(this.rowControl2);
            this.tableControl1.Controls.Add(this.rowFooter);
            resources.ApplyResources(this.tableControl1, "tableControl1");
            this.tableControl1.Name = "tableControl1";
            this.tableControl1.Rows.Add(this.rowHeader);
            this.tableControl1.Rows.Add(this.rowControl1);
            this.tableControl1.Rows.Add(this.rowControl2);
            this.tableControl1.Rows.Add(this.rowFooter);
            // 
            // rowHeader
            // 
            resources.ApplyResources(this.rowHeader, "rowHeader");
            this.rowHeader.Columns.Add(this.columnControlHeader);
            this.rowHeader.Controls.Add(this.columnControlHeader);
            this.rowHeader.HeightPixel = 25;
            this.rowHeader.HeightTypeInt = ((uint)(2u));
            this.rowHeader.Name = "rowHeader";
            // 
            // columnControlHeader
            // 
            resources.ApplyResources(this.columnControlHeader, "columnControlHeader");
            this.columnControlHeader.Controls.Add(this.panelHeader);
            this.columnControlHeader.Name = "columnControlHeader";            
            // 
            // panelHeader
            // 
            this.panelHeader.Controls.Add(this.labelHeaderText);
            this.panelHeader.Controls.Add(this.panelRight);
            this.panelHeader.Controls.Add(this.panelLeft);
            resources.ApplyResources(this.panelHeader, "panelHeader");
            this.panelHeader.Name = "panelHeader";            
            // 
            // labelHeaderText
            // 
            resources.ApplyResources(this.labelHeaderText, "labelHeaderText");
            this.labelHeaderText.FontSize = ZalleRo.AppPlatform.Gui.FontSize.Medium;
            this.labelHeaderText.FontStyle = System.Drawing.FontStyle.Bold;
            this.labelHeaderText.Image = null;
            this.labelHeaderText.Name = "labelHeaderText";
            // 
            // panelRight
            // 
            this.panelRight.Controls.Add(this.cobRightMicMode);
            resources.ApplyResources(this.panelRight, "panelRight");
            this.panelRight.Name = "panelRight";
            this.panelRight.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.None;            
            // 
            // cobRightMicMode
            // 
            resources.ApplyResources(this.cobRightMicMode, "cobRightMicMode");
            this.cobRightMicMode.DisabledBackColor = System.Drawing.Color.White;
            this.cobRightMicMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cobRightMicMode.FormattingEnabled = true;
            this.cobRightMicMode.Name = "cobRightMicMode";
            this.cobRightMicMode.SelectedIndexChanged += new System.EventHandler(this.cobMicMode_SelectedIndexChanged);
            // 
            // panelLeft
            // 
            this.panelLeft.Controls.Add(this.cobLeftMicMode);
            resources.ApplyResources(this.panelLeft, "panelLeft");
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.None;            
            // 
            // cobLeftMicMode
            // 
            resources.ApplyResources(this.cobLeftMicMode, "cobLeftMicMode");
            this.cobLeftMicMode.DisabledBackColor = System.Drawing.Color.White;
            this.cobLeftMicMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cobLeftMicMode.FormattingEnabled = true;
            this.cobLeftMicMode.Name = "cobLeftMicMode";
            this.cobLeftMicMode.SelectedIndexChanged += new System.EventHandler(this.cobMicMode_SelectedIndexChanged);
            // 
            // rowControl1
            // 
            resources.ApplyResources(this.rowControl1, "rowControl1");
            this.rowControl1.Columns.Add(this.columnControl1);
            this.rowControl1.Controls.Add(this.columnControl1);
            this.rowControl1.Name = "rowControl1";
            // 
            // columnControl1
            // 
            resources.ApplyResources(this.columnControl1, "columnControl1");
            this.columnControl1.Controls.Add(this.binauralCurveDisplay);
            this.columnControl1.Name = "columnControl1";
            // 
            // binauralCurveDisplay
            // 
            resources.ApplyResources(this.binauralCurveDisplay, "binauralCurveDisplay");
            this.binauralCurveDisplay.Name = "binauralCurveDisplay";
            // 
            // rowControl2
            // 
            resources.ApplyResources(this.rowControl2, "rowControl2");
            this.rowControl2.Columns.Add(this.columnControl3);
            this.rowControl2.Columns.Add(this.columnControl4);
            this.rowControl2.Columns.Add(this.columnControl6);
            this.rowControl2.Controls.Add(this.columnControl3);
            this.rowControl2.Controls.Add(this.columnControl4);
            this.rowControl2.Controls.Add(this.columnControl6);
            this.rowControl2.HeightPercent = 47;
            this.rowControl2.HeightTypeInt = ((uint)(1u));
            this.rowControl2.Name = "rowControl2";
            // 
            // columnControl3
            // 
            resources.ApplyResources(this.columnControl3, "columnControl3");
            this.columnControl3.Controls.Add(this.programSelector);
            this.columnControl3.Name = "columnControl3";
            // 
            // programSelector
            // 
            resources.ApplyResources(this.programSelector, "programSelector");
            this.programSelector.KeepCouplingSettings = false;
            this.programSelector.Name = "programSelector";
            // 
            // columnControl4
            // 
            resources.ApplyResources(this.columnControl4, "columnControl4");
            this.columnControl4.Controls.Add(this.panel1);
            this.columnControl4.Name = "columnControl4";
            // 
            // panel1
            // 
            this.panel1.ButtonImage = null;
            this.panel1.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.panel1.Controls.Add(this.labelWDRCOnly);
            this.panel1.Controls.Add(this.treeListParameters);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.EnableNumbering = true;
            this.panel1.Name = "panel1";
            this.panel1.TextHeight = 20;
            // 
            // labelWDRCOnly
            // 
            resources.ApplyResources(this.labelWDRCOnly, "labelWDRCOnly");
            this.labelWDRCOnly.ForeColor = System.Drawing.Color.Black;
            this.labelWDRCOnly.Name = "labelWDRCOnly";
            // 
            // treeListParameters
            // 
            this.treeListParameters.Appearance.Empty.Options.UseBackColor = true;
            this.treeListParameters.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.treeListParameters.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { this.treeListColumn1 });
            resources.ApplyResources(this.treeListParameters, "treeListParameters");
            this.treeListParameters.HoverNode = null;
            this.treeListParameters.IndicatorWidth = 4;
            this.treeListParameters.Name = "treeListParameters";
            this.treeListParameters.OptionsBehavior.Editable = false;
            this.treeListParameters.OptionsBehavior.ShowToolTips = false;
            this.treeListParameters.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeListParameters.OptionsView.ShowColumns = false;
            this.treeListParameters.OptionsView.ShowFocusedFrame = false;
            this.treeListParameters.OptionsView.ShowHorzLines = false;
            this.treeListParameters.OptionsView.ShowIndicator = false;
            this.treeListParameters.OptionsView.ShowVertLines = false;
            // 
            // treeListColumn1
            // 
            resources.ApplyResources(this.treeListColumn1, "treeListColumn1");
            this.treeListColumn1.FieldName = "treeListColumn1";
            this.treeListColumn1.Name = "treeListColumn1";
            // 
            // columnControl6
            // 
            resources.ApplyResources(this.columnControl6, "columnControl6");
            this.columnControl6.Controls.Add(this.panelAdjust);
            this.columnControl6.Name = "columnControl6";
            this.columnControl6.WidthPixel = 280;
            this.columnControl6.WidthTypInt = ((uint)(2u));
            // 
            // panelAdjust
            // 
            this.panelAdjust.ButtonImage = null;
            this.panelAdjust.ButtonVisible = true;
            this.panelAdjust.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.panelAdjust.ContextMenu = this.debugContextMenu;
            this.panelAdjust.Controls.Add(this.tableControl2);
            resources.ApplyResources(this.panelAdjust, "panelAdjust");
            this.panelAdjust.EnableNumbering = true;
            this.panelAdjust.Name = "panelAdjust";
            this.panelAdjust.TextHeight = 20;
            this.panelAdjust.ButtonClick += new System.EventHandler(this.panelAdjust_ButtonClick);
            // 
            // tableControl2
            // 
            this.tableControl2.Controls.Add(this.rowControl4);
            this.tableControl2.Controls.Add(this.rowControl5);
            resources.ApplyResources(this.tableControl2, "tableControl2");
            this.tableControl2.Name = "tableControl2";
            this.tableControl2.Rows.Add(this.rowControl4);
            this.tableControl2.Rows.Add(this.rowControl5);
            // 
            // rowControl4
            // 
            resources.ApplyResources(this.rowControl4, "rowControl4");
            this.rowControl4.Columns.Add(this.columnControl12);
            this.rowControl4.Controls.Add(this.columnControl12);
            this.rowControl4.Name = "rowControl4";
            // 
            // columnControl12
            // 
            resources.ApplyResources(this.columnControl12, "columnControl12");
            this.columnControl12.Controls.Add(this.modifierContainer);
            this.columnControl12.Name = "columnControl12";
            // 
            // modifierContainer
            // 
            resources.ApplyResources(this.modifierContainer, "modifierContainer");
            this.modifierContainer.Name = "modifierContainer";
            this.modifierContainer.ModifierLeave += new System.EventHandler(this.modifierContainer_ModifierLeave);
            this.modifierContainer.ModifierChanged += new ZalleRo.FittingApp.Fentanix.ModifierChangedEventHandler(this.modifierContainer_ModifierChanged);
            this.modifierContainer.ModifierEnter += new System.EventHandler(this.modifierContainer_ModifierEnter);
            // 
            // rowControl5
            // 
            resources.ApplyResources(this.rowControl5, "rowControl5");
            this.rowControl5.Columns.Add(this.columnControl13);
            this.rowControl5.Columns.Add(this.columnControl9);
            this.rowControl5.Columns.Add(this.columnControl11);
            this.rowControl5.Controls.Add(this.columnControl13);
            this.rowControl5.Controls.Add(this.columnControl9);
            this.rowControl5.Controls.Add(this.columnControl11);
            this.rowControl5.HeightPixel = 32;
            this.rowControl5.HeightTypeInt = ((uint)(2u));
            this.rowControl5.Name = "rowControl5";
            // 
            // columnControl13
            // 
            resources.ApplyResources(this.columnControl13, "columnControl13");
            this.columnControl13.Name = "columnControl13";
            // 
            // columnControl9
            // 
            resources.ApplyResources(this.columnControl9, "columnControl9");
            this.columnControl9.Controls.Add(this.sideSelector);
            this.columnControl9.Name = "columnControl9";
            this.columnControl9.WidthPixel = 144;
            this.columnControl9.WidthTypInt = ((uint)(2u));
            // 
            // sideSelector
            // 
            resources.ApplyResources(this.sideSelector, "sideSelector");
            this.sideSelector.Name = "sideSelector";
            // 
            // columnControl11
            // 
            resources.ApplyResources(this.columnControl11, "columnControl11");
            this.columnControl11.Name = "columnControl11";
            // 
            // rowFooter
            // 
            this.rowFooter.Columns.Add(this.columnControlFooter);
            this.rowFooter.Controls.Add(this.columnControlFooter);
            resources.ApplyResources(this.rowFooter, "rowFooter");
            this.rowFooter.HeightPixel = 25;
            this.rowFooter.HeightTypeInt = ((uint)(2u));
            this.rowFooter.Name = "rowFooter";
            // 
            // columnControlFooter
            // 
            resources.ApplyResources(this.columnControlFooter, "columnControlFooter");
            this.columnControlFooter.Controls.Add(this.labelFooterText);
            this.columnControlFooter.Name = "columnControlFooter";
            // 
            // labelFooterText
            // 
            resources.ApplyResources(this.labelFooterText, "labelFooterText");
            this.labelFooterText.FontStyle = System.Drawing.FontStyle.Bold;
            this.labelFooterText.ForeColor = System.Drawing.Color.Black;
            this.labelFooterText.Image = null;
            this.labelFooterText.Name = "labelFooterText";
            // 
            // FormMFT
            // 
            this.Controls.Add(this.tableControl1);
            this.Name = "FormMFT";
            resources.ApplyResources(this, "$this");
            this.tableControl1.ResumeLayout(false);
            this.rowHeader.ResumeLayout(false);
            this.columnControlHeader.ResumeLayout(false);
            this.panelHeader.ResumeLayout(false);
            this.panelRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cobRightMicMode)).EndInit();
            this.panelLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cobLeftMicMode)).EndInit();
            this.rowControl1.ResumeLayout(false);
            this.columnControl1.ResumeLayout(false);
            this.rowControl2.ResumeLayout(false);
            this.columnControl3.ResumeLayout(false);
            this.columnControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeListParameters)).EndInit();
            this.columnControl6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelAdjust)).EndInit();
            this.panelAdjust.ResumeLayout(false);
            this.tableControl2.ResumeLayout(false);
            this.rowControl4.ResumeLayout(false);
            this.columnControl12.ResumeLayout(false);
            this.rowControl5.ResumeLayout(false);
            this.columnControl9.ResumeLayout(false);
            this.rowFooter.ResumeLayout(false);
            this.columnControlFooter.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Gets or sets the plain mode status.
        /// Plain mode disables automatic adaptive features of CROS/BiCROS/Bilateral programs
        /// </summary>
        public bool PlainMode
        {
            get
            {
                return _plainMode;
            }
            set
            {
                bool oldState = _plainMode;
                _plainMode = value;

                // Only a real change runs InitPlainMode. Assigning the current value, as OnClosing
                // does with false when plain mode is already off, leaves the instrument untouched.
                if (oldState != _plainMode)
                {
                    SuspendLayout();
                    this.tableControl1.SuspendLayout();
                    // Pending window messages are processed before the switch, so other event
                    // handlers can run here while layout is suspended.
                    Application.DoEvents();

                    InitPlainMode();
                    // Layout of the table and the form is resumed with an immediate relayout, so
                    // the row heights set by InitPlainMode take effect.
                    this.tableControl1.ResumeLayout(true);
                    ResumeLayout(true);
                }
            }
        }

        /// <summary>
        /// Gets the selected sides
        /// </summary>
        public SideCollection SelectedSides
        {
            get
            {
                // Shared selection held in FittingTools. Changes made through this property,
                // including the Clear in OnClosing, are seen outside this form.
                return FittingTools.SelectedSides;
            }
        }

        /// <summary>
        /// Gets the fitted sides
        /// </summary>
        public SideCollection FittingSides
        {
            get
            {
                // Sides that have a fitting, taken from FittingTools. The loops that touch
                // _curveDisplay for every side use this set.
                return FittingTools.FittingSides;
            }
        }

        private void InitControls()
        {
            // Runs first-time setup in a fixed order. The curve displays are registered before
            // anything indexes _curveDisplay, and the programs and parameter tree are filled
            // before the side buttons and UpdateModifiers read the selected program and parameter
            // type.
            InitActualModifiers();
            InitDebugContextMenu();
            InitCurveDisplay();
            InitPrograms();
            InitParameters();
            InitSideButtons(Side.NotSet);
            UpdateCurveDisplay();
            binauralCurveDisplay.ShowGraphs(FittingSides);
            UpdateModifiers();

            // The WDRC-only hint shows only when a program is returned for Side.Both and its
            // fitting strategy is ComplexWdrc. In that same case IsParameterEnabled greys out most
            // gain parameters.
            labelWDRCOnly.Visible = FittingTools.GetSelectedProgram(Side.Both) != null && FittingTools.GetSelectedProgram(Side.Both).FittingStrategy == FittingStrategyType.ComplexWdrc;
        }

        private void InitPlainMode()
        {
            // Entering plain mode clears undo history, stops any playing sound scene, records a
            // history snapshot, lets _pmHelper back up state and fills the mic-mode boxes. Leaving
            // restores that backup, clears history again, records a snapshot and saves the
            // backed-up sides to the instruments inside a revert command.
            if (_plainMode)
            {
                // Undo and redo entries are dropped before the switch, so no earlier command can
                // be undone across it.
                CommonData.CommandNode.DeleteCommands();
                if (SceneManager.Instance != null)
                {
                    SceneManager.Instance.ScenePlayer.Stop();
                }
                CommonData.HistoryNode.AddSnapshot(GetSnapshotName(), GuiStrings.GetString("Msg.SnapshotDescAdaptiveFeaturesOff"));

                // Initialize must run before the combo boxes are filled, because
                // FillMicModeEntries asks _pmHelper for each side's mic-mode options.
                _pmHelper.Initialize();
                // The fitted sides are captured once here. UpdatePlainMode fills combo boxes only
                // for these sides, even if the fitting changes later.
                this._fittingSides = FittingTools.FittingSides;

                foreach (ESide s in Side.Sides)
                {
                    Side side = (Side)s;
                    // Any side other than Left maps to the right combo box.
                    ZalleRo.AppPlatform.Gui.ComboBox combobox = side == Side.Left ? this.cobLeftMicMode : this.cobRightMicMode;
                    combobox.DisplayMember = "Key";
                    combobox.ValueMember = "Value";
                    IFittingNode fitting = FittingUtils.GetCurrentFitting(side);
                    // A side without a current fitting gets a disabled box. For fitted sides,
                    // FillMicModeEntries later sets Enabled from the number of entries.
                    combobox.Enabled = fitting != null;
                }
                UpdatePlainMode();
                this.rowHeader.HeightPixel = 25;
                this.rowFooter.HeightPixel = 25;
            }
            else
            {
                // Leaving plain mode shows a wait cursor for the restore and the write to the
                // instruments.
                using (AppCursor.Wait())
                {
                    try
                    {
                        // Restore puts back what Initialize saved. The finally block runs the
                        // history and save steps even if Restore throws, but such an exception
                        // then leaves the method before the header and footer are collapsed.
                        _pmHelper.Restore();
                    }
                    finally
                    {
                        // clear Undo/Redo commands
                        CommonData.CommandNode.DeleteCommands();
                        CommonData.HistoryNode.AddSnapshot(GetSnapshotName(), GuiStrings.GetString("Msg.SnapshotDescAdaptiveFeaturesOn"));

                        // The NVM write happens inside a FittingMFTRevert command scoped to the
                        // backed-up sides. Any failing write is shown as a warning and does not
                        // stop the method.
                        using (CommonData.FacadeRoot.Command(Command.FittingMFTRevert, _pmHelper.BackupedSides, false))
                        {
                            try
                            {
                                FittingUtils.CurrentPatient.GetCurrentHiNode().SaveNvm(_pmHelper.BackupedSides);
                            }
                            catch
                            {
                                MsgBox.Show(GuiStrings.GetString("Msg.PlainModeSaveFailure"),
                                            GuiStrings.GetString("Report.HearingInstrument") + " - " + GuiStrings.GetString("Msg.CommError"),
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Warning);
                            }
                        }
                        // The global plain-mode flag is cleared on every path out of the restore.
                        Commands.IsPlainModeEnabled = false;
                    }
                }

                this.rowHeader.HeightPixel = 0;
                this.rowFooter.HeightPixel = 0;
            }
        }

        private string GetSnapshotName()
        {
            // Picks the localized automatic-snapshot title for a selection of both sides, left
            // only or right only. With no side selected it returns an empty string.
            string name = string.Empty;
            if (this.SelectedSides.ContainsBoth)
            {
                name = GuiStrings.GetString("Msg.AutomaticSnapshotBoth");
            }
            else if (this.SelectedSides.Contains(Side.Left))
            {
                name = GuiStrings.GetString("Msg.AutomaticSnapshotLeft");
            }
            else if (this.SelectedSides.Contains(Side.Right))
            {
                name = GuiStrings.GetString("Msg.AutomaticSnapshotRight");
            }
            return name;
        }

        /// <summary>
        /// Updates the plain mode controls
        /// </summary>
        private void UpdatePlainMode()
        {
            // Refills the combo box of each captured fitted side. This runs on entering plain mode
            // and whenever the selected program changes while plain mode is on, because the
            // mic-mode options depend on the program.
            foreach (Side side in _fittingSides)
            {
                ZalleRo.AppPlatform.Gui.ComboBox combobox = side == Side.Left ? this.cobLeftMicMode : this.cobRightMicMode;
                this.FillMicModeEntries(side, combobox);
            }
        }

        /// <summary>
        /// Returns the selected mode, map omni to AutoBB depending on the dir list
        /// </summary>
        /// <param name="side">side</param>
        /// <param name="isDirList">currently selected dir list</param>
        /// <returns>selected mode</returns>
        private BeamFormerStrength GetSelectedMode(Side side, bool isDirList)
        {
            // The current beamformer strength is read only for input selectors that also implement
            // IHIFeatureBinaural. Otherwise, or when no strength is reported, the result is
            // Direct.
            IInputSelectorWrap wrap = this.InputSelectorWrap;
            if (wrap != null && wrap is IHIFeatureBinaural)
            {
                BeamFormerStrength? mode = wrap.GetBeamFormerStrengthAsEnum(side);
                if (mode != null)
                {
                    // When the instrument reports Omni and isDirList is false, this is more than a
                    // read: the instrument is switched to Hi, mapped with the input selection's
                    // HasBeamFormer flag, and Hi is returned. Example: Omni with isDirList false
                    // writes Hi and returns Hi; Omni with isDirList true returns Omni unchanged.
                    if (mode.Value == BeamFormerStrength.Omni && !isDirList)
                    {
                        // omni is not in both dir list's, check if currently Omni selected and map to AutoBB
                        bool fixedMic1 = wrap.GetInputSelection(side).HasBeamFormer;
                        wrap.SetBeamFormerStrength(side, PlainModeHelper.MapToBeamFormerStrengthString(BeamFormerStrength.Hi, fixedMic1));
                        return BeamFormerStrength.Hi;
                    }
                    else
                    {
                        return (BeamFormerStrength)mode;
                    }
                }
            }
            return BeamFormerStrength.Direct;
        }

        /// <summary>
        /// Fills the specified combobox with all available values
        /// </summary>
        /// <param name="side">side</param>
        /// <param name="combobox">combobox</param>
        private void FillMicModeEntries(Side side, ZalleRo.AppPlatform.Gui.ComboBox combobox)
        {
            // The change handler is detached before the list is cleared and refilled, so building
            // the list and preselecting an entry does not write a beamformer change to the
            // instrument.
            combobox.SelectedIndexChanged -= new EventHandler(this.cobMicMode_SelectedIndexChanged);
            combobox.Items.Clear();

            IInputSelectorWrap wrap = this.InputSelectorWrap;
            if (wrap != null)
            {
                // The program node comes from the current fitting and the selected program ID, the
                // same program that InputSelectorWrap reads.
                IFittingNode fitting = FittingUtils.CurrentFitting;
                IProgramNode program = fitting.GetProgramNode(this.ProgID);

                // fill exceptions programs (AudioInput, TCoil, AudioStream) with only one entry, ignore other logic
                if (IsExceptionProgram(side))
                {
                    // An exception program gets a single entry named after the current input
                    // source, with a null value. With one entry the box ends up disabled and the
                    // handler is not reattached, so that null value never reaches
                    // cobMicMode_SelectedIndexChanged.
                    string source = wrap.GetInputSource(side);
                    string description = GuiStrings.GetString("ProgOption." + source);
                    ListEntry entry = new ListEntry(description, null);
                    combobox.Items.Add(entry);
                }
                else
                {
                    // add all valid beamformer settings to combobox, 
                    if (_pmHelper.HasMicModeOmni(side, this.ProgID))
                    {
                        // The omni option uses the first message key but carries
                        // BeamFormerStrength.Direct as its value.
                        string description = GuiStrings.GetFeatureParamValueString(_msgKeys[0]);
                        ListEntry entry = new ListEntry(description, BeamFormerStrength.Direct);
                        combobox.Items.Add(entry);
                    }

                    // _pmHelper supplies the one non-Direct strength this side and program can
                    // offer. Direct means only the omni entry, if present, is listed.
                    BeamFormerStrength strength = _pmHelper.GetBeamFormerStrength(side, this.ProgID);
                    if (strength != BeamFormerStrength.Direct)
                    {
                        // The program counts as currently omni when its selector is
                        // BinauralDirectional or its base type or type is Omni. This flag is
                        // passed to GetSelectedMode, which may switch an Omni instrument to Hi
                        // when the flag is false.
                        bool currentlyOmni =
                            program.ProgramItem.ProgramSelector == ProgramSelectorID.BinauralDirectional ||
                            program.ProgramItem.BaseType == ProgramTypeBaseType.Omni ||
                            program.ProgramItem.Type == ProgramTypeBaseType.Omni;
                        BeamFormerStrength selectedMode = this.GetSelectedMode(side, currentlyOmni);

                        // map stored omni to binaural dir list entry
                        if (strength == BeamFormerStrength.Omni && !currentlyOmni)
                        {
                            // A stored Omni strength is listed as Hi outside such programs,
                            // matching what GetSelectedMode reports and writes in that case.
                            strength = BeamFormerStrength.Hi;
                        }

                        string description = GuiStrings.GetFeatureParamValueString(_msgKeys[(int)strength]);
                        ListEntry entry = new ListEntry(description, strength);
                        combobox.Items.Add(entry);
                        // The strength entry is preselected only when it matches the instrument's
                        // current mode. Otherwise the fallback below picks the first entry.
                        if (selectedMode == strength)
                        {
                            combobox.SelectedItem = entry;
                        }
                    }
                }
            }

            // safety, if we get no setting or the program does support no entries
            if (combobox.SelectedIndex == -1 && combobox.Items.Count > 0)
            {
                // Falls back to the first entry, for example the omni entry when the instrument's
                // mode differs from the listed strength.
                combobox.SelectedIndex = 0;
            }

            // The box is enabled only with at least two entries, which here means both the omni
            // and a strength entry. The handler is reattached only then, so a disabled box never
            // raises mode changes, and each call leaves at most one handler subscribed.
            combobox.Enabled = combobox.Items.Count > 1;
            if (combobox.Enabled)
            {
                combobox.SelectedIndexChanged += new EventHandler(this.cobMicMode_SelectedIndexChanged);
            }
        }

        /// <summary>
        /// Returns if we are currently in an exception program, which is audioinput, tcoil or audio stream
        /// </summary>
        /// <param name="side">side</param>
        /// <returns>true if exception program</returns>
        private bool IsExceptionProgram(Side side)
        {
            // Uses the overlapping list (superset false). A program counts as an exception when
            // more than one input source is possible, or when the only source is MicPlusTCoil,
            // MicPlusAudioInput, MicPlusAudioStream or AudioInput. A single other source, or a
            // null list, gives false.
            string[] possible = this.GetPossibleInputSources(side, false);
            if (possible != null &&
                (possible.Length > 1 || (possible.Length == 1 && (possible[0] == "MicPlusTCoil" ||
                                                                  possible[0] == "MicPlusAudioInput" ||
                                                                  possible[0] == "MicPlusAudioStream" ||
                                                                  possible[0] == "AudioInput"))))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gets the possible input source entries
        /// </summary>
        /// <param name="side">side</param>
        /// <param name="superset">return superset, else return overlapping dir lists</param>
        /// <returns>the possible input sources</returns>
        private string[] GetPossibleInputSources(Side side, bool superset)
        {
            // Copies whatever the input selector returns into a new string array; the superset
            // flag is passed through unchanged.
            ArrayList list = new ArrayList(this.InputSelectorWrap.GetPossibleInputSources(side, superset));
            return list.ToArray(typeof(string)) as string[];
        }

        /// <summary>
        /// Gets the program id
        /// </summary>
        private ushort ProgID
        {
            get
            {
                // Narrows the shared selected program ID to ushort, the type that program-node
                // lookups here take.
                return (ushort)FittingTools.SelectedProgramID;
            }
        }

        /// <summary>
        /// Event handler, put a change of MicMode to selected side
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event arguments</param>
        private void cobMicMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The sender decides the side: the left combo box means Left, and any other sender
            // means Right.
            Side side = (Side)(sender == this.cobLeftMicMode ? Side.Left : Side.Right);
            ListEntry entry = ((ZalleRo.AppPlatform.Gui.ComboBox)sender).SelectedItem as ListEntry;

            if (entry != null)
            {
                // The write runs inside a FittingMFTBeamFormMChange command for that side, so it
                // forms one undoable step. The strength is mapped to the instrument string using
                // the input selection's HasBeamFormer flag, as in GetSelectedMode.
                using (CommonData.FacadeRoot.Command(Command.FittingMFTBeamFormMChange, side, true))
                {
                    IInputSelectorWrap wrap = this.InputSelectorWrap;
                    bool hasFixedMic1 = wrap.GetInputSelection(side).HasBeamFormer;
                    wrap.SetBeamFormerStrength(side, PlainModeHelper.MapToBeamFormerStrengthString((BeamFormerStrength)entry.Value, hasFixedMic1));                    
                }

                // Listeners are notified only after the command scope has closed.
                FittingTools.NotifyFittingChanged(side);
            }
        }

        /// <summary>
        /// Gets the input selector from the current program or null if none available
        /// </summary>
        private IInputSelectorWrap InputSelectorWrap
        {
            get
            {
                // Looks the feature up on every access, so it follows the currently selected
                // program. The as-cast yields null when the program has no matching input-selector
                // feature.
                IProgramNode program = FittingUtils.CurrentFitting.GetProgramNode(this.ProgID);
                return FeatureTools.GetFeature(program, typeof(ZalleRo.AppPlatform.Hipi.IInputSelector)) as IInputSelectorWrap;
            }
        }

        private void OnSelectedDisplayTypeChanged(object o, EventArgs e)
        {
            // When the curve toolbar's display type or output changes, only the modifier labels
            // are refreshed; the controls themselves are kept.
            UpdateModifierValues();
        }

        private void InitSideButtons(Side preferredSide)
        {
            // Resets the shared selection, copies it into _oldSelection and lets CheckSides drop
            // sides without a selected program. A preferredSide that is set and still selected
            // narrows both sets to that side.
            FittingTools.InitSelectedSides();
            foreach (ESide s in Side.Sides)
            {
                Side side = (Side)s;
                if (this.SelectedSides.Contains(side))
                {
                    this._oldSelection.Add(side);
                }
            }
            this.CheckSides();
            // The selector's change handler is detached while its enabled sides and selection are
            // set from code, so these assignments do not run sideSelector_SelectedSideChanged and
            // UpdateModifiers.
            this.sideSelector.SelectedSideChanged -= new System.EventHandler(this.sideSelector_SelectedSideChanged);
            // Only sides with a selected program are enabled on the selector.
            this.sideSelector.Enable(this.EnabledSide);
            if (preferredSide != Side.NotSet && this.SelectedSides.Contains(preferredSide))
            {
                this.SelectedSides.Set(preferredSide);
                this._oldSelection.Set(preferredSide);
            }
            this.sideSelector.SelectedSide = this.SelectedSides.ToSide();
            this.sideSelector.SelectedSideChanged += new System.EventHandler(this.sideSelector_SelectedSideChanged);
        }

        private void InitDebugContextMenu()
        {
            // Development builds get a debug menu on the adjust panel that calls UpdateValues.
            // Other builds drop the context menu assigned in InitializeComponent.
            if (ChinookConfig.IsDevelopmentVersion())
            {
                this.debugContextMenu.Initialize("MFT", this.UpdateValues);
            }
            else
            {
                this.panelAdjust.ContextMenu = null;
            }
        }

        private void InitPrograms()
        {
            // Handlers are detached while the selector is rebuilt and its program ID is set.
            // Otherwise that assignment would trigger programSelector_SelectedProgramIDChanged,
            // which writes the program back and notifies the fitting.
            this.programSelector.SelectedProgramIDChanged -= new System.EventHandler(this.programSelector_SelectedProgramIDChanged);
            this.programSelector.CouplingChanged -= new System.EventHandler(this.programSelector_CouplingChanged);
            this.programSelector.InitPrograms();
            this.programSelector.SelectedProgramID = FittingTools.SelectedProgramID;
            this.programSelector.CouplingChanged += new System.EventHandler(this.programSelector_CouplingChanged);
            this.programSelector.SelectedProgramIDChanged += new System.EventHandler(this.programSelector_SelectedProgramIDChanged);
            // The coupling option is shown only when the fitting for both sides has more than one
            // MicroMemo program: two programs show it, one does not.
            this.programSelector.ShowCoupling = this.GetCurrentFitting(Side.Both).GetProgramIDs(ProgramCategory.MicroMemo).Length > 1;
            this.programSelector.AutoPilotProgramsCoupled = this.FeatureAutoPilotCoupled();
        }

        private void InitActualModifiers()
        {
            // Resets the actual modifier of the current fitting for each selected side. This runs
            // on opening and on reload, before any modifier is read.
            foreach (Side side in this.SelectedSides)
            {
                FittingUtils.CurrentPatient.GetCurrentFitting(side).ResetActualModifier();
            }
        }

        private bool FeatureAutoPilotCoupled()
        {
            // For IMFTMPOModifier, the result is whether the selected program is among the
            // fitting's MPO-coupled programs. Frequency compression always counts as coupled, and
            // every other parameter type as not coupled.
            if (this.SelectedParameterType == typeof(IMFTMPOModifier))
            {
                return FittingUtils.CurrentFitting.GetProgramsIDsCoupledMpo().Contains((ushort)this.programSelector.SelectedProgramID);
            }
            else if (this.SelectedParameterType == typeof(IMFTFrequencyCompressionModifier))
            {
                return true;
            }
            return false;
        }

        private IFittingNode GetCurrentFitting(Side side)
        {
            return FittingTools.GetCurrentFitting(side);
        }

        /// <summary>
        /// Detail level of the modifier controls. It is stored under MFT.ModifierLevel in GuiConfig
        /// and listed as a snapshot property, and setting a different value rebuilds the modifiers.
        /// </summary>
        public int ModifierLevel
        {
            get
            {
                return this.ModifierLevelInternal;
            }
            set
            {
                // The comparison uses the clamped stored value. With a maximum of 2 and a stored
                // 5, the getter returns 2, so assigning 2 writes nothing and triggers no refresh.
                if (this.ModifierLevelInternal != value)
                {
                    this.ModifierLevelInternal = value;
                    this.UpdateModifiers();
                }
            }
        }

        private int ModifierLevelInternal
        {
            get
            {
                // Defaults to 1 when nothing is stored and never exceeds
                // GuiOption.ModifierLevelMax; values below zero are not clamped here.
                return Math.Min(GuiConfig.GetIntValue("MFT.ModifierLevel", 1), GuiOption.ModifierLevelMax);
            }
            set
            {
                GuiConfig.SetValue("MFT.ModifierLevel", value);
            }
        }

        /// <summary>
        /// Sound type catalog, loaded on first use and kept for the form's lifetime, reloads
        /// included.
        /// </summary>
        ISTTCatalog _sttCatalog = null;
        /// <summary>
        /// Resolves sound type data from the catalog component for the composed HIID of the first
        /// side in Side.Sides that has a fitting. If no side has a fitting, the ComposedHiid
        /// created before the loop is used.
        /// </summary>
        private ISoundTypeInfo GetSoundTypeInfo(string soundTypeId)
        {
            if (_sttCatalog == null)
            {
                ICatalog catalog = ComponentManager.TheManager.GetComponent("Catalog", "Catalog", null, true).GetInterface("ICatalog") as ICatalog;
                ComposedHiid hiid = new ComposedHiid("");
                foreach (ESide s in Side.Sides)
                {
                    Side side = (Side)s;
                    IFittingNode fitting = FittingUtils.GetCurrentFitting(side);
                    if (fitting != null)
                    {
                        hiid = fitting.ComposedHiid;
                        break;
                    }
                }

                _sttCatalog = catalog.GetSTTInfo(hiid);
            }
            return _sttCatalog.GetSoundTypeInfo(soundTypeId);
        }

        private void UpdateSoundDisplay(ISoundTypeInfo stInfo)
        {
            // Builds two curves over the sound type's frequencies, LSL first and USL second, and
            // gives the pair to each fitted side's display before redrawing it. A null info leaves
            // the displays unchanged.
            if (stInfo != null)
            {
                ITwoAssociationArray[] audio = new ITwoAssociationArray[2];
                audio[0] = new TwoAssociationArray(stInfo.SoundTypeData.Frequencies, stInfo.SoundTypeData.LSL);
                audio[1] = new TwoAssociationArray(stInfo.SoundTypeData.Frequencies, stInfo.SoundTypeData.USL);

                foreach (Side side in this.FittingSides)
                {
                    this._curveDisplay[(int)side].SoundInput = audio;
                    this._curveDisplay[(int)side].UpdateCurves();
                }
            }
        }

        private void InitSoundDisplay()
        {
            this.UpdateSoundDisplay(GetSoundTypeInfo("MaleVoices"/*Name of conversational speech sound type*/));
        }
        /// <summary>
        /// Registers the per-side displays and fills their sound input. This must come before any
        /// other use of _curveDisplay, which is null until Register returns.
        /// </summary>
        protected void InitCurveDisplay()
        {
            this._curveDisplay = this.binauralCurveDisplay.Register();
            this.InitSoundDisplay();
        }

        /// <summary>
        /// Updates the target gain curves and the hight pass curves of <see cref="_curveDisplay"/>.
        /// </summary>
        private void UpdateCurveDisplayResponse()
        {
            // Recalculates the response and frequency-compression overlays of each fitted side
            // without rebinding programs. It is used after modifications, whereas
            // UpdateCurveDisplay also rebinds the selected program.
            foreach (Side side in this.FittingSides)
            {
                this._curveDisplay[(int)side].UpdateResponse();
                this._curveDisplay[(int)side].UpdateFrequencyCompression();
            }
        }
        private void UpdateCurveDisplay()
        {
            // Rebinds each fitted side's display to that side's selected program, which may be
            // null, and redraws it. This is called whenever the program, the acoustics or the
            // fitting mode change.
            foreach (Side side in this.FittingSides)
            {
                this._curveDisplay[(int)side].Program = FittingTools.GetSelectedProgram(side);
                this._curveDisplay[(int)side].UpdateCurves();
            }
        }

        private TreeListNode InitParameter(string name, Type modifierType)
        {
            // Adds a top-level node whose only cell is the localized name and whose Tag is the
            // modifier interface type; SelectedParameterType reads that Tag back.
            TreeListNode node = this.treeListParameters.AppendNode(new object[] { GuiStrings.GetString(name) }, -1);
            node.Tag = modifierType;
            return node;
        }

        private void InitParameters()
        {
            // All three tree handlers are detached while the nodes are rebuilt. Clearing and
            // selecting the default node therefore neither runs UpdateModifiers nor is blocked by
            // the IsParameterEnabled focus filter, and callers update the modifiers themselves
            // afterwards.
            this.treeListParameters.FocusedNodeChanged -= new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.treeListParameters_FocusedNodeChanged);
            this.treeListParameters.GetCustomCellForeColor -= new GetCustomCellColorHandler(this.treeListParameters_GetCustomCellForeColor);
            this.treeListParameters.BeforeFocusNode -= new DevExpress.XtraTreeList.BeforeFocusNodeEventHandler(this.treeListParameters_BeforeFocusNode);
            this.treeListParameters.BeginUnboundLoad();
            this.treeListParameters.ClearNodes();
            _parameters.Clear();
            // Seven parameter types are always registered. Frequency compression is added only
            // when some fitted side's selected program offers such modifiers.
            _parameters.Add(typeof(IMFTMPOModifier), "MFT.VeryLoud");
            _parameters.Add(typeof(IMFTGlobalGainModifier), "MFT.OverallGain");
            _parameters.Add(typeof(IMFTGainLoudModifier), "MFT.Loud");
            _parameters.Add(typeof(IMFTGainModModifier), "MFT.MediumLoud");
            _parameters.Add(typeof(IMFTGainSoftModifier), "MFT.Soft");
            _parameters.Add(typeof(IMFTSoftSquelchModifier), "MFT.VerySoft");
            _parameters.Add(typeof(IMFTGlobalCompressionModifier), "MFT.GlobalCompression");
            if (this.isModifierAvailable(typeof(IMFTFrequencyCompressionModifier)) == true)
            {
                _parameters.Add(typeof(IMFTFrequencyCompressionModifier), "Text.FrequencyCompression");
            }
            foreach (Type modifier in _parameters.Keys)
            {
                this.InitParameter(_parameters[modifier], modifier);
            }
            // The node at index 1 becomes the default selection; it exists because at least seven
            // nodes were just added. UpdateParameters falls back to the same index.
            this.treeListParameters.SelectedNode = this.treeListParameters.Nodes[1];
            this.treeListParameters.EndUnboundLoad();
            this.treeListParameters.BeforeFocusNode += new DevExpress.XtraTreeList.BeforeFocusNodeEventHandler(this.treeListParameters_BeforeFocusNode);
            this.treeListParameters.GetCustomCellForeColor += new GetCustomCellColorHandler(this.treeListParameters_GetCustomCellForeColor);
            this.treeListParameters.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.treeListParameters_FocusedNodeChanged);
        }
        private bool isModifierAvailable(Type modifierType)
        {
            // Returns true as soon as one fitted side's selected program has at least one modifier
            // of the type at the lowest level. Sides without a program are skipped, and having no
            // fitted side gives false.
            bool retval = false;

            foreach (Side side in this.FittingSides)
            {
                IProgramNode program = FittingTools.GetSelectedProgram(side);
                if (program != null)
                {
                    int progmods = program.MFTInterface.GetModifiers(modifierType, _modifierLevelMin).Length;
                    if (progmods != 0)
                    {
                        retval = true;
                        break;
                    }
                }
            }
            return retval;
        }
        private void UpdateParameters()
        {
            // A selection that has become disabled, for example global compression after coupling
            // was unchecked, falls back to the node at index 1. The repaint then applies the grey
            // colour from the cell colour handler.
            if (!this.IsParameterEnabled(this.treeListParameters.SelectedNode))
            {
                this.treeListParameters.SelectedNode = this.treeListParameters.Nodes[1];
            }
            this.treeListParameters.InvalidateNodes();

            labelWDRCOnly.Visible = FittingTools.GetSelectedProgram(Side.Both) != null && FittingTools.GetSelectedProgram(Side.Both).FittingStrategy == FittingStrategyType.ComplexWdrc;
        }

        private void UpdateModifiers()
        {
            // Rebuilds or refreshes the modifier controls for the selected parameter type.
            // Modifiers are fetched per selected side into a two-slot array indexed by side, and
            // count is the largest number any side returned.
            this.modifierContainer.ModifierText = this.SelectedParameterText;
            IMFTModifier[][] modifiers = new IMFTModifier[2][];
            int count = 0;
            foreach (Side side in this.SelectedSides)
            {
                IProgramNode program = FittingTools.GetSelectedProgram(side);
                if (program != null)
                {
                    if (this.SelectedParameterType == typeof(IMFTGlobalCompressionModifier))
                    {// global compression special case: internally just 1 modifier exist
                        modifiers[(int)side] = new IMFTModifier[] { new MFTGlobalCompressionModifier(program) };
                    }
                    else if (this.SelectedParameterType == typeof(IMFTFrequencyCompressionModifier))
                    {
                        // Frequency-compression modifiers are always taken at the lowest level, so
                        // the modifier level does not change them.
                        modifiers[(int)side] = program.MFTInterface.GetModifiers(this.SelectedParameterType, _modifierLevelMin);
                    }
                    else
                    {
                        modifiers[(int)side] = program.MFTInterface.GetModifiers(this.SelectedParameterType, this.ModifierLevel);
                    }
                    // Example: if the left side returns 4 modifiers and the right side returns 6,
                    // count is 6.
                    count = Math.Max(count, modifiers[(int)side].Length);
                }
            }
            // If neither side returned modifiers, the current level is empty and the else branch
            // moves to the next level.
            if ((modifiers[Side.Left] != null && modifiers[Side.Left].Length > 0) ||
               (modifiers[Side.Right] != null && modifiers[Side.Right].Length > 0))
            {
                ModifierControlCollection controlList = this.modifierContainer.ModifierControls;
                // Controls are recreated when their number differs from count or when their kind
                // no longer fits. The icon control must appear exactly when global compression is
                // selected, and the frequency-compression control exactly when that parameter is
                // selected. Recreating also updates the level button image.
                if (controlList.Count != count ||
                    (controlList.Count > 0 && (controlList[0].GetType() == typeof(ModifierControlWithIcon)) != (this.SelectedParameterType == typeof(IMFTGlobalCompressionModifier)))||
                    (controlList.Count > 0 && (controlList[0].GetType() == typeof(ModifierControlFrC)) != (this.SelectedParameterType == typeof(IMFTFrequencyCompressionModifier))) ||
                    this.ModifierLevel > GuiOption.ModifierLevelMax)
                {
                    this.modifierContainer.CreateModifiers(count, this.SelectedParameterType);
                    this.UpdateVariantButtonImage();
                }

                // The absolute-values option is read once and passed to each control's value
                // update.
                bool absolute = GuiConfig.FittingShowAbsoluteValues;
                for (int index = 0; index < count; index++)
                {
                    // Each control gets a fresh two-slot array holding the left and right modifier
                    // at this index; sides that are not selected stay null.
                    IMFTModifier[] modifier = new IMFTModifier[2];
                    string labelTop = "";
                    int increment = 1;
                    foreach (Side side in this.SelectedSides)
                    {
                        if (modifiers[(int)side] != null)
                        {
                            IMFTModifier m = modifiers[(int)side][index];
                            modifier[(int)side] = m;

                            if (m is IMFTGlobalCompressionModifier)
                            {
                                // Global compression steps by 10 per click, every other modifier
                                // by 1.
                                increment = 10;
                            }

                            // With up to three modifiers, the label names the frequency area; with
                            // more, it shows the mid frequency. The label is overwritten for each
                            // selected side, so the last side processed decides it.
                            if (count <= 3)
                            {
                                labelTop = GuiStrings.GetString("Modifier." + modifiers[(int)side][index].ModifierFrequencyArea.ToString());
                            }
                            else
                            {
                                double d = modifiers[(int)side][index].MidFrequency;

                                if (d <= 1000)
                                {
                                    // Values up to 1000 are shown as they are, for example 750
                                    // shows as 750.
                                    labelTop = System.Convert.ToString(d);
                                }
                                else
                                {
                                    // Hi: Move the upper bound frequency to a lower value.
                                    if (modifiers[(int)side][index].ModifierFrequencyArea == MFTModifierFrequencyArea.VeryHigh && 
                                        d == 6700 && 
                                        this.HIFamily == FamilyInfo.Brio)
                                    {
                                        // For a Brio instrument, the very-high band at exactly
                                        // 6700 is labelled from 5500 instead, so it reads 5.5k.
                                        d = 5500;
                                    }
                                    // Example: 2500 / 1000 = 2.5, formatted as 2.5k. 1250 gives
                                    // 1.2k, because Math.Round rounds halves to even.
                                    labelTop = (Math.Round(d/1000, 1).ToString("F1") + "k");
                                }
                            }
                        }
                    }

                    IModifierControl control = controlList[index];
                    // The Tag carries the per-side modifier pair. ApplyModification,
                    // UpdateModifierValue and the frequency-bound methods all read it back from
                    // here.
                    control.Tag = modifier;

                    // A frequency-compression control is initialised with the selectors and both
                    // sides' programs instead of a label. Its handler is removed before being
                    // added, so repeated updates keep a single subscription, and the control is
                    // disabled while plain mode is on.
                    if (control is IModifierControlFrC)
                    {
                        ((IModifierControlFrC)control).Init(this.programSelector, this.sideSelector.SelectedSide, FittingTools.GetSelectedProgram(Side.Left), FittingTools.GetSelectedProgram(Side.Right));
                        ((IModifierControlFrC)control).FeatureEnabledChanged -= this.ModifierControlFrC_FeatureEnabledChanged;
                        ((IModifierControlFrC)control).FeatureEnabledChanged += this.ModifierControlFrC_FeatureEnabledChanged;
                        ((UserControl)control).Enabled = !_plainMode;
                    }
                    else
                    {
                        control.LabelTop = labelTop;
                    }

                    control.Increment = increment;
                    this.UpdateModifierValue(control, absolute);
                }

                // The level button is disabled when no parameter is selected, and for global and
                // frequency compression, whose modifiers here are fetched without the current
                // level.
                bool shortModifierRow = this.SelectedParameterType == null ||
                    this.SelectedParameterType == typeof(IMFTGlobalCompressionModifier) ||
                    this.SelectedParameterType == typeof(IMFTFrequencyCompressionModifier);
                this.panelAdjust.ButtonEnabled = !shortModifierRow;
            }
            else
            {
                // Moves to the next level, wrapping to 0 after the maximum. The ModifierLevel
                // setter then calls UpdateModifiers again, so empty levels are passed over one
                // after another.
                this.IncreaseModifierLevel();
            }
        }

        private ZalleRo.AppFramework.BusinessTypes.FamilyInfo HIFamily
        {
            get
            {
                // Finds the first side with a fitting and looks its HIID up in the HI selection.
                // Until that succeeds, the default FamilyInfo value is returned and the lookup is
                // repeated on the next access.
                if (!_initialised)
                {
                    IFittingNode fittingNode = null;
                    foreach (ESide s in Side.Sides)
                    {
                        Side hiSide = (Side)s;
                        fittingNode = GetCurrentFitting(hiSide);
                        if (fittingNode != null)
                        {
                            break;
                        }
                    }

                    if (fittingNode != null)
                    {
                        IHiSelectionInfo selInfo = CommonData.FacadeRoot.GetSelectionNode().GetHiSelection().QueryHISelectionInfoByHIID(fittingNode.ComposedHiid.Id);
                        if (selInfo != null)
                        {
                            this._familyInfo = selInfo.Family;
                            this._initialised = true;
                        }
                    }
                }
                return this._familyInfo;
            }
        }

        private Type SelectedParameterType
        {
            get
            {
                // Null when no node is selected or when the node's Tag is not a Type.
                if (this.treeListParameters.SelectedNode == null)
                {
                    return null;
                }
                return this.treeListParameters.SelectedNode.Tag as Type;
            }
            set
            {
                // Searches top-level nodes only and selects the first one with that Tag; an
                // unknown type leaves the selection unchanged.
                foreach (TreeListNode node in this.treeListParameters.Nodes)
                {
                    if (node.Tag as Type == value)
                    {
                        this.treeListParameters.SelectedNode = node;
                        break;
                    }
                }
            }
        }

        private string SelectedParameterText
        {
            get
            {
                // Returns the first cell of the selected node, which is the localized parameter
                // name, or an empty string when there is no tree, no selection or no value.
                object r0 = null;
                if (this.treeListParameters != null && this.treeListParameters.SelectedNode != null)
                {
                    r0 = this.treeListParameters.SelectedNode.GetValue(0);
                }
                if (r0 != null)
                {
                    return r0.ToString();
                }
                else
                {
                    return "";
                }
            }
        }

        protected override void OnOpening(EventArgs e)
        {
            // Opening is timed. The MPO-changed message setting is saved and forced to true while
            // the form is open, and the program selector is told to keep its coupling settings.
            using (new MeasureTime(MeasureTime.Types.MftDialog))
            {
                this._dontShowMpoChangedMessageState = GuiConfig.DontShowMPOChangedMessage;
                GuiConfig.DontShowMPOChangedMessage = true;
                this.programSelector.KeepCouplingSettings = true;

                base.OnOpening(e);
                // Controls are initialised after the base opening and before the subscriptions
                // below, so none of these handlers run during initialisation.
                this.InitControls();
                FittingTools.ProgramChanged += new ProgramChangedEventHandler(this.FittingTools_ProgramChanged);
                FittingTools.SelectedProgramChanged += new EventHandler(this.FittingTools_SelectedProgramChanged);
                CommonData.AcousticParamsChanged += new SideEventHandler(this.CommonData_AcousticParamsChanged);
                GuiConfig.FittingEnableDetailedLevelChanged += new EventHandler(this.GuiConfig_FittingEnableDetailedLevelChanged);
                GuiConfig.FittingShowAbsoluteValuesChanged += new EventHandler(this.GuiConfig_FittingShowAbsoluteValuesChanged);
                CurveDisplayController.Instance.SelectedDisplayTypeChanged += new EventHandler(OnSelectedDisplayTypeChanged);
                CurveDisplayController.Instance.SelectedOutputChanged += new EventHandler(OnSelectedDisplayTypeChanged);
                this.binauralCurveDisplay.CopySide += new SideEventHandler(this.OnCopySide);
                // Every subscription here is undone in OnClosing, so both lists must be kept in
                // step.
                FittingTools.RegisterMPOChangedEvent();
                Commands.SetFittingModeCommand.FittingModeChanged += new EventHandler(SetFittingModeCommand_FittingModeChanged);
            }
        }
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);

            // Leaving plain mode first restores and saves the instrument settings backed up on
            // entry. If plain mode is already off, the setter does nothing.
            this.PlainMode = false;

            CommonData.FacadeRoot.GetPreferencesNode();
            // If FittingTools reports that the MPO-changed warning should stay hidden, the setting
            // stays true; otherwise the value saved on opening is restored.
            if (FittingTools.DontShowMpoChangedWarning)
            {
                GuiConfig.DontShowMPOChangedMessage = true;
            }
            else
            {
                GuiConfig.DontShowMPOChangedMessage = this._dontShowMpoChangedMessageState;
            }

            // The shared side selection and the remembered choice are cleared, and the curve
            // displays are unregistered before the handlers are detached.
            this.SelectedSides.Clear();
            this._oldSelection.Clear();
            this.binauralCurveDisplay.Unregister();
            FittingTools.ProgramChanged -= new ProgramChangedEventHandler(this.FittingTools_ProgramChanged);
            FittingTools.SelectedProgramChanged -= new EventHandler(this.FittingTools_SelectedProgramChanged);
            CommonData.AcousticParamsChanged -= new SideEventHandler(this.CommonData_AcousticParamsChanged);
            GuiConfig.FittingEnableDetailedLevelChanged -= new EventHandler(this.GuiConfig_FittingEnableDetailedLevelChanged);
            GuiConfig.FittingShowAbsoluteValuesChanged -= new EventHandler(this.GuiConfig_FittingShowAbsoluteValuesChanged);
            CurveDisplayController.Instance.SelectedDisplayTypeChanged -= new EventHandler(OnSelectedDisplayTypeChanged);
            CurveDisplayController.Instance.SelectedOutputChanged -= new EventHandler(OnSelectedDisplayTypeChanged);
            this.binauralCurveDisplay.CopySide -= new SideEventHandler(this.OnCopySide);
            FittingTools.DeregisterMPOChangedEvent();
            Commands.SetFittingModeCommand.FittingModeChanged -= new EventHandler(SetFittingModeCommand_FittingModeChanged);
        }

        protected override void OnReloading(EventArgs e)
        {
            // The selected parameter type is captured before the reload rebuilds the tree and is
            // reapplied afterwards if it still exists; otherwise the default chosen by
            // InitParameters stays. The current side is passed as the preferred side, so the side
            // selection survives the reload.
            Type type = this.SelectedParameterType;

            base.OnReloading(e);
            this.InitActualModifiers();
            this.InitSideButtons(this.SelectedSides.ToSide());
            this.InitPrograms();
            this.UpdateCurveDisplay();
            this.InitSoundDisplay();
            this.binauralCurveDisplay.ShowGraphs(this.FittingSides);
            this.InitParameters();
            if (type != null)
            {
                this.SelectedParameterType = type;
            }
            this.UpdateModifiers();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IFrequencyCompressionA GetFrequencyCompression(IProgramNode program)
        {
            if (program != null)
            {
                // Returns the program's IFrequencyCompressionA feature, or null for a null
                // program.
                return program.GetFeature<IFrequencyCompressionA>();
            }
            return null;
        }

        private bool IsFrequencyCompressionEnabled(IProgramNode program)
        {
            IFrequencyCompressionA frc = this.GetFrequencyCompression(program);
            // Counts as disabled when the feature is absent.
            return frc != null && frc.Enabled;
        }

        private void ModifierControlFrC_FeatureEnabledChanged(object sender, FeatureEnabledChangedEventArgs e)
        {
            // Ignores senders that are not modifier controls or that carry no modifier pair in
            // their Tag.
            IModifierControl modControl = sender as IModifierControl;
            if (null == modControl) { return; }
            IMFTModifier[] modifiers = modControl.Tag as IMFTModifier[];
            if (modifiers != null)
            {
                using (AppCursor.Wait())
                {
                    // The snapshot description is written before the command opens, built from the
                    // selected side, that side's program and the parameter name.
                    this._guiSnapshotDescription = GuiStrings.GetString("Side." + this.SelectedSides.ToSide().ToString()) + ", " + GuiStrings.GetString(FittingTools.GetSelectedProgram(this.SelectedSides.ToSide()).ProgramItem) + ", " + this.SelectedParameterText + ": " + GuiStrings.GetString(!e.Enabled ? "Text.Enabled" : "Text.Disabled");

                    // Inside one FittingMFTModification command, each selected side that has a
                    // program and a frequency-compression modifier gets the current coupling type
                    // on its fitting and the new feature state.
                    using (CommonData.FacadeRoot.Command(Command.FittingMFTModification, this.SelectedSides.ToSide(), true))
                    {
                        foreach (Side s in this.SelectedSides)
                        {
                            IProgramNode program = FittingTools.GetSelectedProgram(s);
                            if (program != null)
                            {
                                IMFTModifier modifier = modifiers[(int)s] as IMFTModifier;
                                if (modifier is IMFTFrequencyCompressionModifier)
                                {
                                    this.GetCurrentFitting(s).FineTuningProgramCouplingType = this.GetProgramCouplingType();
                                    ((modifier as IMFTFrequencyCompressionModifier)).SetFeatureState(e.Enabled);
                                }
                            }
                        }
                    }

                    // Notification and the refresh of curves and labels follow after the command
                    // has closed.
                    FittingTools.NotifyFittingChanged(this.SelectedSides);
                    this.UpdateValues();
                }
            }
        }
        public ProgramCouplingType GetProgramCouplingType()
        {
            // MicroMemo when the coupling box is checked, otherwise None. This value is written to
            // each side's fitting before a modification is applied.
            return this.programSelector.CouplingChecked ? ProgramCouplingType.MicroMemo : ProgramCouplingType.None;
        }

        private void ApplyModification(IModifierControl modControl, int steps)
        {
            // Applies a step count from a modifier control to every selected side; a control
            // without a modifier pair in its Tag is ignored.
            IMFTModifier[] modifiers = modControl.Tag as IMFTModifier[];
            if (modifiers != null)
            {
                // Describes the change for the snapshot. Steps use the format +#;-#, so 3 becomes
                // +3 and -2 becomes -2.
                this._guiSnapshotDescription = GuiStrings.GetString("UndoRedo.Tooltip.ModificationMFT",
                    GuiStrings.GetString("Side." + this.SelectedSides.ToSide().ToString()),
                    GuiStrings.GetString(FittingTools.GetSelectedProgram(this.SelectedSides.ToSide()).ProgramItem),
                    this.SelectedParameterText,
                    modControl.LabelTop,
                    steps.ToString("+#;-#", System.Globalization.CultureInfo.InvariantCulture));
                using (AppCursor.Wait())
                {
                    // All sides change inside one FittingMFTModification command, so a binaural
                    // step forms a single undo entry.
                    using (CommonData.FacadeRoot.Command(Command.FittingMFTModification, this.SelectedSides.ToSide(), true))
                    {
                        foreach (Side s in this.SelectedSides)
                        {
                            IProgramNode program = FittingTools.GetSelectedProgram(s);
                            if (program != null)
                            {
                                IMFTModifier modifier = modifiers[(int)s] as IMFTModifier;
                                // A frequency-compression modifier is applied only when the
                                // feature is enabled on that program; other modifiers always pass
                                // this check.
                                if (!(modifier is IMFTFrequencyCompressionModifier) || this.IsFrequencyCompressionEnabled(program))
                                {
                                    if (modifier != null)
                                    {
                                        // Other modifiers are applied only when a step in the
                                        // requested direction is still possible, where steps > 0
                                        // means up. Frequency-compression modifiers skip that
                                        // check.
                                        if (modifier.IsModificationPossible(steps > 0) || modifier is IMFTFrequencyCompressionModifier)
                                        {
                                            this.GetCurrentFitting(s).FineTuningProgramCouplingType = this.GetProgramCouplingType();
                                            modifier.AddModification(steps);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // The refresh and logging run in finally, so curves, labels and the frequency
                    // highlight are updated even if notifying the fitting change throws.
                    try
                    {
                        FittingTools.NotifyFittingChanged(this.SelectedSides);
                    }
                    finally
                    {
                        this.UpdateValues();
                        this.UpdateModifierFrequencyBounds(modControl);
                        this.FALogApplyModification(modControl, steps);
                    }
                }
            }
        }

        private void FALogApplyModification(IModifierControl modControl, int steps)
        {
            // Runs only when logging of all fitting actions is on. The parameter name is looked up
            // under the English culture, so log entries do not depend on the UI language, and any
            // exception is swallowed so logging never interrupts the modification.
            try
            {
                if (GuiConfig.LogAllFittingActions)
                {
                    Side side = this.SelectedSides.ToSide();
                    ZalleRo.AppPlatform.Facade.IProgramNode program = FittingTools.GetSelectedProgram(side);

                    List<TraceParam> traceParams = new List<TraceParam>();
                    traceParams.Add(new TraceParam("Side", side.ToString()));
                    traceParams.Add(new TraceParam("Program", FALogHelper.GetProgramName(program.ProgramItem)));
                    traceParams.Add(new TraceParam("LabelTop", modControl.LabelTop));
                    traceParams.Add(new TraceParam("LabelBottom", modControl.LabelBottom));
                    traceParams.Add(new TraceParam("Increment", modControl.Increment.ToString()));
                    traceParams.Add(new TraceParam("Steps", steps.ToString()));
                    string paramText = "";
                    using (new ZalleRo.Resources.SwitchCulture(new System.Globalization.CultureInfo("en")))
                    {
                        paramText = GuiStrings.GetString(this._parameters[(Type)this.treeListParameters.SelectedNode.Tag]);
                    }
                    traceParams.Add(new TraceParam("Parameter", paramText));
                    traceParams.Add(new TraceParam("ProgCoupling", this.programSelector.CouplingChecked.ToString()));
                    FALogHelper.TraceCommand(TraceAction.MFTChanged, this, traceParams);
                }
            }
            catch { }
        }
        private void UpdateValues()
        {
            // Refreshes the curve overlays first, then every modifier label. It is used after
            // modifications and by the debug menu.
            this.UpdateCurveDisplayResponse();
            this.UpdateModifierValues();
        }

        private void UpdateModifierValue(IModifierControl modControl, bool absolute)
        {
            // Combines the selected sides' values into the bottom label. The up and down buttons
            // are enabled when any side can still move in that direction.
            IMFTModifier[] modifiers = modControl.Tag as IMFTModifier[];
            if (modifiers != null)
            {
                string topLabel = "";
                bool topEnabled = false;
                bool bottomEnabled = false;
                foreach (Side side in this.SelectedSides)
                {
                    IMFTModifier modifier = modifiers[(int)side] as IMFTModifier;
                    if (modifier != null)
                    {
                        double d = -999;

                        // The GetModifierValues slot shown depends on the level and the absolute
                        // option. At the lowest level, compression uses slot 2, relative display
                        // slot 3, absolute MPO or gain slot 1, and other absolute values slot 2.
                        // At higher levels, absolute display uses slot 4 and relative slot 5.
                        // Frequency-compression controls refresh themselves instead.
                        if (this.ModifierLevel == _modifierLevelMin)
                        {
                            if (modifier is IMFTFrequencyCompressionModifier)
                            {
                                ModifierControlFrC controlFrC = (ModifierControlFrC)modControl;
                                controlFrC.RefreshSelectedProgramValues();
                            }
                            else if (modifier is IMFTCompressionModifier)
                            {
                                d = modifier.GetModifierValues()[2];
                            }
                            else if (!absolute)
                            {
                                d = modifier.GetModifierValues()[3];
                            }
                            else if (modifier is IMFTMPOModifier || modifier is IMFTGainModifier)
                            {
                                d = modifier.GetModifierValues()[1];
                            }
                            else
                            {
                                d = modifier.GetModifierValues()[2];
                            }
                        }
                        else
                        {
                            if (modifier is IMFTFrequencyCompressionModifier)
                            {
                                ModifierControlFrC controlFrC = (ModifierControlFrC)modControl;
                                controlFrC.RefreshSelectedProgramValues();
                            }
                            else if (absolute)
                            {
                                d = modifier.GetModifierValues()[4];
                            }
                            else
                            {
                                d = modifier.GetModifierValues()[5];
                            }
                        }
                        // Compression values keep one decimal, so 2.34 shows as 2.3. All others
                        // are rounded to a whole number with half-to-even rounding, so 2.5 shows
                        // as 2 and 3.6 as 4. Global compression also gets a percent sign appended.
                        string v = (modifier is IMFTCompressionModifier) ? d.ToString("F1") : Math.Round(d).ToString("F0");

                        // global compression: in %
                        if (modifier is IMFTGlobalCompressionModifier)
                        {
                            v = v + "%";
                        }

                        // Each further side's value goes in front of the text built so far. The
                        // separator widens to " / " when that text ends with % or is longer than
                        // three characters. Example: 12 then -3 gives -3/12, while 20.0% then
                        // 15.0% gives 15.0% / 20.0%.
                        if (topLabel != "")
                        {
                            string seperator = "/";
                            if (topLabel.EndsWith("%") || topLabel.Length > 3)
                            { 
                                seperator = " / "; 
                            }
                            topLabel = v + seperator + topLabel;
                        }
                        else
                        {
                            topLabel = v;
                        }

                        // A direction stays enabled if at least one side can still move in it.
                        topEnabled |= modifier.IsModificationPossible(true);
                        bottomEnabled |= modifier.IsModificationPossible(false);
                    }
                }

                modControl.TopEnabled = topEnabled;
                modControl.BottomEnabled = bottomEnabled;
                modControl.LabelBottom = topLabel;
            }
        }

        private void UpdateModifierValues()
        {
            // Reads the absolute option once and refreshes every existing control without
            // rebuilding any of them.
            bool absolute = GuiConfig.FittingShowAbsoluteValues;
            foreach (IModifierControl modControl in this.modifierContainer.ModifierControls)
            {
                this.UpdateModifierValue(modControl, absolute);
            }
        }
        private void UpdateVariantButtonImage()
        {
            // At the maximum level the button shows the minus image, because the next click wraps
            // back to level 0; below the maximum it shows the plus image.
            this.panelAdjust.ButtonImage = GuiTools.GetImage("ImagesMisc." + (this.ModifierLevel == GuiOption.ModifierLevelMax ? "var_minus.png" : "var_plus.png"));
        }
        private bool IsParameterEnabled(TreeListNode node)
        {
            // A parameter is disabled when no program is returned for Side.Both. With a
            // ComplexWdrc program, IMFTGainLoudModifier, IMFTGainModModifier,
            // IMFTGainSoftModifier, IMFTSoftSquelchModifier and IMFTGlobalCompressionModifier are
            // disabled. Global compression additionally requires program coupling to be checked.
            IProgramNode program = FittingTools.GetSelectedProgram(Side.Both);
            if (program == null)
            {
                return false;
            }
            return (program.FittingStrategy != FittingStrategyType.ComplexWdrc || ((node.Tag as Type != typeof(IMFTGainLoudModifier)) && (node.Tag as Type != typeof(IMFTGainModModifier)) && (node.Tag as Type != typeof(IMFTGainSoftModifier)) && (node.Tag as Type != typeof(IMFTGlobalCompressionModifier)) && (node.Tag as Type != typeof(IMFTSoftSquelchModifier)))) && (node.Tag as Type != typeof(IMFTGlobalCompressionModifier) || this.programSelector.CouplingChecked);
        }

        private void InitModifierFrequencyBounds(IModifierControl modControl)
        {
            // Highlights, on each side's curve display, the frequency band of the entered control.
            // The left modifier is used, or the right one when left is null, and the sides come
            // from the side selector's current value.
            IMFTModifier[] modifiers = modControl.Tag as IMFTModifier[];
            if (modifiers != null)
            {
                IMFTModifier modifier = modifiers[ZalleRo.AppFramework.Side.Left] ?? modifiers[ZalleRo.AppFramework.Side.Right];
                foreach (Side side in this.sideSelector.SelectedSide)
                {
                    IProgramNode program = FittingTools.GetSelectedProgram(side);
                    if (program != null)
                    {
                        IFrequencyCompressionA frc = this.GetFrequencyCompression(program);
                        // For frequency compression, the band runs from the cutoff frequency to
                        // the compressed value of 8000, and it is cleared when the feature is off.
                        if (modifier is IMFTFrequencyCompressionModifier)
                        {
                            if (frc.Enabled)
                            {
                                _curveDisplay[(int)side].FrequencyBounds = new TwoAssociation(frc.CutOffFrequency.Value, frc.Compress(8000));
                            }
                            else
                            {
                                _curveDisplay[(int)side].FrequencyBounds = null;
                            }
                        }
                        else if (modifier != null)
                        {
                            // For other modifiers, the band is the modifier's lower and upper
                            // bound, passed through Compress when frequency compression is enabled
                            // on that program.
                            if (frc != null && frc.Enabled)
                            {
                                _curveDisplay[(int)side].FrequencyBounds = new TwoAssociation(frc.Compress(modifier.LowerFrequencyBound), frc.Compress(modifier.UpperFrequencyBound));
                            }
                            else
                            {
                                _curveDisplay[(int)side].FrequencyBounds = new TwoAssociation(modifier.LowerFrequencyBound, modifier.UpperFrequencyBound);
                            }
                        }
                    }
                }
            }
        }
        private void ResetModifierFrequencyBounds()
        {
            // Clears the highlight on every fitted side when a modifier control is left.
            foreach (Side side in this.FittingSides)
            {
                this._curveDisplay[(int)side].FrequencyBounds = null;
            }
        }
        private void UpdateModifierFrequencyBounds(IModifierControl modControl)
        {
            // After a frequency-compression step, the band is recalculated, but only while a
            // highlight is shown on either side.
            IMFTModifier[] modifiers = modControl.Tag as IMFTModifier[];
            if (modifiers != null)
            {
                IMFTModifier modifier = modifiers[ZalleRo.AppFramework.Side.Left] ?? modifiers[ZalleRo.AppFramework.Side.Right];
                if (modifier is IMFTFrequencyCompressionModifier)
                {
                    if (this._curveDisplay[ZalleRo.AppFramework.Side.Left].FrequencyBounds != null || this._curveDisplay[ZalleRo.AppFramework.Side.Right].FrequencyBounds != null)
                    {
                        this.InitModifierFrequencyBounds(modControl);
                    }
                }
            }
        }

        private void modifierContainer_ModifierChanged(object sender, ModifierChangedEventArgs e)
        {
            // Times the modification. ChinookBaseException errors are shown with the facade's
            // localized text, and any other exception is swallowed so the form stays usable.
            try
            {
                using (new MeasureTime(MeasureTime.Types.MftModification))
                {
                    IModifierControl modControl = sender as IModifierControl;
                    this.ApplyModification(modControl, e.Steps);
                }
            }
            catch (ChinookBaseException ex)
            {
                MsgBox.Show(GuiStrings.GetString(CommonData.FacadeRoot.GetExceptionString(ex)), "Calculation error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch
            {
            }
        }

        private void buttonReset_Click(object sender, EventArgs e)
        {
            FittingTools.ResetFinetuning(this.programSelector.SelectedProgramID);
            this.UpdateValues();
        }

        private void treeListParameters_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            // A newly selected parameter rebinds the curves and rebuilds the modifier controls
            // with drawing of the adjust panel suspended, then repaints once. The auto-pilot
            // coupling flag depends on the parameter type, so it is recomputed.
            this.UpdateCurveDisplay();
            using (new SuspendDrawing(this.panelAdjust))
            {
                this.UpdateModifiers();
            }
            this.panelAdjust.Refresh();
            this.programSelector.AutoPilotProgramsCoupled = this.FeatureAutoPilotCoupled();
        }

        private void treeListParameters_GetCustomCellForeColor(object sender, GetCustomCellColorEventArgs e)
        {
            // Disabled parameters are drawn in dark grey.
            if (!this.IsParameterEnabled(e.Node))
            {
                e.Color = System.Drawing.Color.DarkGray;
            }
        }

        private void treeListParameters_BeforeFocusNode(object sender, DevExpress.XtraTreeList.BeforeFocusNodeEventArgs e)
        {
            // Refuses focus to disabled parameters, so they cannot become the selected node.
            e.CanFocus = this.IsParameterEnabled(e.Node);
        }

        private void sideSelector_SelectedSideChanged(object sender, EventArgs e)
        {
            // Both the shared selection and the remembered choice follow the user's pick, so a
            // later CheckSides keeps it.
            this.SelectedSides.Set(this.sideSelector.SelectedSide);
            this._oldSelection.Set(this.sideSelector.SelectedSide);
            UpdateModifiers();
        }

        private void CheckSides()
        {
            // Keeps a side only if it was chosen before and has a selected program, removes all
            // others, and if nothing is left selects every side that has a program. Example: Left
            // is remembered but only Right has a program, so Left is removed, the set is empty and
            // Right is added.
            foreach (ESide s in Side.Sides)
            {
                Side side = (Side)s;
                if ((this._oldSelection.Contains(side) && (FittingTools.GetSelectedProgram(side) != null)))
                {
                    if (!this.SelectedSides.Contains(side))
                    {
                        this.SelectedSides.Add(side);
                    }
                }
                else if (this.SelectedSides.Contains(side))
                {
                    this.SelectedSides.Remove(side);
                }
            }
            if (this.SelectedSides.Count == 0)
            {
                foreach (ESide s in Side.Sides)
                {
                    Side side = (Side)s;
                    if (FittingTools.GetSelectedProgram(side) != null)
                    {
                        this.SelectedSides.Add(side);
                    }
                }
            }
        }

        private Side EnabledSide
        {
            get
            {
                // Combines the flags of all sides that have a selected program; the result is
                // NotSet when none has one.
                Side enabled = Side.NotSet;
                foreach (ESide s in Side.Sides)
                {
                    Side side = (Side)s;
                    if (FittingTools.GetSelectedProgram(side) != null)
                    {
                        enabled |= side;
                    }
                }
                return enabled;
            }
        }

        private void programSelector_SelectedProgramIDChanged(object sender, EventArgs e)
        {
            using (AppCursor.Wait())
            {
                // Sides are re-checked and pushed to the side selector with its handler detached,
                // so this does not also run sideSelector_SelectedSideChanged.
                this.CheckSides();
                this.sideSelector.SelectedSideChanged -= new EventHandler(sideSelector_SelectedSideChanged);
                this.sideSelector.SelectedSide = this.SelectedSides.ToSide();
                this.sideSelector.Enable(this.EnabledSide);
                this.sideSelector.SelectedSideChanged += new EventHandler(sideSelector_SelectedSideChanged);
                // The new program is made current before curves, parameters and modifiers are
                // updated, because those read the selected program from FittingTools.
                FittingTools.SetSelectedProgram((ushort)this.programSelector.SelectedProgramID, false);
                this.UpdateCurveDisplay();
                FittingTools.NotifyFittingChanged(null, FittingTools.ActiveSides);
                this.UpdateParameters();
                this.UpdateModifiers();
            }
            
        }

        private void programSelector_CouplingChanged(object sender, EventArgs e)
        {
            // Coupling decides whether global compression is enabled, so the tree selection is
            // re-checked and repainted.
            this.UpdateParameters();
        }

        private void FittingTools_ProgramChanged(object sender, ProgramChangedEventArgs e)
        {
            // Program changes reported with the hints AddProgram, ProgramType or ResetHI rebuild
            // the program selector. Every program change refreshes curves, parameters and
            // modifiers.
            if (e.Hint == "AddProgram" || e.Hint == "ProgramType" || e.Hint == "ResetHI")
            {
                this.InitPrograms();
            }
            this.UpdateCurveDisplay();
            this.UpdateParameters();
            this.UpdateModifiers();
        }

        private void SetFittingModeCommand_FittingModeChanged(object sender, EventArgs e)
        {
            this.UpdateCurveDisplay();
            this.UpdateParameters();
            this.UpdateModifiers();
            // After a fitting mode change, the curve toolbar's selection and curves are also
            // refreshed.
            this.binauralCurveDisplay.CurveDisplayToolBar.UpdateSelectionAndCurves();
        }

        private void CommonData_AcousticParamsChanged(object sender, SideEventArgs e)
        {
            this.UpdateCurveDisplay();
            this.UpdateModifiers();
        }

        private void FittingTools_SelectedProgramChanged(object sender, EventArgs e)
        {
            // Keeps the selector in step with a program change made elsewhere. In plain mode, the
            // mic-mode lists are refilled for the new program.
            this.programSelector.SelectedProgramID = FittingTools.SelectedProgramID;
            if (_plainMode)
            {
                this.UpdatePlainMode();
            }
        }

        private void panelAdjust_ButtonClick(object sender, EventArgs e)
        {
            this.IncreaseModifierLevel();
        }

        private void IncreaseModifierLevel()
        {
            // Example with a maximum of 2: level 0 becomes 1, 1 becomes 2, and 2 wraps to 0. The
            // new level is logged after it has been applied.
            int newLevel = this.ModifierLevel + 1;
            if (newLevel > GuiOption.ModifierLevelMax)
            {
                newLevel = 0;
            }
            this.ModifierLevel = newLevel;
            this.FALogModifierLevel(newLevel);
        }

        private void FALogModifierLevel(int newLevel)
        {
            try
            {
                // Logs only when all fitting actions are logged; any error is ignored.
                if (GuiConfig.LogAllFittingActions)
                {
                    List<TraceParam> traceParams = new List<TraceParam>();
                    traceParams.Add(new TraceParam("ModifierLevel", newLevel.ToString()));
                    FALogHelper.TraceCommand(TraceAction.MFTChanged, this, traceParams);
                }
            }
            catch { }
        }

        private void GuiConfig_FittingEnableDetailedLevelChanged(object sender, EventArgs e)
        {
            // A change of the detailed-level option rebuilds the modifiers.
            this.UpdateModifiers();
        }

        private void GuiConfig_FittingShowAbsoluteValuesChanged(object sender, EventArgs e)
        {
            // The absolute-values option only changes the numbers shown, so only the labels are
            // refreshed.
            this.UpdateModifierValues();
        }

        private void modifierContainer_ModifierLeave(object sender, EventArgs e)
        {
            ResetModifierFrequencyBounds();
        }

        private void modifierContainer_ModifierEnter(object sender, EventArgs e)
        {
            // Entering a modifier control shows its frequency band; leaving it clears the band
            // through ModifierLeave.
            IModifierControl modControl = sender as IModifierControl;
            if (null!= modControl)
            {
                InitModifierFrequencyBounds(modControl);
            }
        }

        private void OnCopySide(object sender, SideEventArgs e)
        {
            // copy processing
            Side copyTo = e.Side;
            // Copies the selected program to the side named in the event through the program
            // manager, then rebinds the curves and refreshes the labels; the modifier controls are
            // not rebuilt.
            ushort id = (ushort)this.programSelector.SelectedProgramID;
            IProgramManagerNode programManagerNode = FittingUtils.CurrentPatient.ProgramManagerNode;
            programManagerNode.CopyPrograms(id, copyTo, false);

            // update GUI controls
            UpdateCurveDisplay();
            UpdateModifierValues();
        }
    }
}
