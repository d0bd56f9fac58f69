/*
 * Keeps a feedback test control, a two-sided curve display and per-side feedback canceller
 * checkboxes in step with each side's feedback manager node. OnOpening calls Initialize, which
 * restores the graph-or-picture choice, wires the test control's events, binds each fitting side's
 * curve display to its base program and builds the side-indexed checkbox array. Threshold changes
 * from the test control refresh the curves, checkboxes and recalculate option, while checkbox
 * clicks push the canceller state into the manager. During a test the checkboxes and curve toolbar
 * are disabled and the form re-raises TestStarted and TestTerminated to its own subscribers.
 * Closing unregisters the display and ends the test as cancelled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.GUIResource;
using ZalleRo.AppFramework.Utils;
using ZalleRo.AppPlatform;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppPlatform.HIManager;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;
using CheckBox = ZalleRo.AppPlatform.Gui.CheckBox;
using Panel = ZalleRo.AppPlatform.Gui.Panel;
using PictureBox = ZalleRo.AppPlatform.Gui.PictureBox;

namespace ZalleRo.FittingApp.Fentanix
{
    public class FormFeedback : FormBase
    {
        private TableControl tableControl1;
        private RowControl rowControl1;
        private RowControl rowControl2;
        private ColumnControl columnControl1;
        private ColumnControl columnControl2;
        private ColumnControl columnControl3;
        private BinauralCurveDisplay binauralCurveDisplay;
        private CaptionPanel captionPanelActivation;
        private PictureBox pictureBoxLeft;
        private PictureBox pictureBoxRight;
        private CheckBox checkBoxFCRight;
        private CheckBox checkBoxFCLeft;
        private CaptionPanel captionPanelTest;
        private Panel panelCheckBoxRight;
        private Panel panelCheckBoxLeft;
        private CaptionPanel captionPanelGraph;
        private CheckBox checkBoxRecalculate;
        private FeedbackControl feedbackControl;
        /// <summary>
        /// GuiConfig key for the graph-versus-picture choice; read in Initialize and
        /// captionPanelGraph_ButtonClick, written on every UpdatePanelGraph call.
        /// </summary>
        private String _guiConfigGraphVisible = "Feedback.GraphVisible";
        private RowControl rowControl3;
        private ColumnControl columnControl4;
        private Panel panel1;

        public event EventHandler TestStarted;
        public event EventHandler TestTerminated;

        public FormFeedback()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            UpdateThemeColors();
            GuiTheme.Changed += GuiTheme_Changed;
        }

        /// <summary>
        /// Side.NotSet here means no threshold has changed, which UpdateRecalculateCheckBox treats
        /// as the case that disables and unchecks the recalculate option.
        /// </summary>
        public Side SideThresholdChanged { get { return feedbackControl.SideThresholdChanged; } }

        /// <summary>
        /// When not cancelling, the fitting is recalculated before the test control ends the test;
        /// the argument is the inverse of the recalculate checkbox, so a checked box passes false.
        /// </summary>
        public void EndTest(Boolean cancel) {
            if (!cancel) {
                feedbackControl.RecalculateFitting(!checkBoxRecalculate.Checked);
            }
            feedbackControl.EndTest(cancel);
        }

        /// <summary>
        /// Compares the threshold origin string with the description text of
        /// FBThresholdType.Measured, and only for the side currently selected in the test control.
        /// </summary>
        public bool IsMeasuredFBThresholdApplied {
            get {
                return (FeedbackManager.FeedbackThresholdOrigin.Value == EnumDescription.GetDescription(FBThresholdType.Measured));
            }
        }

        public bool RecalculateCheckBoxChecked {
            get {
                return checkBoxRecalculate.Checked;
            }
        }

        #region overrides
        protected override void OnOpening(EventArgs e)
        {
            base.OnOpening(e);
            Initialize();
        }

        /// <summary>
        /// The display is unregistered and disposed before EndTest(true), which ends the test
        /// without recalculating the fitting.
        /// </summary>
        protected override void OnClosed(EventArgs e) {
            binauralCurveDisplay.Unregister();
            binauralCurveDisplay.Dispose();
            EndTest(true);
            base.OnClosed(e);
        }

        protected override void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                // Detaches from the static theme event so the disposed form is no longer
                // referenced or called back.
                GuiTheme.Changed -= GuiTheme_Changed;
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// The test control's handlers are attached after its Initialize call, so events raised
        /// inside that call do not reach this form; InitPanelActivation runs last and creates
        /// _checkBoxFCActivate, which UpdatePanelActivation needs.
        /// </summary>
        private void Initialize() {

            UpdatePanelGraph(GuiConfig.GetBoolValue(_guiConfigGraphVisible,false));

            UpdateRecalculateCheckBox();

            feedbackControl.Initialize();
            feedbackControl.ThresholdChanged += feedbackControl_ThresholdChanged;
            feedbackControl.TestStarted += feedbackControl_TestStarted;
            feedbackControl.TestTerminated += feedbackControl_TestTerminated;

            InitCurveDisplay();
            InitPanelActivation();
        }

        /// <summary>
        /// Resolved again on each access from the side selected in the test control, so it follows
        /// selection changes.
        /// </summary>
        private IFeedbackManagerNode FeedbackManager { get { return GetFeedbackManager(SelectedSide); } }

        private IFeedbackManagerNode GetFeedbackManager(Side side) {
            return FittingTools.GetCurrentFitting(side).GetInSituNode().FeedbackManagerNode;
        }

        private Side SelectedSide { get { return feedbackControl.SelectedSide; } }

        /// <summary>
        /// Fetches the current fitting twice, first for its base program id and then to look up the
        /// program node with that id.
        /// </summary>
        private IProgramNode BaseProgram(Side side) {
            return FittingTools.GetCurrentFitting(side).GetProgramNode(FittingTools.GetCurrentFitting(side).BaseProgramId);
        }

        private CurveDisplayControl[] CurveDisplay {
            get { return binauralCurveDisplay.CurveDisplay; }
        }

        /// <summary>
        /// RegisterFeedback supplies the per-side curve controls, indexed by casting Side to Int32;
        /// CurveChanged is only handled when the IsFeedbackThresholdCurveSelectable setting is
        /// true.
        /// </summary>
        private void InitCurveDisplay() {
            _curveDisplay = binauralCurveDisplay.RegisterFeedback();

            foreach (Side s in FittingTools.FittingSides) {
                _curveDisplay[(Int32)s].Program = BaseProgram(s);
                _curveDisplay[(Int32)s].ShowGraphs = true;
                if (GuiConfig.GetBoolValue("IsFeedbackThresholdCurveSelectable", false)) {
                    _curveDisplay[(Int32)s].CurveChanged += FormFeedback_CurveChanged;
                }
            }
        }

        /// <summary>
        /// The array lists the left box first, so (Int32)side must give Left and Right as 0 and 1
        /// for the right box to be picked; the loop runs over all sides, not just fitting sides.
        /// </summary>
        private void InitPanelActivation() {
            captionPanelActivation.Text = GuiOption.StringFeedbackCanceler;
            _checkBoxFCActivate = new CheckBox[] { checkBoxFCLeft, checkBoxFCRight };
            foreach (ESide eSide in Side.Sides) {
                Side side = (Side)eSide;
                IFittingNode f = FittingTools.GetCurrentFitting(side);
                // The side is kept in Tag so the one shared CheckedChanged handler knows which
                // manager to update.
                _checkBoxFCActivate[(Int32)side].Tag = side;
                if (f != null) {
                    // A box is usable once a threshold is applied or the manager supports
                    // estimated thresholds; Checked is set before the handler is attached, so
                    // loading the state does not write it back.
                    _checkBoxFCActivate[(Int32)side].Enabled = GetFeedbackManager(side).IsFeedbackThresholdApplied || GetFeedbackManager(side).SupportsEstimatedFeedbackThresholds();
                    _checkBoxFCActivate[(Int32)side].Checked = GetFeedbackManager(side).IsFeedbackCancellerEnabled;
                    _checkBoxFCActivate[(Int32)side].CheckedChanged += checkBoxFCActivate_CheckedChanged;
                } else {
                    // A side without a current fitting keeps a disabled box and never gets the
                    // handler.
                    _checkBoxFCActivate[(Int32)side].Enabled = false;
                }
            }
        }

        /// <summary>
        /// Recomputes enablement and checked state from the managers for the fitting sides only;
        /// called after threshold changes, curve choices and test end.
        /// </summary>
        private void UpdatePanelActivation()
        {
            foreach (Side s in FittingTools.FittingSides) {
                _checkBoxFCActivate[(Int32)s].Enabled = GetFeedbackManager(s).IsFeedbackThresholdApplied || GetFeedbackManager(s).SupportsEstimatedFeedbackThresholds();
                _checkBoxFCActivate[(Int32)s].Checked = GetFeedbackManager(s).IsFeedbackCancellerEnabled;
            }
        }

        /// <summary>
        /// Only the selected side's feedback threshold and detected tone curves are redrawn.
        /// </summary>
        private void UpdateCurveDisplay() {
            _curveDisplay[(Int32)SelectedSide].Update(DisplayCurveType.FeedbackThresholdCurve);
            _curveDisplay[(Int32)SelectedSide].Update(DisplayCurveType.DetectedToneCurve);
        }

        private void UpdateValues() {
            UpdateCurveDisplay();
            UpdatePanelActivation();
            UpdateRecalculateCheckBox();
        }

        private void UpdateThemeColors() {
            Color c = GuiTheme.Current.GetColor(ThemeColors.Background);
            pictureBoxLeft.BackColor = c;
            pictureBoxRight.BackColor = c;
            panelCheckBoxLeft.BackColor = c;
            panelCheckBoxRight.BackColor = c;
        }

        /// <summary>
        /// The choice is persisted first; showing adds the curve display to the caption panel,
        /// hiding removes it and shows a centered background image, and the Contains checks make
        /// repeated calls harmless.
        /// </summary>
        private void UpdatePanelGraph(Boolean showGraph) {
            GuiConfig.SetValue(_guiConfigGraphVisible, showGraph);
            if (showGraph) {
                captionPanelGraph.ButtonImage = GuiTools.GetImage("ImagesMisc.var_bild.png");
                captionPanelGraph.BackgroundImage = null;
                if (!captionPanelGraph.Controls.Contains(binauralCurveDisplay)) {
                    captionPanelGraph.Controls.Add(binauralCurveDisplay);
                }
            } else {
                captionPanelGraph.ButtonImage = GuiTools.GetImage("ImagesMisc.var_kurve.png");
                captionPanelGraph.BackgroundImage = GuiTools.GetImage("ImagesMisc.feedback.png");
                captionPanelGraph.ImageDrawMode = ImageDrawMode.Centered;
                if (captionPanelGraph.Controls.Contains(binauralCurveDisplay)) {
                    captionPanelGraph.Controls.Remove(binauralCurveDisplay);
                }
            }
        }

        /// <summary>
        /// A resource manager on the form type supplies the default label. When a threshold
        /// changed, the box is enabled and checked unless the test control reports tuning. Example:
        /// if only the left side changed and FittingSides.ToSide() differs from Left, the
        /// left-specific text is used; if the changed side equals FittingSides.ToSide(), the
        /// default text is used.
        /// </summary>
        private void UpdateRecalculateCheckBox() {
            System.Resources.ResourceManager Reso_Mgr = new System.Resources.ResourceManager(typeof(FormFeedback));
            if (feedbackControl.SideThresholdChanged != Side.NotSet) {
                checkBoxRecalculate.Enabled = true;
                checkBoxRecalculate.Checked = !feedbackControl.HasTuning;
                if (FittingTools.FittingSides.ToSide() == feedbackControl.SideThresholdChanged) {
                    checkBoxRecalculate.Text = Reso_Mgr.GetString("checkBoxRecalculate.Text");
                } else if (feedbackControl.SideThresholdChanged == Side.Left) {
                    checkBoxRecalculate.Text = GuiStrings.GetString("FeedbackMeasurement.checkBoxRecalculate.TextLeft");
                } else if (feedbackControl.SideThresholdChanged == Side.Right) {
                    checkBoxRecalculate.Text = GuiStrings.GetString("FeedbackMeasurement.checkBoxRecalculate.TextRight");
                } else {
                    checkBoxRecalculate.Text = Reso_Mgr.GetString("checkBoxRecalculate.Text");
                }
            } else {
                checkBoxRecalculate.Enabled = false;
                checkBoxRecalculate.Checked = false;
                checkBoxRecalculate.Text = Reso_Mgr.GetString("checkBoxRecalculate.Text");
            }
        }

        private void FormFeedback_CurveChanged(object sender, CurveEventArgs e) {
            // Choosing a curve applies it as a measured threshold for the side whose display raised
            // it, which can enable the canceller checkbox and the recalculate option.
            Side side = SelectedSide;
            // The sender is matched by reference against each side's display; if none matches, the
            // side selected in the test control is used.
            foreach (Side s in FittingTools.FittingSides) {
                if (ReferenceEquals(sender, _curveDisplay[(Int32)s])) {
                    side = s;
                }
            }
            GetFeedbackManager(side).SetFeedbackThreshold(e.Curve, FBThresholdType.Measured);
            UpdatePanelActivation();
            UpdateRecalculateCheckBox();
        }        

        /// <summary>
        /// The facade flag for FeedbackManExp is set on the side before the manager is changed;
        /// then the selected side's curves are refreshed and the test control is told which side
        /// changed. Logging sits in an empty catch, so a logging failure leaves the toggle applied.
        /// </summary>
        private void checkBoxFCActivate_CheckedChanged(object sender, EventArgs e) {
            CheckBox checkBox = sender as CheckBox;
            Side side = (Side)checkBox.Tag;
            CommonData.FacadeRoot.SetFlags(Command.FeedbackManExp, side);
            GetFeedbackManager(side).SetFeedbackCancellerEnable(checkBox.Checked);
            UpdateCurveDisplay();
            feedbackControl.NotifyFeedbackChanged(side);
            try {
                if (GuiConfig.LogAllFittingActions) {
                    List<TraceParam> tp = new List<TraceParam>();
                    tp.Add(new TraceParam("FeedbackCancellerEnabled", new String[] { checkBox.Checked.ToString() }));
                    tp.Add(new TraceParam("Side", new String[] { side.ToString() }));
                    FALogHelper.TraceCommand((CommandKey)TraceAction.FeedbackManager, sender as Control, tp);
                }
            }
            catch { }
        }

        private void GuiTheme_Changed(Object sender, EventArgs e)
        {
            UpdateThemeColors();
        }

        /// <summary>
        /// Flips the stored value; the log entry reports the resulting view by checking whether the
        /// curve display is now inside the caption panel.
        /// </summary>
        private void captionPanelGraph_ButtonClick(object sender, EventArgs e) {
            UpdatePanelGraph(!GuiConfig.GetBoolValue(_guiConfigGraphVisible,false));
            try {
                if (GuiConfig.LogAllFittingActions) {
                    List<TraceParam> tp = new List<TraceParam>();
                    tp.Add(new TraceParam("DisplayViewType", new String[] { captionPanelGraph.Controls.Contains(binauralCurveDisplay) ? "Curves" : "Picture" }));
                    FALogHelper.TraceCommand((CommandKey)TraceAction.FeedbackManager, captionPanelGraph, tp);
                }
            } catch { }
        }

        private void feedbackControl_ThresholdChanged(object sender, EventArgs e) {
            UpdateValues();
        }

        private void feedbackControl_TestStarted(Object sender, EventArgs e) {
            // Both canceller checkboxes are disabled during a test; TestTerminated re-enables
            // them through UpdatePanelActivation.
            checkBoxFCLeft.Enabled = false;
            checkBoxFCRight.Enabled = false;
            // The curve toolbar is disabled together with the checkboxes;
            // feedbackControl_TestTerminated re-enables it.
            binauralCurveDisplay.CurveDisplayToolBar.Enabled = false;
            if (TestStarted != null) {
                TestStarted(sender, e);
            }
        }

        /// <summary>
        /// Checkbox state is recomputed from the managers rather than restored, then the event is
        /// forwarded with the test control's original sender.
        /// </summary>
        private void feedbackControl_TestTerminated(Object sender, EventArgs e) {
            binauralCurveDisplay.CurveDisplayToolBar.Enabled = true;
            UpdatePanelActivation();
            if (TestTerminated != null) {
                TestTerminated(sender, e);
            }
        }

        #region Designer

        private System.ComponentModel.Container components;
        /// <summary>
        /// Both arrays stay null until Initialize runs from OnOpening; handlers and update methods
        /// index them by (Int32)Side.
        /// </summary>
        private CurveDisplayControl[] _curveDisplay;
        private CheckBox[] _checkBoxFCActivate;

        /// <summary>
        /// Lays out three rows: the graph caption panel, a 200-pixel row with the test panel and
        /// canceller panel side by side, and a 30-pixel row holding the recalculate checkbox.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFeedback));
            this.tableControl1 = new ZalleRo.AppPlatform.Gui.TableControl();
            this.rowControl1 = new ZalleRo.AppPlatform.Gui.RowControl();
            this.columnControl1 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.captionPanelGraph = new ZalleRo.AppPlatform.Gui.CaptionPanel();
            this.binauralCurveDisplay = new BinauralCurveDisplay();
            this.rowControl2 = new ZalleRo.AppPlatform.Gui.RowControl();
            this.columnControl2 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.captionPanelTest = new ZalleRo.AppPlatform.Gui.CaptionPanel();
            this.feedbackControl = new FeedbackControl();
            this.columnControl3 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.captionPanelActivation = new ZalleRo.AppPlatform.Gui.CaptionPanel();
            this.panel1 = new ZalleRo.AppPlatform.Gui.Panel();
            this.pictureBoxRight = new ZalleRo.AppPlatform.Gui.PictureBox();
            this.panelCheckBoxRight = new ZalleRo.AppPlatform.Gui.Panel();
            this.checkBoxFCRight = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.pictureBoxLeft = new ZalleRo.AppPlatform.Gui.PictureBox();
            this.panelCheckBoxLeft = new ZalleRo.AppPlatform.Gui.Panel();
            this.checkBoxFCLeft = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.rowControl3 = new ZalleRo.AppPlatform.Gui.RowControl();
            this.columnControl4 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.checkBoxRecalculate = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.tableControl1.SuspendLayout();
            this.rowControl1.SuspendLayout();
            this.columnControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.captionPanelGraph)).BeginInit();
            this.captionPanelGraph.SuspendLayout();
            this.rowControl2.SuspendLayout();
            this.columnControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.captionPanelTest)).BeginInit();
            this.captionPanelTest.SuspendLayout();
            this.columnControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.captionPanelActivation)).BeginInit();
            this.captionPanelActivation.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRight)).BeginInit();
            this.panelCheckBoxRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLeft)).BeginInit();
            this.panelCheckBoxLeft.SuspendLayout();
            this.rowControl3.SuspendLayout();
            this.columnControl4.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableControl1
            // 
            resources.ApplyResources(this.tableControl1, "tableControl1");
            this.tableControl1.Controls.Add(this.rowControl1);
            this.tableControl1.Controls.Add(this.rowControl2);
            this.tableControl1.Controls.Add(this.rowControl3);
            this.tableControl1.Name = "tableControl1";
            this.tableControl1.Rows.Add(this.rowControl1);
            this.tableControl1.Rows.Add(this.rowControl2);
            this.tableControl1.Rows.Add(this.rowControl3);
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
            this.columnControl1.Controls.Add(this.captionPanelGraph);
            this.columnControl1.Name = "columnControl1";
            // 
            // captionPanelGraph
            // 
            this.captionPanelGraph.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.captionPanelGraph, "captionPanelGraph");
            this.captionPanelGraph.BorderVisibility = ZalleRo.AppPlatform.Gui.BorderVisibility.None;
            this.captionPanelGraph.ButtonVisible = true;
            this.captionPanelGraph.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.captionPanelGraph.Controls.Add(this.binauralCurveDisplay);
            this.captionPanelGraph.Name = "captionPanelGraph";
            this.captionPanelGraph.TextHeight = 20;
            this.captionPanelGraph.ButtonClick += new System.EventHandler(this.captionPanelGraph_ButtonClick);
            // 
            // binauralCurveDisplay
            // 
            resources.ApplyResources(this.binauralCurveDisplay, "binauralCurveDisplay");
            this.binauralCurveDisplay.Name = "binauralCurveDisplay";
            // 
            // rowControl2
            // 
            resources.ApplyResources(this.rowControl2, "rowControl2");
            this.rowControl2.Columns.Add(this.columnControl2);
            this.rowControl2.Columns.Add(this.columnControl3);
            this.rowControl2.Controls.Add(this.columnControl2);
            this.rowControl2.Controls.Add(this.columnControl3);
            this.rowControl2.HeightPixel = 200;
            this.rowControl2.HeightTypeInt = ((short)(2));
            this.rowControl2.Name = "rowControl2";
            // 
            // columnControl2
            // 
            resources.ApplyResources(this.columnControl2, "columnControl2");
            this.columnControl2.Controls.Add(this.captionPanelTest);
            this.columnControl2.Name = "columnControl2";
            // 
            // captionPanelTest
            // 
            resources.ApplyResources(this.captionPanelTest, "captionPanelTest");
            this.captionPanelTest.ButtonImage = null;
            this.captionPanelTest.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.captionPanelTest.Controls.Add(this.feedbackControl);
            this.captionPanelTest.EnableNumbering = true;
            this.captionPanelTest.Name = "captionPanelTest";
            this.captionPanelTest.TextHeight = 20;
            // 
            // feedbackControl
            // 
            resources.ApplyResources(this.feedbackControl, "feedbackControl");
            this.feedbackControl.Name = "feedbackControl";
            // 
            // columnControl3
            // 
            resources.ApplyResources(this.columnControl3, "columnControl3");
            this.columnControl3.Controls.Add(this.captionPanelActivation);
            this.columnControl3.Name = "columnControl3";
            // 
            // captionPanelActivation
            // 
            resources.ApplyResources(this.captionPanelActivation, "captionPanelActivation");
            this.captionPanelActivation.ButtonImage = null;
            this.captionPanelActivation.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.captionPanelActivation.Controls.Add(this.panel1);
            this.captionPanelActivation.EnableNumbering = true;
            this.captionPanelActivation.Name = "captionPanelActivation";
            this.captionPanelActivation.TextHeight = 20;
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.pictureBoxRight);
            this.panel1.Controls.Add(this.panelCheckBoxRight);
            this.panel1.Controls.Add(this.pictureBoxLeft);
            this.panel1.Controls.Add(this.panelCheckBoxLeft);
            this.panel1.Name = "panel1";
            // 
            // pictureBoxRight
            // 
            resources.ApplyResources(this.pictureBoxRight, "pictureBoxRight");
            this.pictureBoxRight.Name = "pictureBoxRight";
            this.pictureBoxRight.TabStop = false;
            // 
            // panelCheckBoxRight
            // 
            this.panelCheckBoxRight.BackColor = System.Drawing.Color.Silver;
            this.panelCheckBoxRight.Controls.Add(this.checkBoxFCRight);
            resources.ApplyResources(this.panelCheckBoxRight, "panelCheckBoxRight");
            this.panelCheckBoxRight.Name = "panelCheckBoxRight";
            // 
            // checkBoxFCRight
            // 
            this.checkBoxFCRight.BoxSize = new System.Drawing.Size(16, 16);
            resources.ApplyResources(this.checkBoxFCRight, "checkBoxFCRight");
            this.checkBoxFCRight.Name = "checkBoxFCRight";
            // 
            // pictureBoxLeft
            // 
            resources.ApplyResources(this.pictureBoxLeft, "pictureBoxLeft");
            this.pictureBoxLeft.Name = "pictureBoxLeft";
            this.pictureBoxLeft.TabStop = false;
            // 
            // panelCheckBoxLeft
            // 
            resources.ApplyResources(this.panelCheckBoxLeft, "panelCheckBoxLeft");
            this.panelCheckBoxLeft.BackColor = System.Drawing.Color.Silver;
            this.panelCheckBoxLeft.Controls.Add(this.checkBoxFCLeft);
            this.panelCheckBoxLeft.Name = "panelCheckBoxLeft";
            // 
            // checkBoxFCLeft
            // 
            resources.ApplyResources(this.checkBoxFCLeft, "checkBoxFCLeft");
            this.checkBoxFCLeft.BoxSize = new System.Drawing.Size(16, 16);
            this.checkBoxFCLeft.Name = "checkBoxFCLeft";
            // 
            // rowControl3
            // 
            resources.ApplyResources(this.rowControl3, "rowControl3");
            this.rowControl3.Columns.Add(this.columnControl4);
            this.rowControl3.Controls.Add(this.columnControl4);
            this.rowControl3.HeightPixel = 30;
            this.rowControl3.HeightTypeInt = ((short)(2));
            this.rowControl3.Name = "rowControl3";
            // 
            // columnControl4
            // 
            resources.ApplyResources(this.columnControl4, "columnControl4");
            this.columnControl4.Controls.Add(this.checkBoxRecalculate);
            this.columnControl4.Name = "columnControl4";
            // 
            // checkBoxRecalculate
            // 
            resources.ApplyResources(this.checkBoxRecalculate, "checkBoxRecalculate");
            this.checkBoxRecalculate.Name = "checkBoxRecalculate";
            // 
            // FormFeedback
            // 
            this.Controls.Add(this.tableControl1);
            this.Name = "FormFeedback";
            resources.ApplyResources(this, "$this");
            this.tableControl1.ResumeLayout(false);
            this.rowControl1.ResumeLayout(false);
            this.columnControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.captionPanelGraph)).EndInit();
            this.captionPanelGraph.ResumeLayout(false);
            this.rowControl2.ResumeLayout(false);
            this.columnControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.captionPanelTest)).EndInit();
            this.captionPanelTest.ResumeLayout(false);
            this.columnControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.captionPanelActivation)).EndInit();
            this.captionPanelActivation.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRight)).EndInit();
            this.panelCheckBoxRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLeft)).EndInit();
            this.panelCheckBoxLeft.ResumeLayout(false);
            this.rowControl3.ResumeLayout(false);
            this.columnControl4.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
