/*
 * Builds a panel that lets the user apply or undo a per-program average volume correction taken
 * from data logging, for each ear separately or for all programs at once. After construction,
 * Initialize must be called once with the helper and the mode. That call fills a bar chart per
 * side, creates a checkbox and a status label under each bar, and sets up an optional alert row. A
 * checkbox tick, a bar click or the apply-all button changes the correction through the logging
 * providers. The bars, checkboxes, status labels and button text are then refreshed from the
 * provider state, and the action is traced when fitting-action logging is on.
 */
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.DataLoggingManager;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.FittingApp.GuiApplication.GuiImpl;
using System.Drawing;
using System.Windows.Forms;
using IFittingNode = ZalleRo.AppPlatform.Facade.IFittingNode;
using IDataLoggingProvider = ZalleRo.AppPlatform.HIManager.IDataLoggingProvider;
using CheckBox = ZalleRo.AppPlatform.Gui.CheckBox;
using Label = ZalleRo.AppPlatform.Gui.Label;
using Panel = ZalleRo.AppPlatform.Gui.Panel;
using Button = ZalleRo.AppPlatform.Gui.Button;

namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Per-side arrays in this class are indexed by (int)side. Index 0 holds the left control and
    /// index 1 the right, matching the order used in the constructor.
    /// </summary>
    public class DataLoggingUserPreference : UserControl
    {
        /// <summary>
        /// Resource keys for the apply-all button caption; UpdateButtonApply picks one by whether
        /// every available correction is already applied.
        /// </summary>
        private const string _unApplyAll = "Text.UnApplyAll";
        private const string _applyAll = "Text.ApplyAll";

        private DataLoggingAlert dataLoggingAlert;
        private TableControl tableControlMain;
        private RowControl rowBarCharts;
        private RowControl rowAlerts;
        private ColumnControl columnControl4;
        private ColumnControl columnControl5;
        private TableControl tableControl;
        private RowControl rowControlGraph;
        private ColumnControl columnControl1;
        private DataLoggingBarChart dataLoggingBarChartRight;
        private ColumnControl columnControl2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private ColumnControl columnControl3;
        private DataLoggingBarChart dataLoggingBarChartLeft;
        private Panel panelRight;
        private Panel panelLeft;
        private Button buttonApplyAll;
        private Panel panelMain;
        private RowControl rowControlApplyControls;
        private ColumnControl columnControl6;
        private Panel panel1;
        private Label labelLeftApply;
        private Label labelRightApply;
        private RowControl rowControlLabel;
        private ColumnControl columnControl7;
        private Label labelAllProgramsApplied;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Set only by Initialize; nearly every method reads it, so none of them may run before
        /// Initialize.
        /// </summary>
        private DataLoggingHelper _dlHelper;
        private DataLoggingBarChart[] _barCharts;
        private Panel[] _panels;
        /// <summary>
        /// Jagged per side: each inner array starts null and grows by one entry each time
        /// CreateCheckBox adds a checkbox for a new program ID.
        /// </summary>
        private CheckBox[][] _allCheckBoxes;
        private Label[][] _allStatusLabels;
        /// <summary>
        /// Becomes false after the first assignment to IsVisible, so the alert checkbox is ticked
        /// at most once per control.
        /// </summary>
        private bool _isFirstVisible = true;
        private bool _removeAlertPanel;
        private bool _isAutomatic;
        /// <summary>
        /// One flag per side, set once CheckProgramActivation has switched that side's active
        /// program to its base program.
        /// </summary>
        private bool[] _baseProgramActivated = new bool[2];
        /// <summary>
        /// Possibly both sides at once; iterating it with foreach yields each single side it
        /// covers. It is set from the current fitting sides in Initialize.
        /// </summary>
        private Side _side = Side.NotSet;
        private Size _checkBoxSize = new Size(14, 14);
        private bool _learningFeaturePageNotVisited;

        /// <summary>
        /// Only wires the static controls here; nothing that needs the data logging helper may run
        /// before Initialize.
        /// </summary>
        public DataLoggingUserPreference()
        {
            InitializeComponent();

            // Hooked here rather than in InitializeComponent, which wires only the bar chart click
            // events.
            buttonApplyAll.Click += new System.EventHandler(buttonApplyAll_Click);

            // Order matters: position 0 must be the left chart and position 1 the right, because
            // later code indexes these arrays with (int)side.
            _barCharts = new DataLoggingBarChart[] { dataLoggingBarChartLeft, dataLoggingBarChartRight };
            _allCheckBoxes = new CheckBox[2][];
            _allStatusLabels = new Label[2][];

            _panels = new Panel[] { panelLeft, panelRight };
            labelAllProgramsApplied.BackColor = GetColorStatus(true);
        }

        public void Initialize(DataLoggingHelper dlHelper, bool isAutomatic)
        {
            _dlHelper = dlHelper;
            _isAutomatic = isAutomatic;
            _side = FittingTools.FittingSides.ToSide();
            // True only in automatic mode with learning enabled; it stays true until IsVisible is
            // first assigned.
            _learningFeaturePageNotVisited = _isAutomatic && DLPBinaural.LearningEnabled;
            // Needs _dlHelper, _isAutomatic and _side, so it runs last.
            InitControls();
        }

        [System.ComponentModel.DefaultValue(false)]
        public bool RemoveAlertPanel
        {
            get { return _removeAlertPanel; }
            // When alerts are enabled, InitAlert reads _dlHelper through AlertForUserPreference,
            // so a change to this property needs Initialize to have run first. The guard skips the
            // rebuild when the value is unchanged.
            set
            {
                if (_removeAlertPanel != value)
                {
                    _removeAlertPanel = value;
                    InitAlert();
                }
            }
        }

        [System.ComponentModel.Browsable(false)]
        public bool IsVisible
        {
            // Acts only on the first assignment, whatever value is assigned. In automatic mode
            // with learning enabled, it ticks the alert's checkbox and clears the not-visited
            // flag.
            set
            {
                if (_isFirstVisible && _isAutomatic && DLPBinaural.LearningEnabled)
                {
                    SetCheckboxAlertChecked();
                    _learningFeaturePageNotVisited = false;
                }
                _isFirstVisible = false;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public bool LearningFeaturePageNotVisited
        {
            get { return _learningFeaturePageNotVisited; }
        }

        /// <summary>
        /// Bar charts are initialized before the layout steps because LayoutCheckBoxes and
        /// LayoutStatusLabels read their Bars. UpdateCheckBoxes and UpdateStatusLabels create the
        /// per-program controls that the layout then positions.
        /// </summary>
        private void InitControls()
        {
            InitApplyPerProgramLabels();
            InitBarCharts();
            InitAlert();
            UpdateButtonApply();
            UpdateCheckBoxes();
            UpdateStatusLabels();
            LayoutCheckBoxes();
            LayoutStatusLabels();

            FALogAVCValues();
        }

        /// <summary>
        /// Sends one DataLogging trace with the mode, the learning flag and one entry per program.
        /// Each entry lists, for every side, the side name, then AVCApplied or AVCNotApplied, then
        /// the correction value. For example, a program without a correction gives the side name
        /// followed by AVCNotApplied: N.A.
        /// </summary>
        private void FALogAVCValues()
        {
            try
            {
                // Nothing is traced unless fitting-action logging is switched on, and the method
                // returns early when the mode has no correction programs.
                if (GuiConfig.LogAllFittingActions)
                {
                    ushort[] progIDs = _isAutomatic ? DLPBinaural.AverageVolCorrAutomaticProgramIDs : DLPBinaural.AverageVolCorrManualProgramIDs;
                    if (progIDs.Length == 0)
                    {
                        return;
                    }
                    System.Collections.Generic.List<IpfgFittingLogging.TraceParam> parameters = new System.Collections.Generic.List<IpfgFittingLogging.TraceParam>();
                    parameters.Add(new IpfgFittingLogging.TraceParam("IsAutomatic", new string[] { _isAutomatic.ToString() }));
                    parameters.Add(new IpfgFittingLogging.TraceParam("LearningEnabled", new string[] { _dlHelper.DLProvider(Side.Both).LearningEnabled.ToString() }));
                    string statusAVC, appliedStatus;
                    foreach (ushort progID in progIDs)
                    {
                        System.Collections.Generic.List<string> sideStatus = new System.Collections.Generic.List<string>();
                        // A new per-side string list is built for each program, so each trace
                        // entry covers exactly one program.
                        foreach (Side side in _side)
                        {
                            statusAVC = "N.A.";
                            // N.A. remains whenever the helper reports no correction for this side
                            // and program; otherwise the value for the current mode is shown.
                            if (_dlHelper.GetHasAverageVolumeCorrection(side, progID, _isAutomatic))
                            {
                                statusAVC = _isAutomatic == false ? _dlHelper.DLProvider(side).GetProgramAverageVolCorrManualMode(progID).ToString() : _dlHelper.DLProvider(side).GetProgramAverageVolCorrAutomaticMode(progID).ToString();
                            }
                            appliedStatus = _dlHelper.DLProvider(side).IsAverageVolCorrApplied(progID) ? "AVCApplied: " : "AVCNotApplied: ";
                            sideStatus.Add(side.ToString() + appliedStatus + statusAVC);
                        }
                        parameters.Add(new IpfgFittingLogging.TraceParam(IpfgFittingLogging.FALogHelper.GetProgramName((FittingUtils.CurrentFitting.GetProgramNode(progID).ProgramItem)), sideStatus.ToArray()));
                    }
                    IpfgFittingLogging.FALogHelper.TraceCommand((CommandKey)IpfgFittingLogging.TraceAction.DataLogging, this, parameters);
                }
            }
            catch { }
        }

        /// <summary>
        /// Sets the caption above each side's checkbox row. The caption is the learning variant
        /// only when learning is enabled and the mode is automatic. A side with no current fitting
        /// or no logging data gets its label hidden instead.
        /// </summary>
        private void InitApplyPerProgramLabels()
        {
            if (CommonData.IsWizard)
            {
                // In the wizard the main panel takes the wizard theme color; LayoutPanels later
                // copies this color to both checkbox panels.
                panelMain.BackColor = GuiTheme.Wizard.GetColor(ThemeColors.BaseColor);
            }
            Label[] labelsApply = new Label[] { labelLeftApply, labelRightApply };
            string text;
            if (_dlHelper.DLProvider(Side.Both).LearningEnabled && _isAutomatic)
            {
                text = GuiStrings.GetString("DataLogging.ApplyLearningPerProgram");
            }
            else
            {
                text = GuiStrings.GetString("DataLogging.ApplyTuningPerProgram");
            }
            Side side;
            foreach (ESide s in Side.Sides)
            {
                side = (Side)s;
                if (FittingTools.GetCurrentFitting(side) != null
                    && _dlHelper.HasLoggingData(side))
                {
                    // (int)side picks the left label at 0 and the right label at 1, matching the
                    // array built just above.
                    labelsApply[(int)side].Text = text;
                }
                else
                {
                    labelsApply[(int)side].Visible = false;
                }
            }
        }

        /// <summary>
        /// Each chart gets its side, the helper and the mode; the bars it builds there are read by
        /// the layout and status methods.
        /// </summary>
        private void InitBarCharts()
        {
            Side side;
            DataLoggingBarChart barChart;
            foreach (ESide s in Side.Sides)
            {
                side = (Side)s;
                barChart = _barCharts[(int)side];
                barChart.Initialize(side, _dlHelper, _isAutomatic);
            }
        }

        /// <summary>
        /// Finds the checkbox whose Tag equals the program ID, or creates one on first request.
        /// Repeated calls for the same side and program therefore return the same control.
        /// </summary>
        private CheckBox GetCheckBox(Side side, ushort programID)
        {
            if (_allCheckBoxes[(int)side] != null)
            {
                foreach (CheckBox checkBox in _allCheckBoxes[(int)side])
                {
                    // The unboxing cast needs Tag to hold a boxed ushort exactly, which
                    // CreateCheckBox guarantees.
                    if ((ushort)checkBox.Tag == programID)
                    {
                        return checkBox;
                    }
                }
            }
            return CreateCheckBox(side, programID);
        }

        /// <summary>
        /// The new checkbox goes into that side's apply panel and starts hidden; LayoutCheckBoxes
        /// sets its position and makes it visible.
        /// </summary>
        private CheckBox CreateCheckBox(Side side, ushort programID)
        {
            CheckBox checkBox = new CheckBox();
            _panels[(int)side].Controls.Add(checkBox);
            System.Collections.ArrayList checkboxes;
            if (_allCheckBoxes[(int)side] != null)
            {
                // Arrays cannot grow, so the existing checkboxes are copied into a list, the new
                // one is appended and the array is replaced. With two existing entries, the array
                // becomes three long.
                checkboxes = new System.Collections.ArrayList(_allCheckBoxes[(int)side]);
            }
            else
            {
                checkboxes = new System.Collections.ArrayList();
            }
            checkboxes.Add(checkBox);
            _allCheckBoxes[(int)side] = (CheckBox[])checkboxes.ToArray(typeof(CheckBox));
            checkBox.Visible = false;
            checkBox.Tag = programID;
            checkBox.CheckAlign = ContentAlignment.MiddleCenter;
            checkBox.Size = _checkBoxSize;
            checkBox.Anchor = AnchorStyles.Top;
            // The handler toggles the correction for the program in Tag, so UpdateCheckBoxes
            // detaches it while setting Checked from code.
            checkBox.CheckedChanged += new System.EventHandler(checkBox_CheckedChanged);
            return checkBox;
        }

        /// <summary>
        /// Same lookup-or-create scheme as GetCheckBox, keyed by the program ID stored in Tag.
        /// </summary>
        private Label GetStatusLabel(Side side, ushort programID)
        {
            if (_allStatusLabels[(int)side] != null)
            {
                foreach (Label label in _allStatusLabels[(int)side])
                {
                    if ((ushort)label.Tag == programID)
                    {
                        return label;
                    }
                }
            }
            return CreateStatusLabel(side, programID);
        }

        private Label CreateStatusLabel(Side side, ushort programID)
        {
            Label label = new Label();
            // Status labels live in the bar chart's parent rather than in the checkbox panel, so
            // LayoutStatusLabels positions them relative to the chart.
            _barCharts[(int)side].Parent.Controls.Add(label);
            System.Collections.ArrayList labels;
            if (_allStatusLabels[(int)side] != null)
            {
                labels = new System.Collections.ArrayList(_allStatusLabels[(int)side]);
            }
            else
            {
                labels = new System.Collections.ArrayList();
            }
            labels.Add(label);
            _allStatusLabels[(int)side] = (Label[])labels.ToArray(typeof(Label));
            label.Tag = programID;
            label.TextAlign = ContentAlignment.TopCenter;
            label.Anchor = AnchorStyles.Top;
            return label;
        }

        /// <summary>
        /// Shows the alert row only when alerts are enabled, the panel is not suppressed, and an
        /// alert exists that was raised for some side. In every other case the row is removed. The
        /// Contains checks keep a second call from removing it twice, and this method never adds
        /// the row back.
        /// </summary>
        private void InitAlert()
        {
            if (GuiOption.HasDataLoggingAlerts && !_removeAlertPanel)
            {
                IDataLoggingAlert dataLoggingAlert = AlertForUserPreference;
                if (dataLoggingAlert != null && dataLoggingAlert.SideRaised != Side.NotSet)
                {
                    System.Collections.ArrayList alertList = new System.Collections.ArrayList();
                    alertList.Add(dataLoggingAlert);
                    // Sets the alert control's display flags before Initialize hands it a
                    // one-element alert list.
                    this.dataLoggingAlert.RecommendationFirstAlertVisible = true;
                    this.dataLoggingAlert.LinkButtonVisible = false;
                    this.dataLoggingAlert.Initialize(alertList);
                }
                else if (tableControlMain.Contains(rowAlerts))
                {
                    tableControlMain.Controls.Remove(rowAlerts);
                }
            }
            else if (tableControlMain.Contains(rowAlerts))
            {
                tableControlMain.Controls.Remove(rowAlerts);
            }
        }

        /// <summary>
        /// Picks the alert type by mode: in automatic mode, the learning or the tuning variant
        /// depending on whether learning is enabled; in manual mode, the manual variant.
        /// </summary>
        private IDataLoggingAlert AlertForUserPreference
        {
            get
            {
                if (_isAutomatic)
                {
                    if (DLPBinaural.LearningEnabled)
                    {
                        return _dlHelper.DLAlertProvider.GetAlert(typeof(IMajorCorrectionsUPLForAutomaticProgram), true);
                    }
                    else
                    {
                        return _dlHelper.DLAlertProvider.GetAlert(typeof(IMajorCorrectionsUPTForAutomaticProgram), true);
                    }
                }
                else
                {
                    return _dlHelper.DLAlertProvider.GetAlert(typeof(IMajorCorrectionsUPTForManualProgram), true);
                }
            }
        }

        /// <summary>
        /// Enables the button when at least one program on any side has a correction. The caption
        /// becomes UnApplyAll and the all-applied label appears when every available correction is
        /// applied. For example, if only program 1 on the left has a correction and it is applied,
        /// the button reads UnApplyAll.
        /// </summary>
        private void UpdateButtonApply()
        {
            labelAllProgramsApplied.Visible = false;
            ushort[] progIDs = _isAutomatic ? DLPBinaural.AverageVolCorrAutomaticProgramIDs : DLPBinaural.AverageVolCorrManualProgramIDs;
            if (IsAverageVolCorrAvailableInOneProgram(progIDs))
            {
                buttonApplyAll.Enabled = true;
                if (IsAverageVolCorrAppliedInAllPrograms(progIDs))
                {
                    buttonApplyAll.Text = GuiStrings.GetString(_unApplyAll);
                    labelAllProgramsApplied.Visible = true;
                }
                else
                {
                    buttonApplyAll.Text = GuiStrings.GetString(_applyAll);
                }
            }
            else
            {
                buttonApplyAll.Enabled = false;
            }
            // Status labels are refreshed on every call, so callers of this method do not need to
            // refresh them separately.
            UpdateStatusLabels();
        }

        /// <summary>
        /// Programs without a correction on a side are skipped, so an empty list or a list with no
        /// corrections returns true. UpdateButtonApply checks availability first for that reason.
        /// </summary>
        private bool IsAverageVolCorrAppliedInAllPrograms(ushort[] progIDs)
        {
            foreach (Side side in _side)
            {
                foreach (ushort progID in progIDs)
                {
                    if (_dlHelper.GetHasAverageVolumeCorrection(side, progID, _isAutomatic) && !_dlHelper.DLProvider(side).IsAverageVolCorrApplied(progID))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// True as soon as any side has a correction for any listed program; false for an empty
        /// list.
        /// </summary>
        private bool IsAverageVolCorrAvailableInOneProgram(ushort[] progIDs)
        {
            foreach (Side side in _side)
            {
                foreach (ushort progID in progIDs)
                {
                    if (_dlHelper.GetHasAverageVolumeCorrection(side, progID, _isAutomatic))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The two colors mark not-applied and applied status; the constructor uses the applied
        /// color for the all-applied label.
        /// </summary>
        private Color GetColorStatus(bool isApplied)
        {
            if (isApplied == false)
            {
                return Color.OrangeRed;
            }
            return Color.Green;
        }

        /// <summary>
        /// Shows Applied or NotApplied with the matching color under each program that has a
        /// correction, and hides the label otherwise. It also creates the label on first use
        /// through GetStatusLabel.
        /// </summary>
        private void UpdateStatusLabels()
        {
            ushort[] progIDs = _isAutomatic ? DLPBinaural.AverageVolCorrAutomaticProgramIDs : DLPBinaural.AverageVolCorrManualProgramIDs;
            foreach (Side side in _side)
            {
                foreach (ushort progID in progIDs)
                {
                    Label label = GetStatusLabel(side, progID);
                    if (_dlHelper.GetHasAverageVolumeCorrection(side, progID, _isAutomatic))
                    {
                        label.Visible = true;
                        bool isApplied = _dlHelper.DLProvider(side).IsAverageVolCorrApplied(progID);
                        label.Text = isApplied ? GuiStrings.GetString("DataLogging.Applied") : GuiStrings.GetString("DataLogging.NotApplied");
                        label.ForeColor = GetColorStatus(isApplied);
                    }
                    else
                    {
                        label.Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Syncs each checkbox with the provider state. Programs without a correction on a side
        /// keep their checkbox but have it disabled, and their Checked value is left as it was.
        /// </summary>
        private void UpdateCheckBoxes()
        {
            ushort[] progIDs = _isAutomatic ? DLPBinaural.AverageVolCorrAutomaticProgramIDs : DLPBinaural.AverageVolCorrManualProgramIDs;
            foreach (Side side in _side)
            {
                foreach (ushort progID in progIDs)
                {
                    CheckBox checkBox = GetCheckBox(side, progID);
                    if (_dlHelper.GetHasAverageVolumeCorrection(side, progID, _isAutomatic))
                    {
                        checkBox.Enabled = true;
                        // Detaching first stops the programmatic Checked change from raising
                        // checkBox_CheckedChanged, which would otherwise toggle the correction it
                        // is only meant to reflect.
                        checkBox.CheckedChanged -= new System.EventHandler(checkBox_CheckedChanged);
                        checkBox.Checked = _dlHelper.DLProvider(side).IsAverageVolCorrApplied(progID);
                        checkBox.CheckedChanged += new System.EventHandler(checkBox_CheckedChanged);
                    }
                    else
                    {
                        checkBox.Enabled = false;
                    }
                }
            }
            UpdateStatusLabels();
        }

        /// <summary>
        /// Provider for _side as a whole; when both sides are fitted, the apply-all path uses it to
        /// act on both at once.
        /// </summary>
        private IDataLoggingProvider DLPBinaural
        {
            get { return _dlHelper.DLProvider(_side); }
        }

        /// <summary>
        /// Aligns the three scale labels in the middle column with the chart's horizontal grid
        /// lines. It uses the left chart when a left fitting exists, else the right one. For
        /// example, a line at 50 in a chart at top 20 with a 13-pixel label gives 50 + 20 - 3 = 67.
        /// </summary>
        private void AdjustScaleLabels()
        {
            // OnResize can run before the constructor or Initialize has set these fields, hence
            // the null guard.
            if (_barCharts != null && _dlHelper != null)
            {
                int arrayIndex = FittingTools.GetCurrentFitting(Side.Left) != null ? 0 : 1;
                System.Windows.Forms.Label[] labels = new System.Windows.Forms.Label[] { label1, label2, label3 };
                int[] linePositions = _barCharts[arrayIndex].XLinePositions;
                for (int i = 0; i < labels.Length; i++)
                {
                    labels[i].Top = linePositions[i] + _barCharts[arrayIndex].Top - labels[i].Height / 4;
                }
            }
        }

        /// <summary>
        /// Sizes each side's checkbox panel to its chart width minus 34 pixels per border and
        /// shifts it right by 35 from the chart parent's left. For example, a chart 300 wide gives
        /// a panel 232 wide.
        /// </summary>
        private void LayoutPanels()
        {
            if (_barCharts != null)
            {
                int borderWidth = 34;
                Side side;
                foreach (ESide s in Side.Sides)
                {
                    side = (Side)s;
                    _panels[(int)side].Width = _barCharts[(int)side].Size.Width - 2 * borderWidth;
                    _panels[(int)side].Location = new Point(_barCharts[(int)side].Parent.Left + borderWidth + 1, _panels[(int)side].Top);
                    _panels[(int)side].BackColor = panelMain.BackColor;
                }
            }
        }

        /// <summary>
        /// Places each bar's checkbox under the bar's center, converted from chart coordinates into
        /// panel coordinates. For example, center 80, parent left 10 and panel left 45 give left 45
        /// and an x of 49, at 8 pixels below the panel top.
        /// </summary>
        private void LayoutCheckBoxes()
        {
            LayoutPanels();
            foreach (Side side in _side)
            {
                foreach (BarChartItem bar in _barCharts[(int)side].BarChart.Bars)
                {
                    // Bar tags carry the program ID, so the checkbox found or created here is the
                    // one matching that bar.
                    CheckBox checkBox = GetCheckBox(side, (ushort)bar.Tag);
                    int left = (int)_barCharts[(int)side].BarChart.GetBarCenteredXPosition(bar) + _barCharts[(int)side].Parent.Left - _panels[(int)side].Left;
                    checkBox.Location = new Point(4 + left, _panels[(int)side].Top + 8);
                    checkBox.Visible = true;
                }
            }
        }

        /// <summary>
        /// Gives every status label on a side the same width, which is the narrowest spacing
        /// between bars. Each label is centered under its bar, then moved 10 pixels right, and
        /// fills the space from the chart's bottom to its parent's bottom.
        /// </summary>
        private void LayoutStatusLabels()
        {
            int width, top, height, left;
            Label label;
            foreach (Side side in _side)
            {
                if (_barCharts[(int)side].BarChart.Bars.Count > 0)
                {
                    width = GetWidthStatusLabels(side);
                    top = _barCharts[(int)side].Bottom;
                    height = _barCharts[(int)side].Parent.Height - _barCharts[(int)side].Height;
                    foreach (BarChartItem bar in _barCharts[(int)side].BarChart.Bars)
                    {
                        label = GetStatusLabel(side, (ushort)bar.Tag);
                        label.Size = new Size(width, height);
                        // For example, center 80 with width 40 gives left 60 and an x of 70.
                        left = (int)_barCharts[(int)side].BarChart.GetBarCenteredXPosition(bar) - width / 2;
                        label.Location = new Point(10 + left, top);
                    }
                }
            }
        }

        /// <summary>
        /// Starts from twice the first bar's center, then takes the smallest gap between
        /// neighbouring centers. For centers 30, 80 and 120, the start of 60 drops to 50 and then
        /// to 40. A side without bars returns 0.
        /// </summary>
        private int GetWidthStatusLabels(Side side)
        {
            if (_barCharts[(int)side].BarChart.Bars.Count > 0)
            {
                int width = (int)_barCharts[(int)side].BarChart.GetBarCenteredXPosition(_barCharts[(int)side].BarChart.Bars[0]) * 2;
                for (int i = 1; i < _barCharts[(int)side].BarChart.Bars.Count; i++)
                {
                    int tempWidth = (int)_barCharts[(int)side].BarChart.GetBarCenteredXPosition(_barCharts[(int)side].BarChart.Bars[i]) - (int)_barCharts[(int)side].BarChart.GetBarCenteredXPosition(_barCharts[(int)side].BarChart.Bars[i - 1]);
                    if (width > tempWidth)
                    {
                        width = tempWidth;
                    }
                }
                return width;
            }
            return 0;
        }

        /// <summary>
        /// Ticks the alert checkbox only for an alert that exists and is still unresolved.
        /// </summary>
        private void SetCheckboxAlertChecked()
        {
            IDataLoggingAlert alert = AlertForUserPreference;
            if (alert != null && !alert.Resolved)
            {
                dataLoggingAlert.SetCheckboxChecked(alert, true);
            }
        }

        /// <summary>
        /// For each side in the argument that has not yet been handled, switches a fitting whose
        /// active program differs from its base program to the base program. The flag is set only
        /// when such a switch happened, so a side already on its base program is checked again on
        /// later calls.
        /// </summary>
        private void CheckProgramActivation(Side sideActivation)
        {
            IFittingNode currentFitting;
            foreach (Side side in sideActivation)
            {
                if (!_baseProgramActivated[(int)side])
                {
                    currentFitting = FittingUtils.GetCurrentFitting(side);
                    if (currentFitting != null && currentFitting.ActiveProgramId != currentFitting.BaseProgramId)
                    {
                        currentFitting.ActiveProgramId = currentFitting.BaseProgramId;
                        _baseProgramActivated[(int)side] = true;
                    }
                }
            }
        }

        /// <summary>
        /// Reading returns each side's fine-tuning coupling, with Independent for a side without a
        /// fitting. Writing sets that value back on each fitted side, using the array at index
        /// (int)side.
        /// </summary>
        private ProgramCouplingType[] ProgramCoupling
        {
            get
            {
                ProgramCouplingType[] progCoupling = new ProgramCouplingType[] { ProgramCouplingType.Independent, ProgramCouplingType.Independent };
                IFittingNode currentFitting;
                foreach (Side side in _side)
                {
                    currentFitting = FittingTools.GetCurrentFitting(side);
                    if (currentFitting != null)
                    {
                        progCoupling[(int)side] = currentFitting.FineTuningProgramCouplingType;
                    }
                }
                return progCoupling;
            }

            set
            {
                IFittingNode currentFitting;
                foreach (Side side in _side)
                {
                    currentFitting = FittingTools.GetCurrentFitting(side);
                    if (currentFitting != null)
                    {
                        currentFitting.FineTuningProgramCouplingType = value[(int)side];
                    }
                }
            }
        }

        /// <summary>
        /// Toggles all programs at once: if any available correction is still unapplied, every
        /// listed program gets it through the binaural provider; otherwise every listed program is
        /// restored to its initial values.
        /// </summary>
        private void buttonApplyAll_Click(object sender, System.EventArgs e)
        {
            ushort[] progIDs = _isAutomatic ? DLPBinaural.AverageVolCorrAutomaticProgramIDs : DLPBinaural.AverageVolCorrManualProgramIDs;
            if (!IsAverageVolCorrAppliedInAllPrograms(progIDs))
            {
                // The current coupling is saved and both sides are set to the enum's default value
                // while the corrections are applied, then the saved values are written back.
                ProgramCouplingType[] progCoupling = ProgramCoupling;
                ProgramCoupling = new ProgramCouplingType[2];
                foreach (ushort progID in progIDs)
                {
                    if (_isAutomatic)
                    {
                        DLPBinaural.ApplyAverageVolCorrAutomaticMode(progID);
                    }
                    else
                    {
                        DLPBinaural.ApplyAverageVolCorrManualMode(progID);
                    }
                }
                ProgramCoupling = progCoupling;
            }
            else
            {
                foreach (ushort progID in progIDs)
                {
                    DLPBinaural.RestoreInitialValues(progID);
                }
            }
            // Charts, button, checkboxes and status labels are refreshed after the change because
            // the provider state has changed underneath them.
            DataLoggingBarChart barChart;
            foreach (Side side in _side)
            {
                barChart = _barCharts[(int)side];
                barChart.UpdateBars();
            }
            UpdateButtonApply();
            UpdateCheckBoxes();

            // Only when the data source is the buffer does the fitting switch to the base program
            // and get marked as changed.
            if (_dlHelper.DataSource == DataLoggingDataSource.Buffer)
            {
                CheckProgramActivation(_side);
                FittingTools.NotifyFittingChanged(_side);
            }
            FALogAVCValues();
        }

        /// <summary>
        /// Toggles one side and program: an applied correction is restored to its initial values,
        /// otherwise it is applied for the current mode with coupling cleared as in the apply-all
        /// handler. Each branch traces its own action.
        /// </summary>
        private void ApplyResetAverageVolCorrection(Side side, ushort programID)
        {
            if (_dlHelper.DLProvider(side).IsAverageVolCorrApplied(programID))
            {
                _dlHelper.DLProvider(side).RestoreInitialValues(programID);

                FALogApplyResetAVC(IpfgFittingLogging.TraceAction.UnapplyUserPreference, side, programID, this);
            }
            else
            {
                ProgramCouplingType[] progCoupling = ProgramCoupling;
                ProgramCoupling = new ProgramCouplingType[2];
                if (_isAutomatic)
                {
                    _dlHelper.DLProvider(side).ApplyAverageVolCorrAutomaticMode(programID);
                }
                else
                {
                    _dlHelper.DLProvider(side).ApplyAverageVolCorrManualMode(programID);
                }
                ProgramCoupling = progCoupling;

                FALogApplyResetAVC(IpfgFittingLogging.TraceAction.ApplyUserPreference, side, programID, this);
            }
            // As in the apply-all handler, a buffer data source also activates the base program
            // and notifies a fitting change, here for this side only.
            if (_dlHelper.DataSource == DataLoggingDataSource.Buffer)
            {
                CheckProgramActivation(side);
                FittingTools.NotifyFittingChanged(side);
            }
        }

        /// <summary>
        /// Traces a single side and program in the same format as FALogAVCValues, always under the
        /// DataLogging command key. It also discards every exception.
        /// </summary>
        private void FALogApplyResetAVC(IpfgFittingLogging.TraceAction action, Side side, ushort progID, Control control)
        {
            try
            {
                if (GuiConfig.LogAllFittingActions)
                {
                    ushort[] progIDs = _isAutomatic ? DLPBinaural.AverageVolCorrAutomaticProgramIDs : DLPBinaural.AverageVolCorrManualProgramIDs;
                    if (progIDs.Length == 0)
                    {
                        return;
                    }
                    System.Collections.Generic.List<IpfgFittingLogging.TraceParam> parameters = new System.Collections.Generic.List<IpfgFittingLogging.TraceParam>();
                    parameters.Add(new IpfgFittingLogging.TraceParam("IsAutomatic", new string[] { _isAutomatic.ToString() }));
                    parameters.Add(new IpfgFittingLogging.TraceParam("LearningEnabled", new string[] { _dlHelper.DLProvider(Side.Both).LearningEnabled.ToString() }));
                    System.Collections.Generic.List<string> sideStatus = new System.Collections.Generic.List<string>();
                    string statusAVC = "N.A.";
                    if (_dlHelper.GetHasAverageVolumeCorrection(side, progID, _isAutomatic))
                    {
                        statusAVC = _isAutomatic == false ? _dlHelper.DLProvider(side).GetProgramAverageVolCorrManualMode(progID).ToString() : _dlHelper.DLProvider(side).GetProgramAverageVolCorrAutomaticMode(progID).ToString();
                    }
                    string appliedStatus = _dlHelper.DLProvider(side).IsAverageVolCorrApplied(progID) ? "AVCApplied: " : "AVCNotApplied: ";
                    sideStatus.Add(side.ToString() + appliedStatus + statusAVC);
                    parameters.Add(new IpfgFittingLogging.TraceParam(IpfgFittingLogging.FALogHelper.GetProgramName((FittingUtils.CurrentFitting.GetProgramNode(progID).ProgramItem)), sideStatus.ToArray()));
                    IpfgFittingLogging.FALogHelper.TraceCommand((CommandKey)IpfgFittingLogging.TraceAction.DataLogging, control, parameters);
                }
            }
            catch { }
        }

        /// <summary>
        /// Finds the side by searching each side's checkbox array for the sender. Toggles the
        /// correction for the program in Tag, then refreshes that side's bars and the button, which
        /// also refreshes the status labels.
        /// </summary>
        private void checkBox_CheckedChanged(object sender, System.EventArgs e)
        {
            CheckBox checkBox = (CheckBox)sender;
            Side checkedSide = Side.NotSet;
            foreach (Side side in _side)
            {
                // Every side in _side is expected to have its checkbox array filled by this point,
                // since InitControls creates the checkboxes before any click.
                foreach (CheckBox cb in _allCheckBoxes[(int)side])
                {
                    if (cb.Equals(checkBox))
                    {
                        checkedSide = side;
                        break;
                    }
                }
                if (checkedSide != Side.NotSet)
                {
                    break;
                }
            }
            ApplyResetAverageVolCorrection(checkedSide, (ushort)checkBox.Tag);
            _barCharts[(int)checkedSide].UpdateBars();
            UpdateButtonApply();
        }

        /// <summary>
        /// The sender decides the side: the left chart maps to Left and any other chart to Right.
        /// The clicked bar's program is then toggled like a checkbox change.
        /// </summary>
        private void barChart_BarChartClick(object sender, ushort programID)
        {
            Side side = ((DataLoggingBarChart)sender).Equals(dataLoggingBarChartLeft) ? Side.Left : Side.Right;
            ApplyResetAverageVolCorrection(side, programID);
            UpdateButtonApply();
        }

        /// <summary>
        /// Grid-line positions and bar centers change with the size, so the scale labels,
        /// checkboxes and status labels are re-placed on every resize.
        /// </summary>
        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);
            AdjustScaleLabels();
            LayoutCheckBoxes();
            LayoutStatusLabels();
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
        /// Builds the nested table layout: a bar chart row with the right chart, the scale labels
        /// and the left chart in that column order. Below it come the all-applied label row and the
        /// apply controls, with an alert row under the whole block. Both charts' click events are
        /// routed to barChart_BarChartClick.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataLoggingUserPreference));
            this.tableControlMain = new TableControl();
            this.rowBarCharts = new RowControl();
            this.columnControl5 = new ColumnControl();
            this.panelMain = new Panel();
            this.tableControl = new TableControl();
            this.rowControlGraph = new RowControl();
            this.columnControl1 = new ColumnControl();
            this.columnControl2 = new ColumnControl();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.columnControl3 = new ColumnControl();
            this.rowControlApplyControls = new RowControl();
            this.columnControl6 = new ColumnControl();
            this.panel1 = new Panel();
            this.panelRight = new Panel();
            this.labelRightApply = new Label();
            this.panelLeft = new Panel();
            this.labelLeftApply = new Label();
            this.buttonApplyAll = new Button();
            this.rowAlerts = new RowControl();
            this.columnControl4 = new ColumnControl();
            this.rowControlLabel = new RowControl();
            this.columnControl7 = new ColumnControl();
            this.labelAllProgramsApplied = new Label();
            this.dataLoggingBarChartRight = new DataLoggingBarChart();
            this.dataLoggingBarChartLeft = new DataLoggingBarChart();
            this.dataLoggingAlert = new DataLoggingAlert();
            this.tableControlMain.SuspendLayout();
            this.rowBarCharts.SuspendLayout();
            this.columnControl5.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.tableControl.SuspendLayout();
            this.rowControlGraph.SuspendLayout();
            this.columnControl1.SuspendLayout();
            this.columnControl2.SuspendLayout();
            this.columnControl3.SuspendLayout();
            this.rowControlApplyControls.SuspendLayout();
            this.columnControl6.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelRight.SuspendLayout();
            this.panelLeft.SuspendLayout();
            this.rowAlerts.SuspendLayout();
            this.columnControl4.SuspendLayout();
            this.rowControlLabel.SuspendLayout();
            this.columnControl7.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableControlMain
            // 
            this.tableControlMain.Controls.Add(this.rowBarCharts);
            this.tableControlMain.Controls.Add(this.rowAlerts);
            resources.ApplyResources(this.tableControlMain, "tableControlMain");
            this.tableControlMain.Name = "tableControlMain";
            this.tableControlMain.Rows.Add(this.rowBarCharts);
            this.tableControlMain.Rows.Add(this.rowAlerts);
            // 
            // rowBarCharts
            // 
            resources.ApplyResources(this.rowBarCharts, "rowBarCharts");
            this.rowBarCharts.Columns.Add(this.columnControl5);
            this.rowBarCharts.Controls.Add(this.columnControl5);
            this.rowBarCharts.Name = "rowBarCharts";
            // 
            // columnControl5
            // 
            resources.ApplyResources(this.columnControl5, "columnControl5");
            this.columnControl5.Controls.Add(this.panelMain);
            this.columnControl5.Name = "columnControl5";
            // 
            // panelMain
            // 
            this.panelMain.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelMain.Controls.Add(this.tableControl);
            resources.ApplyResources(this.panelMain, "panelMain");
            this.panelMain.Name = "panelMain";
            // 
            // tableControl
            // 
            resources.ApplyResources(this.tableControl, "tableControl");
            this.tableControl.Controls.Add(this.rowControlGraph);
            this.tableControl.Controls.Add(this.rowControlLabel);
            this.tableControl.Controls.Add(this.rowControlApplyControls);
            this.tableControl.Name = "tableControl";
            this.tableControl.Rows.Add(this.rowControlGraph);
            this.tableControl.Rows.Add(this.rowControlLabel);
            this.tableControl.Rows.Add(this.rowControlApplyControls);
            // 
            // rowControlGraph
            // 
            resources.ApplyResources(this.rowControlGraph, "rowControlGraph");
            this.rowControlGraph.Columns.Add(this.columnControl1);
            this.rowControlGraph.Columns.Add(this.columnControl2);
            this.rowControlGraph.Columns.Add(this.columnControl3);
            this.rowControlGraph.Controls.Add(this.columnControl1);
            this.rowControlGraph.Controls.Add(this.columnControl2);
            this.rowControlGraph.Controls.Add(this.columnControl3);
            this.rowControlGraph.Name = "rowControlGraph";
            // 
            // columnControl1
            // 
            resources.ApplyResources(this.columnControl1, "columnControl1");
            this.columnControl1.Controls.Add(this.dataLoggingBarChartRight);
            this.columnControl1.Name = "columnControl1";
            // 
            // columnControl2
            // 
            resources.ApplyResources(this.columnControl2, "columnControl2");
            this.columnControl2.Controls.Add(this.label3);
            this.columnControl2.Controls.Add(this.label2);
            this.columnControl2.Controls.Add(this.label1);
            this.columnControl2.Name = "columnControl2";
            this.columnControl2.WidthPixel = 40;
            this.columnControl2.WidthTypInt = 2;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // columnControl3
            // 
            resources.ApplyResources(this.columnControl3, "columnControl3");
            this.columnControl3.Controls.Add(this.dataLoggingBarChartLeft);
            this.columnControl3.Name = "columnControl3";
            // 
            // rowControlApplyControls
            // 
            resources.ApplyResources(this.rowControlApplyControls, "rowControlApplyControls");
            this.rowControlApplyControls.Columns.Add(this.columnControl6);
            this.rowControlApplyControls.Controls.Add(this.columnControl6);
            this.rowControlApplyControls.HeightPixel = 70;
            this.rowControlApplyControls.HeightTypeInt = 2;
            this.rowControlApplyControls.Name = "rowControlApplyControls";
            // 
            // columnControl6
            // 
            resources.ApplyResources(this.columnControl6, "columnControl6");
            this.columnControl6.Controls.Add(this.panel1);
            this.columnControl6.Name = "columnControl6";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.LightGray;
            this.panel1.Controls.Add(this.panelRight);
            this.panel1.Controls.Add(this.panelLeft);
            this.panel1.Controls.Add(this.buttonApplyAll);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // panelRight
            // 
            resources.ApplyResources(this.panelRight, "panelRight");
            this.panelRight.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelRight.BorderColor = System.Drawing.Color.Gray;
            this.panelRight.Controls.Add(this.labelRightApply);
            this.panelRight.Name = "panelRight";
            // 
            // labelRightApply
            // 
            resources.ApplyResources(this.labelRightApply, "labelRightApply");
            this.labelRightApply.Name = "labelRightApply";
            // 
            // panelLeft
            // 
            resources.ApplyResources(this.panelLeft, "panelLeft");
            this.panelLeft.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelLeft.BorderColor = System.Drawing.Color.Gray;
            this.panelLeft.Controls.Add(this.labelLeftApply);
            this.panelLeft.Name = "panelLeft";
            // 
            // labelLeftApply
            // 
            resources.ApplyResources(this.labelLeftApply, "labelLeftApply");
            this.labelLeftApply.Name = "labelLeftApply";
            // 
            // buttonApplyAll
            // 
            resources.ApplyResources(this.buttonApplyAll, "buttonApplyAll");
            this.buttonApplyAll.Name = "buttonApplyAll";
            this.buttonApplyAll.UseVisualStyleBackColor = true;
            // 
            // rowAlerts
            // 
            resources.ApplyResources(this.rowAlerts, "rowAlerts");
            this.rowAlerts.Columns.Add(this.columnControl4);
            this.rowAlerts.Controls.Add(this.columnControl4);
            this.rowAlerts.HeightPixel = 150;
            this.rowAlerts.HeightTypeInt = 2;
            this.rowAlerts.Name = "rowAlerts";
            // 
            // columnControl4
            // 
            resources.ApplyResources(this.columnControl4, "columnControl4");
            this.columnControl4.Controls.Add(this.dataLoggingAlert);
            this.columnControl4.Name = "columnControl4";
            // 
            // rowControlLabel
            // 
            resources.ApplyResources(this.rowControlLabel, "rowControlLabel");
            this.rowControlLabel.Columns.Add(this.columnControl7);
            this.rowControlLabel.Controls.Add(this.columnControl7);
            this.rowControlLabel.HeightPixel = 24;
            this.rowControlLabel.HeightTypeInt = 2;
            this.rowControlLabel.Name = "rowControlLabel";
            // 
            // columnControl7
            // 
            resources.ApplyResources(this.columnControl7, "columnControl7");
            this.columnControl7.Controls.Add(this.labelAllProgramsApplied);
            this.columnControl7.Name = "columnControl7";
            // 
            // labelAllProgramsApplied
            // 
            this.labelAllProgramsApplied.BackColor = System.Drawing.Color.Green;
            resources.ApplyResources(this.labelAllProgramsApplied, "labelAllProgramsApplied");
            this.labelAllProgramsApplied.ForeColor = System.Drawing.Color.White;
            this.labelAllProgramsApplied.Name = "labelAllProgramsApplied";
            // 
            // dataLoggingBarChartRight
            // 
            resources.ApplyResources(this.dataLoggingBarChartRight, "dataLoggingBarChartRight");
            this.dataLoggingBarChartRight.BackColor = System.Drawing.Color.Transparent;
            this.dataLoggingBarChartRight.Name = "dataLoggingBarChartRight";
            this.dataLoggingBarChartRight.BarChartClick += new DataLoggingBarChart.BarChartEventHandler(this.barChart_BarChartClick);
            // 
            // dataLoggingBarChartLeft
            // 
            resources.ApplyResources(this.dataLoggingBarChartLeft, "dataLoggingBarChartLeft");
            this.dataLoggingBarChartLeft.BackColor = System.Drawing.Color.Transparent;
            this.dataLoggingBarChartLeft.Name = "dataLoggingBarChartLeft";
            this.dataLoggingBarChartLeft.BarChartClick += new DataLoggingBarChart.BarChartEventHandler(this.barChart_BarChartClick);
            // 
            // dataLoggingAlert
            // 
            resources.ApplyResources(this.dataLoggingAlert, "dataLoggingAlert");
            this.dataLoggingAlert.LinkedDataLoggingAlerts = null;
            this.dataLoggingAlert.Name = "dataLoggingAlert";
            // 
            // DataLoggingUserPreference
            // 
            this.Controls.Add(this.tableControlMain);
            this.Name = "DataLoggingUserPreference";
            resources.ApplyResources(this, "$this");
            this.tableControlMain.ResumeLayout(false);
            this.rowBarCharts.ResumeLayout(false);
            this.columnControl5.ResumeLayout(false);
            this.panelMain.ResumeLayout(false);
            this.tableControl.ResumeLayout(false);
            this.rowControlGraph.ResumeLayout(false);
            this.columnControl1.ResumeLayout(false);
            this.columnControl2.ResumeLayout(false);
            this.columnControl3.ResumeLayout(false);
            this.rowControlApplyControls.ResumeLayout(false);
            this.columnControl6.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panelRight.ResumeLayout(false);
            this.panelLeft.ResumeLayout(false);
            this.rowAlerts.ResumeLayout(false);
            this.columnControl4.ResumeLayout(false);
            this.rowControlLabel.ResumeLayout(false);
            this.columnControl7.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
