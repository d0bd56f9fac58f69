/*
 * Shows the first fitting page: experience, bass-boost and occlusion sliders plus program,
 * sound-type-tuning and feedback buttons, laid out in rows and columns of a table control. The
 * constructor builds the controls, fills the value-to-text maps, then calls InitControls, which
 * reads the current patient's stored values into slider positions through GetTrackValue, adds or
 * removes columns to suit the hearing-instrument features and options, and logs the starting
 * values. When a slider moves, its position indexes the matching value array, and the result is
 * written to the patient inside a facade command, logged and announced with NotifyFittingChanged.
 * Program changes re-run InitControls, reloads re-run it together with LayoutControls, and resizes
 * re-run LayoutControls only. OnClosing unsubscribes the program-change handler, and Dispose
 * removes the button trigger items registered in the constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;

namespace ZalleRo.FittingApp.Fentanix {
    /// <summary>
    /// First page in <see cref="FormFitting" />
    /// </summary>
    [EventsCaptureFiltering(ExtProviders = true)]
    public class FormInitialFit : FormBase {
        #region --- Fields ---
        /// <summary>
        /// Used in AdjustTrackBars, where it is added once above and once below the label span, so
        /// each track bar ends up 8 pixels taller than its labels reach.
        /// </summary>
        private const int _trackBarPadding = 4;       // padding for trackbar displayed labels (compensate for ticks) [pixels]

        /// <summary>
        /// Designer-built controls: rowControl2 holds the slider columns and rowControl3 the button
        /// columns, and InitControls changes both rows' membership and spacer widths at run time.
        /// </summary>
        private ZalleRo.AppPlatform.Gui.TableControl tableControl1;
        private ZalleRo.AppPlatform.Gui.RowControl rowControl1;
        private ZalleRo.AppPlatform.Gui.RowControl rowControl2;
        private ZalleRo.AppPlatform.Gui.RowControl rowControl3;
        private ZalleRo.AppPlatform.Gui.RowControl rowControl4;
        private ZalleRo.AppPlatform.Gui.ColumnControl columnControl1;
        private ZalleRo.AppPlatform.Gui.ColumnControl columnControl3;
        private ZalleRo.AppPlatform.Gui.ColumnControl columnControl4;
        private ZalleRo.AppPlatform.Gui.ColumnControl columnControl8;
        private ZalleRo.AppPlatform.Gui.CaptionPanel captionPanelSTT;
        private ZalleRo.AppPlatform.Gui.RoundButton buttonFeedback;
        private ZalleRo.AppPlatform.Gui.RoundButton buttonSTT;
        private ZalleRo.AppPlatform.Gui.CaptionPanel captionPanelFeedback;
        private ZalleRo.AppPlatform.Gui.TableControl tableControl2;
        private ZalleRo.AppPlatform.Gui.RowControl rowControl5;
        private ZalleRo.AppPlatform.Gui.ColumnControl columnControl10;
        private ZalleRo.AppPlatform.Gui.ColumnControl columnControl11;
        private ZalleRo.AppPlatform.Gui.PictureBox pictureBoxExperience;
        private ZalleRo.AppPlatform.Gui.TableControl tableControl3;
        private ZalleRo.AppPlatform.Gui.RowControl rowControl6;
        private ZalleRo.AppPlatform.Gui.ColumnControl columnControl12;
        private ZalleRo.AppPlatform.Gui.PictureBox pictureBoxOcclusion;
        private ZalleRo.AppPlatform.Gui.ColumnControl columnControl13;
        private ZalleRo.AppPlatform.Gui.CaptionPanel captionPanelExperience;
        private ZalleRo.AppPlatform.Gui.CaptionPanel captionPanelOcclusion;
        private ZalleRo.AppPlatform.Gui.CaptionPanel captionPanelProgramManager;
        private ZalleRo.AppPlatform.Gui.RoundButton buttonProgramManager;
        private ZalleRo.AppPlatform.Gui.Panel panel1;
        private System.Windows.Forms.Label label7;
        private ZalleRo.AppPlatform.Gui.TrackBar trackBarExperience;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label expTickLabel1;
        private System.Windows.Forms.Label expTickLabel2;
        private System.Windows.Forms.Label expTickLabel3;
        private System.Windows.Forms.Label expTickLabel4;
        private System.Windows.Forms.Label label5;
        private ZalleRo.AppPlatform.Gui.GroupBox groupBox3;
        private ZalleRo.AppPlatform.Gui.TrackBar trackBar1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label6;
        private ZalleRo.AppPlatform.Gui.ColumnControl columnControlExperience;
        private ZalleRo.AppPlatform.Gui.ColumnControl columnControlOcclusion;
        private ZalleRo.AppPlatform.Gui.ColumnControl columnControlPrograms;
        private ZalleRo.AppPlatform.Gui.ColumnControl columnControlSTT;
        private ZalleRo.AppPlatform.Gui.ColumnControl columnControlFeedback;
        private ZalleRo.AppPlatform.Gui.Panel panel3;
        private ZalleRo.AppPlatform.Gui.TrackBar trackBarOcclusion;
        private System.Windows.Forms.Label occTickLabelOff;
        private System.Windows.Forms.Label occTickLabel1;
        private System.Windows.Forms.Label occTickLabel2;
        private System.Windows.Forms.Label occTickLabel3;
        private ZalleRo.AppPlatform.Gui.ColumnControl columnControlBassBoost;
        private ZalleRo.AppPlatform.Gui.CaptionPanel captionPanelBassBoost;
        private ZalleRo.AppPlatform.Gui.TableControl tableControl4;
        private ZalleRo.AppPlatform.Gui.RowControl rowControl7;
        private ZalleRo.AppPlatform.Gui.ColumnControl columnControl15;
        private ZalleRo.AppPlatform.Gui.PictureBox pictureBoxBassBoost;
        private ZalleRo.AppPlatform.Gui.ColumnControl columnControl16;
        private ZalleRo.AppPlatform.Gui.Panel panel2;
        private System.Windows.Forms.Label labelBassBoostSide;
        private ZalleRo.AppPlatform.Gui.TrackBar trackBarBassBoost;
        private System.Windows.Forms.Label boostTickLabelMax;
        private System.Windows.Forms.Label boostTickLabel3;
        private System.Windows.Forms.Label boostTickLabelOff;
        private ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.FALogExtenderProvider faLogExtenderProvider1;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Maps from a stored patient value to the text written to the fitting-action log; a value
        /// missing from a map makes the indexer throw, and the logging methods' catch then skips
        /// that log entry.
        /// </summary>
        private readonly Dictionary<int, string> _experienceNames = new Dictionary<int, string>();
        private readonly Dictionary<int, string> _occlusionNames = new Dictionary<int, string>();
        private readonly Dictionary<int, string> _bassBoostNames = new Dictionary<int, string>();

        /// <summary>
        /// Slider position i stands for value[i], so each array length must equal the bar's Maximum
        /// + 1 (4, 4 and 3). Occlusion runs downwards, so position 0 is 3 and position 3 is 0.
        /// </summary>
        private readonly int[] _experienceValues = new[] { 70, 80, 90, 100 };
        private readonly int[] _occlusionValues = new[] { 3, 2, 1, 0 };
        private readonly int[] _bassBoostValues = new[] { 0, 3, 6 };

        /// <summary>
        /// Not readonly because ScaleControl rescales these paddings whenever the form is scaled.
        /// </summary>
        private int _buttonPadding = 8;     // padding for buttons inside caption panels [pixels]
        private int _picturePadding = 16;   // padding for 'rabbit' and 'turtle' [pixels]
        /// <summary>
        /// Side whose bass boost the slider edits; it stays NotSet when neither side offers the
        /// feature, and it is Both when both sides do.
        /// </summary>
        private Side _bassBoostSide = Side.NotSet;
        #endregion

        #region --- ctor ---
        /// <summary>
        /// Construction based on the current fitting data. 
        /// </summary>
        public FormInitialFit() {
            // Must run first, because every later step reads or changes the designer controls.
            InitializeComponent(); //Added for normal .NET Framework Design

            // The maps must be filled before InitControls, since its final FALogInitialValues call
            // looks values up in them.
            _experienceNames.Add(70, "1");
            _experienceNames.Add(80, "2");
            _experienceNames.Add(90, "3");
            _experienceNames.Add(100, "4");
            _occlusionNames.Add(3, "-3");
            _occlusionNames.Add(2, "-2");
            _occlusionNames.Add(1, "-1");
            _occlusionNames.Add(0, "Off");
            _bassBoostNames.Add(0, "Off");
            _bassBoostNames.Add(3, "+3dB");
            _bassBoostNames.Add(6, "+6dB");

            // Assigning slider values here can raise ValueChanged; the handlers write to the
            // patient only when the snapped tick's value differs from the stored one, for example
            // a stored experience of 84 snaps to 80.
            InitControls();

            AddTriggerItems();

            // ProgramChanged is unsubscribed in OnClosing.
            FittingTools.ProgramChanged += FittingTools_ProgramChanged;
            Reloading += FormInitialFit_Reloading;
        }

        /// <summary>
        /// Retrieve data from CurrentFitting and update controls accordingly.
        /// </summary>
        private void InitControls() {
            trackBarOcclusion.Value = GetTrackValue(_occlusionValues, FittingUtils.CurrentPatient.Occlusion);
            trackBarExperience.Value = GetTrackValue(_experienceValues, FittingUtils.CurrentPatient.ExperienceLevel);

            // Reset on every call so that a program change to an instrument without bass boost
            // leaves NotSet and the column is dropped below.
            _bassBoostSide = Side.NotSet;
            // Without sound type tuning, the two remaining button columns share the row at 50%
            // each. The Contains check keeps repeated calls from removing the column twice.
            if (!GuiOption.STTAvailable && rowControl3.Columns.Contains(columnControlSTT)) {
                columnControlPrograms.WidthPercent = 50;
                columnControlFeedback.WidthPercent = 50;
                rowControl3.Columns.Remove(columnControlSTT);
            }

            if (GuiOption.IsNairobiLike && rowControl2.Columns.Contains(columnControlOcclusion))
                rowControl2.Columns.Remove(columnControlOcclusion);

            // Both sides share one slider and need no side label. A single side shows an L (blue)
            // or R (red) label, but only when more than one side is being fitted.
            if (IsBassBoostAvailable(Side.Left) && IsBassBoostAvailable(Side.Right)) {
                labelBassBoostSide.Visible = false;
                _bassBoostSide = Side.Both;
            } else if (IsBassBoostAvailable(Side.Left)) {
                labelBassBoostSide.Visible = FittingTools.FittingSides.Count > 1;
                labelBassBoostSide.Text = GuiStrings.GetString("SideLabel.L");
                labelBassBoostSide.ForeColor = Color.Blue;
                _bassBoostSide = Side.Left;
            } else if (IsBassBoostAvailable(Side.Right)) {
                labelBassBoostSide.Visible = FittingTools.FittingSides.Count > 1;
                labelBassBoostSide.Text = GuiStrings.GetString("SideLabel.R");
                labelBassBoostSide.ForeColor = Color.Red;
                _bassBoostSide = Side.Right;
            }

            if (_bassBoostSide != Side.NotSet) {
                // Spacers shrink to 1% to make room for a third slider. Removing and re-adding
                // occlusion puts it after the newly added bass-boost column.
                if (!rowControl2.Columns.Contains(columnControlBassBoost)) {
                    columnControl1.WidthPercent = 1;
                    columnControl3.WidthPercent = 1;
                    columnControl4.WidthPercent = 1;
                    columnControl8.WidthPercent = 1;

                    rowControl2.Columns.Add(columnControlBassBoost);
                    if (rowControl2.Columns.Contains(columnControlOcclusion)) {
                        rowControl2.Columns.Remove(columnControlOcclusion);
                        rowControl2.Columns.Add(columnControlOcclusion);
                    }
                }

                trackBarBassBoost.Value = GetTrackValue(_bassBoostValues, FittingUtils.CurrentPatient.GetBassBoost(_bassBoostSide));
            } else {
                // Without bass boost the spacers widen to 7% in both rows, since columnControl4
                // and columnControl8 sit in rowControl3.
                if (rowControl2.Columns.Contains(columnControlBassBoost)) {
                    columnControl1.WidthPercent = 7;
                    columnControl3.WidthPercent = 7;
                    columnControl4.WidthPercent = 7;
                    columnControl8.WidthPercent = 7;

                    rowControl2.Columns.Remove(columnControlBassBoost);
                }
            }

            // Junior mode, meaning any fitting mode other than Standard or Custom, swaps in the
            // alternative caption and label texts.
            if (IsJuniorMode()) {
                captionPanelExperience.Text = GuiStrings.GetString("FormInitialFit.CaptionPanelExperience.JuniorMode");
                label1.Text = GuiStrings.GetString("FormInitialFit.LabelMatchToTarget.JuniorMode");
                label7.Text = GuiStrings.GetString("FormInitialFit.LabelFirstTimeUser.JuniorMode");
            } else {
                captionPanelExperience.Text = GuiStrings.GetString("FormInitialFit.CaptionPanelExperience.StandardMode");
                label1.Text = GuiStrings.GetString("FormInitialFit.LabelMatchToTarget.StandardMode");
                label7.Text = GuiStrings.GetString("FormInitialFit.LabelFirstTimeUser.StandardMode");
            }
            // Three columns remain only when both bass boost and occlusion are gone (spacer,
            // experience, spacer). The 25% spacers then centre the lone experience slider.
            if (rowControl2.Columns.Count == 3) {
                columnControl1.WidthPercent = 25;
                columnControl3.WidthPercent = 25;
            }

            // Runs on every path through InitControls, but FALogInitialValues writes only when the
            // values differ from those last logged.
            FALogInitialValues(); // Action should be logged in all cases
        }

        /// <summary>
        /// Static, so it is shared by all instances: reopening the page with unchanged values logs
        /// nothing new.
        /// </summary>
        static TraceParamDictionary _lastTraceDict = new TraceParamDictionary();
        /// <summary>
        /// Builds one parameter set of the current experience, occlusion and, if available,
        /// bass-boost text, and traces it only when Equals reports a change from the last set. The
        /// stored copy is taken before tracing. Any lookup or tracing exception is swallowed, and
        /// the page carries on.
        /// </summary>
        private void FALogInitialValues() {
            try {
                if (GuiConfig.LogAllFittingActions) {
                    TraceParamDictionary curParamDict = new TraceParamDictionary();
                    curParamDict.Add("Experience/Loudness", _experienceNames[FittingUtils.CurrentPatient.ExperienceLevel]);
                    if (_bassBoostSide != Side.NotSet) {
                        curParamDict.Add("BassBoost", _bassBoostNames[FittingUtils.CurrentPatient.GetBassBoost(_bassBoostSide)]);
                    }
                    curParamDict.Add("Occlusion", _occlusionNames[FittingUtils.CurrentPatient.Occlusion]);

                    if (!curParamDict.Equals(_lastTraceDict)) {
                        _lastTraceDict = new TraceParamDictionary(curParamDict);
                        FALogHelper.TraceCommand(null, "InitialMacroModifierValues", this, curParamDict);
                    }
                }
            }
            catch {}
        }

        /// <summary>
        /// A side with no current selection info counts as lacking bass boost.
        /// </summary>
        private static bool IsBassBoostAvailable(Side side) {
            IHiSelectionInfo selection = FittingUtils.GetCurrentHiSelectionInfo(side);
            return (selection != null) && selection.HasFeature(SelectionFeatureInfo.BassBoost);
        }

        private static bool IsJuniorMode() {
            FittingMode fittingMode = FittingUtils.FacadeRoot.GetPreferencesNode().ActiveFittingMode;
            return (fittingMode != FittingMode.Standard) && (fittingMode != FittingMode.Custom);
        }
        #endregion

        /// <summary>
        /// Runs on resize and reload, because every position here derives from the current control
        /// sizes. The side label is centred horizontally over the bass-boost track bar.
        /// </summary>
        private void LayoutControls() {
            CenterButtonInPanel(captionPanelFeedback);
            CenterButtonInPanel(captionPanelProgramManager);
            CenterButtonInPanel(captionPanelSTT);

            CenterPictureInParent(pictureBoxExperience);
            CenterPictureInParent(pictureBoxOcclusion);
            CenterPictureInParent(pictureBoxBassBoost);

            AdjustTrackBars(trackBarExperience, expTickLabel1, expTickLabel2, expTickLabel3, expTickLabel4);
            AdjustTrackBars(trackBarOcclusion, occTickLabelOff, occTickLabel1, occTickLabel2, occTickLabel3);
            AdjustTrackBars(trackBarBassBoost, boostTickLabelMax, boostTickLabel3, boostTickLabelOff);

            labelBassBoostSide.Left = trackBarBassBoost.Left + trackBarBassBoost.Width / 2 - labelBassBoostSide.Width / 2;
        }

        /// Spread the labels belonging to the track bar SYMMETRICALLY.
        // the first and the last labels are supposed to be directly lined up with the corresponding ticks.
        private static void AdjustTrackBars(Control trackBar, params Control[] ctrls) {
            int firstLabelCenter = ctrls[0].Top + ctrls[0].Height / 2;
            int lastLabelCenter = ctrls[ctrls.Length - 1].Top + ctrls[ctrls.Length - 1].Height / 2;
            int labelStep = (lastLabelCenter - firstLabelCenter) / (ctrls.Length - 1);
            for (int i = 1; i < ctrls.Length - 1; i++) {
                ctrls[i].Top = ctrls[i - 1].Top + ctrls[i - 1].Height / 2 + labelStep - ctrls[i].Height / 2;
            }
            trackBar.Height = ctrls[ctrls.Length - 1].Bottom - ctrls[0].Top + _trackBarPadding * 2;
        }

        /// <summary>
        /// Centres the panel's child at index 1 as a square inside BodyRectangle. Null panels are
        /// skipped.
        /// </summary>
        private void CenterButtonInPanel(CaptionPanel panel) {
            if (panel != null) {
                GuiTools.CenterSquareControl(panel.Controls[1], panel.BodyRectangle, _buttonPadding);
            }
        }

        /// <summary>
        /// Centres the picture as a square within its parent's client area, keeping _picturePadding
        /// on the sides.
        /// </summary>
        private void CenterPictureInParent(Control pict) {
            if (pict != null) {
                GuiTools.CenterSquareControl(pict, pict.Parent.ClientRectangle, _picturePadding);
            }
        }

        /// <summary>
        /// Scales the paddings by the width factor only. Each call multiplies the already scaled
        /// field, so scaling compounds: 8 at 1.25 becomes 10, then 12.5, which Math.Round rounds to
        /// 12.
        /// </summary>
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified) {
            base.ScaleControl(factor, specified);
            float scale = factor.Width;
            _buttonPadding = (int)Math.Round(_buttonPadding * scale);
            _picturePadding = (int)Math.Round(_picturePadding * scale);
        }

        private void FormInitialFit_Resize(object sender, EventArgs e) {
            LayoutControls();
        }

        /// <summary>
        /// Add active controls to trigger items.
        /// </summary>
        private void AddTriggerItems() {
            Commands.AddTriggerItem(Commands.CmdFeedbackManager, buttonFeedback);
            Commands.AddTriggerItem(Commands.CmdSTTInitialFit, buttonSTT);
            Commands.AddTriggerItem(Commands.CmdProgramManager, buttonProgramManager);
        }

        /// <summary>
        /// Remove trigger items.
        /// </summary>
        private void RemoveTriggerItems() {
            Commands.RemoveTriggerItem(Commands.CmdFeedbackManager, buttonFeedback);
            Commands.RemoveTriggerItem(Commands.CmdSTTInitialFit, buttonSTT);
            Commands.RemoveTriggerItem(Commands.CmdProgramManager, buttonProgramManager);
        }

        /// <summary>
        /// Returns the tick index whose value is nearest to val, with ties going to the lower
        /// value. Example: experience 84 lies between 80 and 90, and 4 &lt;= 6 gives index 1; 85
        /// also gives 1. Occlusion 2 is reversed to [0,1,2,3], falls between 1 and 2, and 1 &lt;= 0
        /// fails, giving 2, then 3-2 = 1, and _occlusionValues[1] is 2. The array must be sorted in
        /// one direction.
        /// </summary>
        private static int GetTrackValue(int[] intArr, int val) {
            // Cloned because Array.Reverse works in place and would otherwise flip the shared
            // field array.
            int[] arr = intArr.Clone() as int[];
            int maxIndex = intArr.Length - 1;
            int trackValue = 0;
            bool invert = intArr[0] > intArr[maxIndex]; // in case of "Occlusion"
            if (invert) Array.Reverse(arr);
            // Values outside the range clamp to the nearest end tick.
            if (val <= arr[0]) trackValue = 0;
            else if (val >= arr[maxIndex]) trackValue = maxIndex;
            else {
                int lower = arr[0];
                for (int tickValIndex = 1; tickValIndex <= maxIndex; tickValIndex++) {
                    int upper = arr[tickValIndex];
                    if ((val >= lower) && (val <= upper)) {
                        trackValue = val - lower <= upper - val ? tickValIndex - 1 : tickValIndex;
                        break;
                    }
                    lower = upper;
                }
            }
            if (!invert) return trackValue;
            return maxIndex - trackValue;
        }

        /// <summary>
        /// Does nothing when the position maps to the value already stored, which also stops
        /// reloads from echoing writes back. The log and the write both happen inside the facade
        /// command for both sides, and NotifyFittingChanged runs only after that command is
        /// disposed.
        /// </summary>
        private void trackBarOcclusion_ValueChanged(object sender, EventArgs e) {
            int newOcclusion = _occlusionValues[trackBarOcclusion.Value];
            if (FittingUtils.CurrentPatient.Occlusion != newOcclusion) {
                using (AppCursor.Wait()) {
                    using (new MeasureTime(MeasureTime.Types.OcclusionLevel)) {
                        using (CommonData.FacadeRoot.Command(GUIResource.Command.Occlusion, Side.Both, true)) {
                            FALogOcclusion(newOcclusion);
                            FittingUtils.CurrentPatient.Occlusion = newOcclusion;
                        }
                        FittingTools.NotifyFittingChanged(this);
                    }
                }
            }
        }

        /// <summary>
        /// Logs the new occlusion as its display text from _occlusionNames against the occlusion
        /// track bar; failures are swallowed.
        /// </summary>
        private void FALogOcclusion(int newOcclusionValue) {
            try {
                if (GuiConfig.LogAllFittingActions) {
                    List<TraceParam> traceParams = new List<TraceParam>();
                    traceParams.Add(new TraceParam("Occlusion", new[] { _occlusionNames[newOcclusionValue] }));
                    FALogHelper.TraceCommand((CommandKey)TraceAction.MacroModifierChanged, trackBarOcclusion, traceParams);
                }
            }
            catch {}
        }

        /// <summary>
        /// Same sequence as the occlusion handler, timed under the ExperienceLevel measurement.
        /// </summary>
        private void trackBarExperience_ValueChanged(object sender, EventArgs e) {
            int newExperienceLevel = _experienceValues[trackBarExperience.Value];
            if (FittingUtils.CurrentPatient.ExperienceLevel != newExperienceLevel) {
                using (AppCursor.Wait()) {
                    using (new MeasureTime(MeasureTime.Types.ExperienceLevel)) {
                        using (CommonData.FacadeRoot.Command(GUIResource.Command.ExperienceLevel, Side.Both, true)) {
                            FALogExperience(newExperienceLevel);
                            FittingUtils.CurrentPatient.ExperienceLevel = newExperienceLevel;
                        }
                        FittingTools.NotifyFittingChanged(this);
                    }
                }
            }
        }

        /// <summary>
        /// Logs the new experience level as its display text from _experienceNames; failures are
        /// swallowed.
        /// </summary>
        private void FALogExperience(int newExperienceLevel) {
            try {
                if (GuiConfig.LogAllFittingActions) {
                    List<TraceParam> traceParams = new List<TraceParam>();
                    traceParams.Add(new TraceParam("Experience/Loudness", new[] { _experienceNames[newExperienceLevel] }));
                    FALogHelper.TraceCommand((CommandKey)TraceAction.MacroModifierChanged, trackBarExperience, traceParams);
                }
            }
            catch {}
        }

        /// <summary>
        /// Reads and writes the boost for _bassBoostSide, and the command is scoped to that side
        /// alone. After the write, each side of the current fitting gets OnMPOChanged(side, 0),
        /// skipped when there is no current fitting. The notification names the side rather than
        /// this form.
        /// </summary>
        private void trackBarBassBoost_ValueChanged(object sender, EventArgs e) {
            int newBassBoost = _bassBoostValues[trackBarBassBoost.Value];
            if (FittingUtils.CurrentPatient.GetBassBoost(_bassBoostSide) != newBassBoost) {
                using (AppCursor.Wait()) {
                    using (CommonData.FacadeRoot.Command(GUIResource.Command.BassBoost, _bassBoostSide, true)) {
                        FALogBassBoost(newBassBoost);
                        FittingUtils.CurrentPatient.SetBassBoost(_bassBoostSide, newBassBoost);
                        if (FittingUtils.CurrentFitting != null) {
                            foreach (Side side in FittingUtils.CurrentFitting.Side) {
                                FittingTools.OnMPOChanged(side, 0);
                            }
                        }
                    }
                    FittingTools.NotifyFittingChanged(_bassBoostSide);
                }
            }
        }

        /// <summary>
        /// Logs the new bass boost as its display text from _bassBoostNames; failures are
        /// swallowed.
        /// </summary>
        private void FALogBassBoost(int newBassBoost) {
            try {
                if (GuiConfig.LogAllFittingActions) {
                    List<TraceParam> traceParams = new List<TraceParam>();
                    traceParams.Add(new TraceParam("BassBoost", new[] { _bassBoostNames[newBassBoost] }));
                    FALogHelper.TraceCommand((CommandKey)TraceAction.MacroModifierChanged, trackBarBassBoost, traceParams);
                }
            }
            catch {}
        }

        /// <summary>
        /// A program change can alter feature availability and stored values, so controls and
        /// columns are rebuilt, but layout waits for the next resize.
        /// </summary>
        private void FittingTools_ProgramChanged(object sender, ProgramChangedEventArgs e) {
            InitControls();
        }

        /// <summary>
        /// The screen fade covers both the control rebuild and the relayout.
        /// </summary>
        private void FormInitialFit_Reloading(object sender, EventArgs e) {
            using (ScreenFade.Show(this)) {
                InitControls();
                LayoutControls();
            }
        }

        #region --- GeneralSupport ---
        /// <summary>
        /// Detaches from FittingTools so that a closed page no longer rebuilds its controls on
        /// program changes.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e) {
            base.OnClosing(e);
            FittingTools.ProgramChanged -= FittingTools_ProgramChanged;
        }

        /// <summary>
        /// Removes the trigger items registered in the constructor, before the components are
        /// disposed.
        /// </summary>
        protected override void Dispose(Boolean disposing) {
            if (disposing) {
                RemoveTriggerItems();

                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree: tableControl1 holds rows 1 to 4, row 2 holds the slider columns
        /// between the spacers columnControl1 and columnControl3, and row 3 holds the button
        /// columns between columnControl4 and columnControl8. It also sets the track bar maxima to
        /// 3, 2 and 3 to match the value arrays and wires the ValueChanged and Resize handlers.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInitialFit));
            this.tableControl1 = new ZalleRo.AppPlatform.Gui.TableControl();
            this.rowControl1 = new ZalleRo.AppPlatform.Gui.RowControl();
            this.rowControl2 = new ZalleRo.AppPlatform.Gui.RowControl();
            this.columnControl1 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.columnControlExperience = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.captionPanelExperience = new ZalleRo.AppPlatform.Gui.CaptionPanel();
            this.tableControl2 = new ZalleRo.AppPlatform.Gui.TableControl();
            this.rowControl5 = new ZalleRo.AppPlatform.Gui.RowControl();
            this.columnControl11 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.pictureBoxExperience = new ZalleRo.AppPlatform.Gui.PictureBox();
            this.columnControl10 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.panel1 = new ZalleRo.AppPlatform.Gui.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.expTickLabel4 = new System.Windows.Forms.Label();
            this.expTickLabel3 = new System.Windows.Forms.Label();
            this.expTickLabel2 = new System.Windows.Forms.Label();
            this.expTickLabel1 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.trackBarExperience = new ZalleRo.AppPlatform.Gui.TrackBar();
            this.columnControlBassBoost = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.captionPanelBassBoost = new ZalleRo.AppPlatform.Gui.CaptionPanel();
            this.tableControl4 = new ZalleRo.AppPlatform.Gui.TableControl();
            this.rowControl7 = new ZalleRo.AppPlatform.Gui.RowControl();
            this.columnControl15 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.pictureBoxBassBoost = new ZalleRo.AppPlatform.Gui.PictureBox();
            this.columnControl16 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.panel2 = new ZalleRo.AppPlatform.Gui.Panel();
            this.labelBassBoostSide = new System.Windows.Forms.Label();
            this.trackBarBassBoost = new ZalleRo.AppPlatform.Gui.TrackBar();
            this.boostTickLabelMax = new System.Windows.Forms.Label();
            this.boostTickLabel3 = new System.Windows.Forms.Label();
            this.boostTickLabelOff = new System.Windows.Forms.Label();
            this.columnControlOcclusion = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.captionPanelOcclusion = new ZalleRo.AppPlatform.Gui.CaptionPanel();
            this.tableControl3 = new ZalleRo.AppPlatform.Gui.TableControl();
            this.rowControl6 = new ZalleRo.AppPlatform.Gui.RowControl();
            this.columnControl12 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.pictureBoxOcclusion = new ZalleRo.AppPlatform.Gui.PictureBox();
            this.columnControl13 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.panel3 = new ZalleRo.AppPlatform.Gui.Panel();
            this.trackBarOcclusion = new ZalleRo.AppPlatform.Gui.TrackBar();
            this.occTickLabelOff = new System.Windows.Forms.Label();
            this.occTickLabel1 = new System.Windows.Forms.Label();
            this.occTickLabel2 = new System.Windows.Forms.Label();
            this.occTickLabel3 = new System.Windows.Forms.Label();
            this.columnControl3 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.rowControl3 = new ZalleRo.AppPlatform.Gui.RowControl();
            this.columnControl4 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.columnControlPrograms = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.captionPanelProgramManager = new ZalleRo.AppPlatform.Gui.CaptionPanel();
            this.buttonProgramManager = new ZalleRo.AppPlatform.Gui.RoundButton();
            this.columnControlSTT = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.captionPanelSTT = new ZalleRo.AppPlatform.Gui.CaptionPanel();
            this.buttonSTT = new ZalleRo.AppPlatform.Gui.RoundButton();
            this.columnControlFeedback = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.captionPanelFeedback = new ZalleRo.AppPlatform.Gui.CaptionPanel();
            this.buttonFeedback = new ZalleRo.AppPlatform.Gui.RoundButton();
            this.columnControl8 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.rowControl4 = new ZalleRo.AppPlatform.Gui.RowControl();
            this.groupBox3 = new ZalleRo.AppPlatform.Gui.GroupBox();
            this.trackBar1 = new ZalleRo.AppPlatform.Gui.TrackBar();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.faLogExtenderProvider1 = new ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.FALogExtenderProvider();
            this.tableControl1.SuspendLayout();
            this.rowControl2.SuspendLayout();
            this.columnControlExperience.SuspendLayout();
            this.captionPanelExperience.BeginInit();
            this.captionPanelExperience.SuspendLayout();
            this.tableControl2.SuspendLayout();
            this.rowControl5.SuspendLayout();
            this.columnControl11.SuspendLayout();
            this.pictureBoxExperience.BeginInit();
            this.columnControl10.SuspendLayout();
            this.panel1.SuspendLayout();
            this.trackBarExperience.BeginInit();
            this.columnControlBassBoost.SuspendLayout();
            this.captionPanelBassBoost.BeginInit();
            this.captionPanelBassBoost.SuspendLayout();
            this.tableControl4.SuspendLayout();
            this.rowControl7.SuspendLayout();
            this.columnControl15.SuspendLayout();
            this.pictureBoxBassBoost.BeginInit();
            this.columnControl16.SuspendLayout();
            this.panel2.SuspendLayout();
            this.trackBarBassBoost.BeginInit();
            this.columnControlOcclusion.SuspendLayout();
            this.captionPanelOcclusion.BeginInit();
            this.captionPanelOcclusion.SuspendLayout();
            this.tableControl3.SuspendLayout();
            this.rowControl6.SuspendLayout();
            this.columnControl12.SuspendLayout();
            this.pictureBoxOcclusion.BeginInit();
            this.columnControl13.SuspendLayout();
            this.panel3.SuspendLayout();
            this.trackBarOcclusion.BeginInit();
            this.rowControl3.SuspendLayout();
            this.columnControlPrograms.SuspendLayout();
            this.captionPanelProgramManager.BeginInit();
            this.captionPanelProgramManager.SuspendLayout();
            this.buttonProgramManager.BeginInit();
            this.columnControlSTT.SuspendLayout();
            this.captionPanelSTT.BeginInit();
            this.captionPanelSTT.SuspendLayout();
            this.buttonSTT.BeginInit();
            this.columnControlFeedback.SuspendLayout();
            this.captionPanelFeedback.BeginInit();
            this.captionPanelFeedback.SuspendLayout();
            this.buttonFeedback.BeginInit();
            this.groupBox3.SuspendLayout();
            this.trackBar1.BeginInit();
            this.SuspendLayout();
            // 
            // tableControl1
            // 
            this.tableControl1.Controls.Add(this.rowControl1);
            this.tableControl1.Controls.Add(this.rowControl2);
            this.tableControl1.Controls.Add(this.rowControl3);
            this.tableControl1.Controls.Add(this.rowControl4);
            resources.ApplyResources(this.tableControl1, "tableControl1");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.tableControl1, null);
            this.tableControl1.Name = "tableControl1";
            this.tableControl1.Rows.Add(this.rowControl1);
            this.tableControl1.Rows.Add(this.rowControl2);
            this.tableControl1.Rows.Add(this.rowControl3);
            this.tableControl1.Rows.Add(this.rowControl4);
            // 
            // rowControl1
            // 
            resources.ApplyResources(this.rowControl1, "rowControl1");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.rowControl1, null);
            this.rowControl1.HeightPercent = 3;
            this.rowControl1.HeightTypeInt = 1;
            this.rowControl1.Name = "rowControl1";
            // 
            // rowControl2
            // 
            resources.ApplyResources(this.rowControl2, "rowControl2");
            this.rowControl2.Columns.Add(this.columnControl1);
            this.rowControl2.Columns.Add(this.columnControlExperience);
            this.rowControl2.Columns.Add(this.columnControlBassBoost);
            this.rowControl2.Columns.Add(this.columnControlOcclusion);
            this.rowControl2.Columns.Add(this.columnControl3);
            this.rowControl2.Controls.Add(this.columnControl1);
            this.rowControl2.Controls.Add(this.columnControlExperience);
            this.rowControl2.Controls.Add(this.columnControlBassBoost);
            this.rowControl2.Controls.Add(this.columnControlOcclusion);
            this.rowControl2.Controls.Add(this.columnControl3);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.rowControl2, null);
            this.rowControl2.Name = "rowControl2";
            // 
            // columnControl1
            // 
            resources.ApplyResources(this.columnControl1, "columnControl1");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.columnControl1, null);
            this.columnControl1.Name = "columnControl1";
            this.columnControl1.WidthPercent = 1;
            this.columnControl1.WidthTypInt = 1;
            // 
            // columnControlExperience
            // 
            resources.ApplyResources(this.columnControlExperience, "columnControlExperience");
            this.columnControlExperience.Controls.Add(this.captionPanelExperience);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.columnControlExperience, null);
            this.columnControlExperience.Name = "columnControlExperience";
            // 
            // captionPanelExperience
            // 
            this.captionPanelExperience.ButtonImage = null;
            this.captionPanelExperience.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.captionPanelExperience.Controls.Add(this.tableControl2);
            resources.ApplyResources(this.captionPanelExperience, "captionPanelExperience");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.captionPanelExperience, null);
            this.captionPanelExperience.Name = "captionPanelExperience";
            this.captionPanelExperience.TextHeight = 20;
            // 
            // tableControl2
            // 
            this.tableControl2.Controls.Add(this.rowControl5);
            resources.ApplyResources(this.tableControl2, "tableControl2");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.tableControl2, null);
            this.tableControl2.Name = "tableControl2";
            this.tableControl2.Rows.Add(this.rowControl5);
            // 
            // rowControl5
            // 
            resources.ApplyResources(this.rowControl5, "rowControl5");
            this.rowControl5.Columns.Add(this.columnControl11);
            this.rowControl5.Columns.Add(this.columnControl10);
            this.rowControl5.Controls.Add(this.columnControl11);
            this.rowControl5.Controls.Add(this.columnControl10);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.rowControl5, null);
            this.rowControl5.Name = "rowControl5";
            // 
            // columnControl11
            // 
            resources.ApplyResources(this.columnControl11, "columnControl11");
            this.columnControl11.Controls.Add(this.pictureBoxExperience);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.columnControl11, null);
            this.columnControl11.Name = "columnControl11";
            // 
            // pictureBoxExperience
            // 
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.pictureBoxExperience, null);
            resources.ApplyResources(this.pictureBoxExperience, "pictureBoxExperience");
            this.pictureBoxExperience.Name = "pictureBoxExperience";
            this.pictureBoxExperience.TabStop = false;
            // 
            // columnControl10
            // 
            resources.ApplyResources(this.columnControl10, "columnControl10");
            this.columnControl10.Controls.Add(this.panel1);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.columnControl10, null);
            this.columnControl10.Name = "columnControl10";
            this.columnControl10.WidthPercent = 40;
            this.columnControl10.WidthTypInt = 1;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.expTickLabel4);
            this.panel1.Controls.Add(this.expTickLabel3);
            this.panel1.Controls.Add(this.expTickLabel2);
            this.panel1.Controls.Add(this.expTickLabel1);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.trackBarExperience);
            resources.ApplyResources(this.panel1, "panel1");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.panel1, null);
            this.panel1.Name = "panel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.label1, null);
            this.label1.Name = "label1";
            // 
            // expTickLabel4
            // 
            resources.ApplyResources(this.expTickLabel4, "expTickLabel4");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.expTickLabel4, null);
            this.expTickLabel4.Name = "expTickLabel4";
            // 
            // expTickLabel3
            // 
            resources.ApplyResources(this.expTickLabel3, "expTickLabel3");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.expTickLabel3, null);
            this.expTickLabel3.Name = "expTickLabel3";
            // 
            // expTickLabel2
            // 
            resources.ApplyResources(this.expTickLabel2, "expTickLabel2");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.expTickLabel2, null);
            this.expTickLabel2.Name = "expTickLabel2";
            // 
            // expTickLabel1
            // 
            resources.ApplyResources(this.expTickLabel1, "expTickLabel1");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.expTickLabel1, null);
            this.expTickLabel1.Name = "expTickLabel1";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.label7, null);
            this.label7.Name = "label7";
            // 
            // trackBarExperience
            // 
            resources.ApplyResources(this.trackBarExperience, "trackBarExperience");
            this.trackBarExperience.BorderSize = 5;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.trackBarExperience, null);
            this.trackBarExperience.LargeChange = 4;
            this.trackBarExperience.Maximum = 3;
            this.trackBarExperience.Name = "trackBarExperience";
            this.trackBarExperience.ShowTickHoles = false;
            this.trackBarExperience.TickLength = 4;
            this.trackBarExperience.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.trackBarExperience.ValueChanged += new System.EventHandler(this.trackBarExperience_ValueChanged);
            // 
            // columnControlBassBoost
            // 
            resources.ApplyResources(this.columnControlBassBoost, "columnControlBassBoost");
            this.columnControlBassBoost.Controls.Add(this.captionPanelBassBoost);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.columnControlBassBoost, null);
            this.columnControlBassBoost.Name = "columnControlBassBoost";
            // 
            // captionPanelBassBoost
            // 
            this.captionPanelBassBoost.ButtonImage = null;
            this.captionPanelBassBoost.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.captionPanelBassBoost.Controls.Add(this.tableControl4);
            resources.ApplyResources(this.captionPanelBassBoost, "captionPanelBassBoost");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.captionPanelBassBoost, null);
            this.captionPanelBassBoost.Name = "captionPanelBassBoost";
            this.captionPanelBassBoost.TextHeight = 20;
            // 
            // tableControl4
            // 
            this.tableControl4.Controls.Add(this.rowControl7);
            resources.ApplyResources(this.tableControl4, "tableControl4");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.tableControl4, null);
            this.tableControl4.Name = "tableControl4";
            this.tableControl4.Rows.Add(this.rowControl7);
            // 
            // rowControl7
            // 
            resources.ApplyResources(this.rowControl7, "rowControl7");
            this.rowControl7.Columns.Add(this.columnControl15);
            this.rowControl7.Columns.Add(this.columnControl16);
            this.rowControl7.Controls.Add(this.columnControl15);
            this.rowControl7.Controls.Add(this.columnControl16);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.rowControl7, null);
            this.rowControl7.Name = "rowControl7";
            // 
            // columnControl15
            // 
            resources.ApplyResources(this.columnControl15, "columnControl15");
            this.columnControl15.Controls.Add(this.pictureBoxBassBoost);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.columnControl15, null);
            this.columnControl15.Name = "columnControl15";
            // 
            // pictureBoxBassBoost
            // 
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.pictureBoxBassBoost, null);
            resources.ApplyResources(this.pictureBoxBassBoost, "pictureBoxBassBoost");
            this.pictureBoxBassBoost.Name = "pictureBoxBassBoost";
            this.pictureBoxBassBoost.TabStop = false;
            // 
            // columnControl16
            // 
            resources.ApplyResources(this.columnControl16, "columnControl16");
            this.columnControl16.Controls.Add(this.panel2);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.columnControl16, null);
            this.columnControl16.Name = "columnControl16";
            this.columnControl16.WidthPercent = 40;
            this.columnControl16.WidthTypInt = 1;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.labelBassBoostSide);
            this.panel2.Controls.Add(this.trackBarBassBoost);
            this.panel2.Controls.Add(this.boostTickLabelMax);
            this.panel2.Controls.Add(this.boostTickLabel3);
            this.panel2.Controls.Add(this.boostTickLabelOff);
            resources.ApplyResources(this.panel2, "panel2");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.panel2, null);
            this.panel2.Name = "panel2";
            // 
            // labelBassBoostSide
            // 
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.labelBassBoostSide, null);
            this.labelBassBoostSide.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.labelBassBoostSide, "labelBassBoostSide");
            this.labelBassBoostSide.Name = "labelBassBoostSide";
            // 
            // trackBarBassBoost
            // 
            resources.ApplyResources(this.trackBarBassBoost, "trackBarBassBoost");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.trackBarBassBoost, null);
            this.trackBarBassBoost.LargeChange = 2;
            this.trackBarBassBoost.Maximum = 2;
            this.trackBarBassBoost.Name = "trackBarBassBoost";
            this.trackBarBassBoost.ShowTickHoles = false;
            this.trackBarBassBoost.TickLength = 4;
            this.trackBarBassBoost.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.trackBarBassBoost.ValueChanged += new System.EventHandler(this.trackBarBassBoost_ValueChanged);
            // 
            // boostTickLabelMax
            // 
            resources.ApplyResources(this.boostTickLabelMax, "boostTickLabelMax");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.boostTickLabelMax, null);
            this.boostTickLabelMax.Name = "boostTickLabelMax";
            // 
            // boostTickLabel3
            // 
            resources.ApplyResources(this.boostTickLabel3, "boostTickLabel3");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.boostTickLabel3, null);
            this.boostTickLabel3.Name = "boostTickLabel3";
            // 
            // boostTickLabelOff
            // 
            resources.ApplyResources(this.boostTickLabelOff, "boostTickLabelOff");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.boostTickLabelOff, null);
            this.boostTickLabelOff.Name = "boostTickLabelOff";
            // 
            // columnControlOcclusion
            // 
            resources.ApplyResources(this.columnControlOcclusion, "columnControlOcclusion");
            this.columnControlOcclusion.Controls.Add(this.captionPanelOcclusion);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.columnControlOcclusion, null);
            this.columnControlOcclusion.Name = "columnControlOcclusion";
            // 
            // captionPanelOcclusion
            // 
            this.captionPanelOcclusion.ButtonImage = null;
            this.captionPanelOcclusion.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.captionPanelOcclusion.Controls.Add(this.tableControl3);
            resources.ApplyResources(this.captionPanelOcclusion, "captionPanelOcclusion");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.captionPanelOcclusion, null);
            this.captionPanelOcclusion.Name = "captionPanelOcclusion";
            this.captionPanelOcclusion.TextHeight = 20;
            // 
            // tableControl3
            // 
            this.tableControl3.Controls.Add(this.rowControl6);
            resources.ApplyResources(this.tableControl3, "tableControl3");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.tableControl3, null);
            this.tableControl3.Name = "tableControl3";
            this.tableControl3.Rows.Add(this.rowControl6);
            // 
            // rowControl6
            // 
            resources.ApplyResources(this.rowControl6, "rowControl6");
            this.rowControl6.Columns.Add(this.columnControl12);
            this.rowControl6.Columns.Add(this.columnControl13);
            this.rowControl6.Controls.Add(this.columnControl12);
            this.rowControl6.Controls.Add(this.columnControl13);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.rowControl6, null);
            this.rowControl6.Name = "rowControl6";
            // 
            // columnControl12
            // 
            resources.ApplyResources(this.columnControl12, "columnControl12");
            this.columnControl12.Controls.Add(this.pictureBoxOcclusion);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.columnControl12, null);
            this.columnControl12.Name = "columnControl12";
            // 
            // pictureBoxOcclusion
            // 
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.pictureBoxOcclusion, null);
            resources.ApplyResources(this.pictureBoxOcclusion, "pictureBoxOcclusion");
            this.pictureBoxOcclusion.Name = "pictureBoxOcclusion";
            this.pictureBoxOcclusion.TabStop = false;
            // 
            // columnControl13
            // 
            resources.ApplyResources(this.columnControl13, "columnControl13");
            this.columnControl13.Controls.Add(this.panel3);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.columnControl13, null);
            this.columnControl13.Name = "columnControl13";
            this.columnControl13.WidthPercent = 40;
            this.columnControl13.WidthTypInt = 1;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.trackBarOcclusion);
            this.panel3.Controls.Add(this.occTickLabelOff);
            this.panel3.Controls.Add(this.occTickLabel1);
            this.panel3.Controls.Add(this.occTickLabel2);
            this.panel3.Controls.Add(this.occTickLabel3);
            resources.ApplyResources(this.panel3, "panel3");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.panel3, null);
            this.panel3.MinimumSize = new System.Drawing.Size(105, 0);
            this.panel3.Name = "panel3";
            // 
            // trackBarOcclusion
            // 
            resources.ApplyResources(this.trackBarOcclusion, "trackBarOcclusion");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.trackBarOcclusion, null);
            this.trackBarOcclusion.LargeChange = 4;
            this.trackBarOcclusion.Maximum = 3;
            this.trackBarOcclusion.Name = "trackBarOcclusion";
            this.trackBarOcclusion.ShowTickHoles = false;
            this.trackBarOcclusion.TickLength = 4;
            this.trackBarOcclusion.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.trackBarOcclusion.ValueChanged += new System.EventHandler(this.trackBarOcclusion_ValueChanged);
            // 
            // occTickLabelOff
            // 
            resources.ApplyResources(this.occTickLabelOff, "occTickLabelOff");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.occTickLabelOff, null);
            this.occTickLabelOff.Name = "occTickLabelOff";
            // 
            // occTickLabel1
            // 
            resources.ApplyResources(this.occTickLabel1, "occTickLabel1");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.occTickLabel1, null);
            this.occTickLabel1.Name = "occTickLabel1";
            // 
            // occTickLabel2
            // 
            resources.ApplyResources(this.occTickLabel2, "occTickLabel2");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.occTickLabel2, null);
            this.occTickLabel2.Name = "occTickLabel2";
            // 
            // occTickLabel3
            // 
            resources.ApplyResources(this.occTickLabel3, "occTickLabel3");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.occTickLabel3, null);
            this.occTickLabel3.Name = "occTickLabel3";
            // 
            // columnControl3
            // 
            resources.ApplyResources(this.columnControl3, "columnControl3");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.columnControl3, null);
            this.columnControl3.Name = "columnControl3";
            this.columnControl3.WidthPercent = 1;
            this.columnControl3.WidthTypInt = 1;
            // 
            // rowControl3
            // 
            resources.ApplyResources(this.rowControl3, "rowControl3");
            this.rowControl3.Columns.Add(this.columnControl4);
            this.rowControl3.Columns.Add(this.columnControlPrograms);
            this.rowControl3.Columns.Add(this.columnControlSTT);
            this.rowControl3.Columns.Add(this.columnControlFeedback);
            this.rowControl3.Columns.Add(this.columnControl8);
            this.rowControl3.Controls.Add(this.columnControl4);
            this.rowControl3.Controls.Add(this.columnControlPrograms);
            this.rowControl3.Controls.Add(this.columnControlSTT);
            this.rowControl3.Controls.Add(this.columnControlFeedback);
            this.rowControl3.Controls.Add(this.columnControl8);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.rowControl3, null);
            this.rowControl3.Name = "rowControl3";
            // 
            // columnControl4
            // 
            resources.ApplyResources(this.columnControl4, "columnControl4");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.columnControl4, null);
            this.columnControl4.Name = "columnControl4";
            this.columnControl4.WidthPercent = 1;
            this.columnControl4.WidthTypInt = 1;
            // 
            // columnControlPrograms
            // 
            resources.ApplyResources(this.columnControlPrograms, "columnControlPrograms");
            this.columnControlPrograms.Controls.Add(this.captionPanelProgramManager);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.columnControlPrograms, null);
            this.columnControlPrograms.Name = "columnControlPrograms";
            // 
            // captionPanelProgramManager
            // 
            this.captionPanelProgramManager.ButtonImage = null;
            this.captionPanelProgramManager.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.captionPanelProgramManager.Controls.Add(this.buttonProgramManager);
            resources.ApplyResources(this.captionPanelProgramManager, "captionPanelProgramManager");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.captionPanelProgramManager, null);
            this.captionPanelProgramManager.Name = "captionPanelProgramManager";
            this.captionPanelProgramManager.TextHeight = 20;
            // 
            // buttonProgramManager
            // 
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.buttonProgramManager, "Programs")
            ;
            resources.ApplyResources(this.buttonProgramManager, "buttonProgramManager");
            this.buttonProgramManager.Name = "buttonProgramManager";
            this.buttonProgramManager.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // columnControlSTT
            // 
            resources.ApplyResources(this.columnControlSTT, "columnControlSTT");
            this.columnControlSTT.Controls.Add(this.captionPanelSTT);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.columnControlSTT, null);
            this.columnControlSTT.Name = "columnControlSTT";
            // 
            // captionPanelSTT
            // 
            this.captionPanelSTT.ButtonImage = null;
            this.captionPanelSTT.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.captionPanelSTT.Controls.Add(this.buttonSTT);
            resources.ApplyResources(this.captionPanelSTT, "captionPanelSTT");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.captionPanelSTT, null);
            this.captionPanelSTT.Name = "captionPanelSTT";
            this.captionPanelSTT.TextHeight = 20;
            // 
            // buttonSTT
            // 
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.buttonSTT, "Sound Type Tuning")
            ;
            resources.ApplyResources(this.buttonSTT, "buttonSTT");
            this.buttonSTT.Name = "buttonSTT";
            this.buttonSTT.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // columnControlFeedback
            // 
            resources.ApplyResources(this.columnControlFeedback, "columnControlFeedback");
            this.columnControlFeedback.Controls.Add(this.captionPanelFeedback);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.columnControlFeedback, null);
            this.columnControlFeedback.Name = "columnControlFeedback";
            // 
            // captionPanelFeedback
            // 
            this.captionPanelFeedback.ButtonImage = null;
            this.captionPanelFeedback.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.captionPanelFeedback.Controls.Add(this.buttonFeedback);
            resources.ApplyResources(this.captionPanelFeedback, "captionPanelFeedback");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.captionPanelFeedback, null);
            this.captionPanelFeedback.Name = "captionPanelFeedback";
            this.captionPanelFeedback.TextHeight = 20;
            // 
            // buttonFeedback
            // 
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.buttonFeedback, "Feedback")
            ;
            resources.ApplyResources(this.buttonFeedback, "buttonFeedback");
            this.buttonFeedback.Name = "buttonFeedback";
            this.buttonFeedback.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // columnControl8
            // 
            resources.ApplyResources(this.columnControl8, "columnControl8");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.columnControl8, null);
            this.columnControl8.Name = "columnControl8";
            this.columnControl8.WidthPercent = 1;
            this.columnControl8.WidthTypInt = 1;
            // 
            // rowControl4
            // 
            resources.ApplyResources(this.rowControl4, "rowControl4");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.rowControl4, null);
            this.rowControl4.HeightPercent = 3;
            this.rowControl4.HeightTypeInt = 1;
            this.rowControl4.Name = "rowControl4";
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.BackColor = System.Drawing.Color.Brown;
            this.groupBox3.BorderColor = System.Drawing.Color.Brown;
            this.groupBox3.BorderSize = 1;
            this.groupBox3.Controls.Add(this.trackBar1);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.label6);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.groupBox3, null);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // trackBar1
            // 
            resources.ApplyResources(this.trackBar1, "trackBar1");
            this.trackBar1.ChannelColor = System.Drawing.Color.Brown;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.trackBar1, null);
            this.trackBar1.LargeChange = 4;
            this.trackBar1.Maximum = 3;
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.ShowTickHoles = false;
            this.trackBar1.TickLength = 4;
            this.trackBar1.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.label2, null);
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.label3, null);
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.label4, null);
            this.label4.Name = "label4";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.label6, null);
            this.label6.Name = "label6";
            // 
            // label5
            // 
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.label5, null);
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // faLogExtenderProvider1
            // 
            this.faLogExtenderProvider1.Description = "Form Initial Fit";
            // 
            // FormInitialFit
            // 
            this.Controls.Add(this.tableControl1);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this, null);
            this.Name = "FormInitialFit";
            resources.ApplyResources(this, "$this");
            this.Resize += new System.EventHandler(this.FormInitialFit_Resize);
            this.tableControl1.ResumeLayout(false);
            this.rowControl2.ResumeLayout(false);
            this.columnControlExperience.ResumeLayout(false);
            this.captionPanelExperience.EndInit();
            this.captionPanelExperience.ResumeLayout(false);
            this.tableControl2.ResumeLayout(false);
            this.rowControl5.ResumeLayout(false);
            this.columnControl11.ResumeLayout(false);
            this.pictureBoxExperience.EndInit();
            this.columnControl10.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.trackBarExperience.EndInit();
            this.columnControlBassBoost.ResumeLayout(false);
            this.captionPanelBassBoost.EndInit();
            this.captionPanelBassBoost.ResumeLayout(false);
            this.tableControl4.ResumeLayout(false);
            this.rowControl7.ResumeLayout(false);
            this.columnControl15.ResumeLayout(false);
            this.pictureBoxBassBoost.EndInit();
            this.columnControl16.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.trackBarBassBoost.EndInit();
            this.columnControlOcclusion.ResumeLayout(false);
            this.captionPanelOcclusion.EndInit();
            this.captionPanelOcclusion.ResumeLayout(false);
            this.tableControl3.ResumeLayout(false);
            this.rowControl6.ResumeLayout(false);
            this.columnControl12.ResumeLayout(false);
            this.pictureBoxOcclusion.EndInit();
            this.columnControl13.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.trackBarOcclusion.EndInit();
            this.rowControl3.ResumeLayout(false);
            this.columnControlPrograms.ResumeLayout(false);
            this.captionPanelProgramManager.EndInit();
            this.captionPanelProgramManager.ResumeLayout(false);
            this.buttonProgramManager.EndInit();
            this.columnControlSTT.ResumeLayout(false);
            this.captionPanelSTT.EndInit();
            this.captionPanelSTT.ResumeLayout(false);
            this.buttonSTT.EndInit();
            this.columnControlFeedback.ResumeLayout(false);
            this.captionPanelFeedback.EndInit();
            this.captionPanelFeedback.ResumeLayout(false);
            this.buttonFeedback.EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.trackBar1.EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
