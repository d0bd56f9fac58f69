/*
 * Runs a fine-tuning dialog in which the user picks a program, a sound type and a problem, and
 * then applies or undoes the matching solution on the selected sides. Each side's work goes
 * through the IAutomaticFineTuning of that side's selected program, and GetAFT caches it in _aft
 * so the hint handlers stay attached to the current instance. OnOpening sets up the panel type and
 * the controls, then subscribes to FittingTools and CommonData events, and OnClosing removes them
 * again. A selection change runs down a chain: the sound type is refreshed, then the problem list,
 * then the solution, and finally the enabled state of the Apply and Undo buttons. Hovering over
 * Apply or Undo shows a description of the change on the curve displays, and two timers keep that
 * text up or hide it.
 */
namespace ZalleRo.FittingApp.Fentanix
{
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraTreeList.Nodes;
    using ZalleRo.AppFramework;
    using ZalleRo.AppFramework.BusinessTypes;
    using ZalleRo.AppFramework.GUIResource;
    using ZalleRo.AppFramework.Utils;
    using ZalleRo.AppPlatform.Facade;
    using ZalleRo.AppPlatform.Gui;
    using ZalleRo.AppPlatform.GuiFramework;
    using ZalleRo.AppPlatform.Hipi;
    using ZalleRo.AppPlatform.HIManager;
    using ZalleRo.AppPlatform.IAcP;
    using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// The attribute argument and the IGuiSnapshotSupport members let the hosting framework treat
    /// this form specially; the snapshot members name the properties and commands it records.
    /// </summary>
    [WizardVariation(true)]
    public class FormAFT : FormBase, IGuiSnapshotSupport
    {
        private ZalleRo.AppPlatform.Gui.Button buttonApply;
        private ZalleRo.AppPlatform.Gui.Button buttonUndo;
        private IContainer components = null;
        private ColumnControl columnControl1;
        private ColumnControl columnControl11;
        private ColumnControl columnControl12;
        private ColumnControl columnControl13;
        private ColumnControl columnControl15;
        private ColumnControl columnControl16;
        private ColumnControl columnControl17;
        private ColumnControl columnControl18;
        private ColumnControl columnControl19;
        private ColumnControl columnControl20;
        private ColumnControl columnControl3;
        private ColumnControl columnControl4;
        private ColumnControl columnControl5;
        private ColumnControl columnControl6;
        private ColumnControl columnControlMedia;
        private TreeListColumn treeListColumn2;
        /// <summary>
        /// Filled by InitCurveDisplay from BinauralCurveDisplay.Register and indexed by (int)side.
        /// It must be set before UpdateCurveDisplay or UpdateSoundDisplay runs.
        /// </summary>
        private CurveDisplayControl[] _curveDisplay;
        /// <summary>
        /// Holds the sides the user last chose. CheckSides uses it to put a side back into the
        /// shared selection once that side again has a selected program.
        /// </summary>
        private readonly SideCollection _oldSelection;
        /// <summary>
        /// Set by UpdateSelectedProgram from the AFT's automatic program lookup, and forced to true
        /// when that lookup finds no program.
        /// </summary>
        private bool _single;
        /// <summary>
        /// Records the coupling checkbox state at the last Apply. UpdateApplyButtons enables Undo
        /// only while the checkbox still matches it.
        /// </summary>
        private bool _actCouplingChecked;
        /// <summary>
        /// Keeps the global MPO-changed-message setting from before the Curves panel suppressed it.
        /// The setting is restored from here on switching to Picture or on Dispose.
        /// </summary>
        private bool _dontShowMpoChangedMessageState;
        private ISolutionInfo _selectedSolution;
        /// <summary>
        /// Starts as programSelectorControl. InitControls may replace it with a WizProgramSelector,
        /// so every program access goes through this field and not through the designer control.
        /// </summary>
        private IProgramSelector programSelector;
        /// <summary>
        /// Captured in the constructor while programSelectorControl is still attached. InitControls
        /// uses it to swap the selector or to remove the selector's column.
        /// </summary>
        private readonly Control programSelectorParent;
        /// <summary>
        /// Two slots indexed by (int)side. They remember which AFT instance has this form's hint
        /// handlers attached.
        /// </summary>
        private readonly IAutomaticFineTuning[] _aft;
        /// <summary>
        /// Timer interval used while polling whether the mouse is still over Apply or Undo.
        /// </summary>
        private const int modificationInfoShowCheckTime = 200;
        /// <summary>
        /// Timer interval used while the "change applied" notice stays visible. The tick handlers
        /// compare the interval against this value to tell the two timer phases apart.
        /// </summary>
        private const int modificationAppliedShowTime = 0x3e8;
        /// <summary>
        /// Property paths handed to the snapshot framework through
        /// IGuiSnapshotSupport.ControlProperties. A colon appears to step into a child control.
        /// </summary>
        private readonly string[] _guiSnapshotControlProps;
        /// <summary>
        /// Holds the formatted description text for each side, indexed by (int)side.
        /// ShowModificationApplied reads it to decide which sides get the applied notice.
        /// </summary>
        private string[] _infoText;
        private DebugContextMenu debugContextMenu;
        private MediaToolBar mediaToolBar;
        private CaptionPanel panelCorrectIssue;
        private CaptionPanel panelSelectIssue;
        private ColumnControl columnControl2;
        private CaptionPanel captionPanelMedia;
        private ProgramSelector programSelectorControl;
        private RowControl rowControl1;
        private RowControl rowControl2;
        private RowControl rowControl3;
        private RowControl rowControl5;
        private RowControl rowControl6;
        private RowControl rowControl7;
        private RowControl rowControl8;
        private SideSelector sideSelector;
        private SoundTypePicturePanel soundTypePicturePanel;
        private SoundTypeSelector soundTypeSelector;
        private TableControl tableControl1;
        private TableControl tableControl2;
        private ZalleRo.AppPlatform.Gui.TreeList treeListProblem;
        private System.Windows.Forms.Timer timerModificationInfoApply;
        private System.Windows.Forms.Timer timerModificationInfoUndo;

        /// <summary>
        /// InitializeComponent must run first, because the lines after it read
        /// programSelectorControl.Parent and attach handlers to controls that only exist once it
        /// has run.
        /// </summary>
        public FormAFT()
        {
            this.InitializeComponent();
            this._aft = new IAutomaticFineTuning[2];
            this._oldSelection = new SideCollection();
            this._guiSnapshotControlProps = new string[] { "sideSelector.SelectedSide", "soundTypePicturePanel.PanelType", "programSelectorControl.CouplingChecked", "programSelectorControl.SelectedProgramID", "curveDisplayToolBar:cbOutput.SelectedIndex", "curveDisplayToolBar:cbDisplayType.SelectedIndex", "curveDisplayToolBar:cbOptionalCurve.SelectedIndex", "curveDisplayToolBar:cbFrequency.SelectedIndex", "soundTypeSelector.ShowAllSoundGroups", "soundTypeSelector:captionPanel:treeListSoundType", "panelSelectIssue:treeListProblem" };
            this._infoText = new string[2];
            // The parent is stored before any swap, so the replacement selector can later be added
            // to the same container.
            this.programSelectorParent = this.programSelectorControl.Parent;
            this.programSelector = this.programSelectorControl;
            this.soundTypeSelector.ButtonChanged += new EventHandler(this.soundTypeSelector_ButtonChanged);
            this.programSelectorControl.ButtonChanged += new EventHandler(this.programSelectorControl_ButtonChanged);
            this.programSelectorControl.CouplingChanged += new EventHandler(this.programSelectorControl_CouplingChanged);
        }

        /// <summary>
        /// Shows the hint text that the AFT raises, under the caption resource
        /// "Caption.AFTDynamicHint".
        /// </summary>
        private static void AFT_OnAFTDynamicHintOverride(object sender, AFTDynamicHintOverrideEventArgs e)
        {
            MsgBox.Show(GuiStrings.GetHintString(e.Hint), GetCaptionString("AFTDynamicHint"));
        }

        /// <summary>
        /// Adds the list of product names to the hint when extra tokens are present. For tokens
        /// ["A","B"] it looks up "PROD_A_Name" and "PROD_B_Name", then appends ": ", a newline and
        /// the two names joined by ", ".
        /// </summary>
        private static void AFT_OnAFTHiProposalHintOverride(object sender, AFTDynamicHintOverrideEventArgs e)
        {
            string str = string.Empty;
            if ((e.AdditionalTokens != null) && (e.AdditionalTokens.Length > 0))
            {
                string[] values = new string[e.AdditionalTokens.Length];
                for (int i = 0; i < values.Length; i++)
                {
                    values[i] = GetProductNames(e.AdditionalTokens[i]);
                }
                str = ": " + Environment.NewLine + string.Join(", ", values);
            }
            MsgBox.Show(GuiStrings.GetHintString(e.Hint) + str, GetCaptionString("AFTDynamicHint"));
        }

        /// <summary>
        /// A steps value of 1 applies the selected solution one step and -1 undoes one step, for
        /// every selected side that has a selected program. The work runs under a wait cursor, a
        /// time measurement and an ApplyAFT command scope. Logging, change notification, the curve
        /// refresh and the button update run after that scope closes, so they see the finished
        /// change.
        /// </summary>
        private void ApplySolution(int steps)
        {
            using (AppCursor.Wait())
            {
                using (new MeasureTime(MeasureTime.Types.AftModification))
                {
                    using (ICommandCaller caller = CommonData.FacadeRoot.Command(Command.HearingInstrument_ApplyAFT, this.SelectedSides.ToSide(), true))
                    {
                        // The MPO-changed warning is allowed only while the AFT changes values,
                        // and suppressed again right after.
                        FittingTools.SuppressMpoChangedWarning = false;
                        foreach (Side side in this.SelectedSides)
                        {
                            // Sides without a selected program are skipped, so a program present
                            // on only one ear changes only that ear.
                            if (this.GetSelectedProgram(side) != null)
                            {
                                // Stores the current coupling choice on the fitting before
                                // applying, so the AFT works with the coupling the user sees.
                                this.GetCurrentFitting(side).FineTuningProgramCouplingType = this.GetProgramCouplingType();
                                this.GetAFT(side).ApplySolution(this.SelectedSolution.SolutionId, this.SelectedSituation.SituationId, steps);
                            }
                        }
                        FittingTools.SuppressMpoChangedWarning = true;
                        FittingTools.MpoDamagewarningShowInAftOrStt = false;
                    }
                    this.FALogApplySolution(steps);
                    FittingTools.NotifyFittingChanged(this.SelectedSides);
                    this.UpdateCurveDisplayResponse();
                    this.UpdateApplyButtons();
                }
            }
        }

        /// <summary>
        /// Rebuilds the shared selection from _oldSelection, keeping only sides that have a
        /// selected program. For example, with _oldSelection {Left} and programs on both sides,
        /// Left stays and Right is removed. If nothing is left, every side that has a program is
        /// selected, so the selection is not empty while any side has one.
        /// </summary>
        private void CheckSides()
        {
            foreach (ESide side in Side.Sides)
            {
                Side side2 = (Side)side;
                if (this._oldSelection.Contains(side2) && (this.GetSelectedProgram(side2) != null))
                {
                    if (!this.SelectedSides.Contains(side2))
                    {
                        this.SelectedSides.Add(side2);
                    }
                }
                else if (this.SelectedSides.Contains(side2))
                {
                    this.SelectedSides.Remove(side2);
                }
            }
            if (this.SelectedSides.Count == 0)
            {
                foreach (ESide side3 in Side.Sides)
                {
                    Side side4 = (Side)side3;
                    if (this.GetSelectedProgram(side4) != null)
                    {
                        this.SelectedSides.Add(side4);
                    }
                }
            }
        }

        private void columnControlMedia_Resize(object sender, EventArgs e)
        {
            GuiTools.CenterControlInParent(this.mediaToolBar);
        }

        private void CommonData_AcousticParamsChanged(object sender, SideEventArgs e)
        {
            this.UpdateControls();
        }

        private BinauralCurveDisplay BinauralCurveDisplay
        {
            get
            {
                return this.soundTypePicturePanel.BinauralCurveDisplay;
            }
        }

        /// <summary>
        /// The applied notice is switched on before the apply runs, so the hover text changes to
        /// "applied" while the change is computed. The coupling state is stored here for the Undo
        /// check in UpdateApplyButtons.
        /// </summary>
        private void buttonApply_Click(object sender, EventArgs e)
        {
            if (this.soundTypePicturePanel.PanelType == ZalleRo.FittingApp.Fentanix.PanelType.Curves)
            {
                this.ShowModificationApplied();
            }
            try
            {
                this._actCouplingChecked = this.programSelector.CouplingChecked;
                this.ApplySolution(1);
            }
            catch (ChinookBaseException exception)
            {
                MsgBox.Show(GuiStrings.GetString(CommonData.FacadeRoot.GetExceptionString(exception)), GuiStrings.GetString("Msg.CommError"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Shows the description for a forward step only when a solution exists to describe.
        /// </summary>
        private void buttonApply_MouseEnter(object sender, EventArgs e)
        {
            if (this.SelectedSolution != null)
            {
                this.ShowModificationDescription(1);
            }
        }

        /// <summary>
        /// While the timer is in the applied phase, the description is left for the timer tick to
        /// hide, so the applied notice stays visible after the mouse leaves.
        /// </summary>
        private void buttonApply_MouseLeave(object sender, EventArgs e)
        {
            if (this.timerModificationInfoApply.Interval != 0x3e8)
            {
                this.HideModificationDescription();
            }
        }

        /// <summary>
        /// Same flow as Apply but with -1 steps. It does not update _actCouplingChecked, so Undo
        /// keeps comparing against the coupling used at the last Apply.
        /// </summary>
        private void buttonUndo_Click(object sender, EventArgs e)
        {
            if (this.soundTypePicturePanel.PanelType == ZalleRo.FittingApp.Fentanix.PanelType.Curves)
            {
                this.ShowModificationApplied();
            }
            try
            {
                this.ApplySolution(-1);
            }
            catch (ChinookBaseException exception)
            {
                MsgBox.Show(GuiStrings.GetString(CommonData.FacadeRoot.GetExceptionString(exception)), "Calculation error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Shows the description for a backward step only when a solution exists to describe.
        /// </summary>
        private void buttonUndo_MouseEnter(object sender, EventArgs e)
        {
            if (this.SelectedSolution != null)
            {
                this.ShowModificationDescription(-1);
            }
        }

        /// <summary>
        /// Same rule as buttonApply_MouseLeave, for the Undo timer.
        /// </summary>
        private void buttonUndo_MouseLeave(object sender, EventArgs e)
        {
            if (this.timerModificationInfoUndo.Interval != 0x3e8)
            {
                this.HideModificationDescription();
            }
        }

        /// <summary>
        /// Only the Curves panel shows descriptions. On each selected side with a program, the old
        /// info is hidden and the AFT description for this step is formatted; non-empty text gets
        /// the title prefix and empty text shows the "TitleEmpty" string. The timer for this
        /// direction then starts at the polling interval and the other one is stopped, so at most
        /// one timer runs.
        /// </summary>
        private void ShowModificationDescription(int steps)
        {
            if (this.soundTypePicturePanel.PanelType == ZalleRo.FittingApp.Fentanix.PanelType.Curves)
            {
                foreach (Side side in this.SelectedSides)
                {
                    if (this.GetSelectedProgram(side) != null)
                    {
                        this.soundTypePicturePanel.BinauralCurveDisplay.CurveDisplay[(int)side].HideInfo();
                        this._infoText[(int)side] = this.GetDescriptionText(this.GetAFT(side).GetModificationDescription(this.SelectedSolution.SolutionId, this.SelectedSituation.SituationId, steps));
                        if (this._infoText[(int)side] != "")
                        {
                            this._infoText[(int)side] = GuiStrings.GetString("ModificationInfo.Title") + this._infoText[(int)side];
                            this.soundTypePicturePanel.BinauralCurveDisplay.CurveDisplay[(int)side].ShowInfo(this._infoText[(int)side]);
                        }
                        else
                        {
                            this.soundTypePicturePanel.BinauralCurveDisplay.CurveDisplay[(int)side].ShowInfo(GuiStrings.GetString("ModificationInfo.TitleEmpty"));
                        }
                    }
                }
            }
            // The refresh runs even when the Picture panel is active, so the binaural display is
            // redrawn on each hover.
            this.soundTypePicturePanel.BinauralCurveDisplay.Refresh();
            if (steps > 0)
            {
                this.timerModificationInfoUndo.Stop();
                this.timerModificationInfoUndo.Enabled = false;
                this.timerModificationInfoApply.Interval = modificationInfoShowCheckTime;
                this.timerModificationInfoApply.Enabled = true;
                this.timerModificationInfoApply.Start();
            }
            else
            {
                this.timerModificationInfoApply.Stop();
                this.timerModificationInfoApply.Enabled = false;
                this.timerModificationInfoUndo.Interval = modificationInfoShowCheckTime;
                this.timerModificationInfoUndo.Enabled = true;
                this.timerModificationInfoUndo.Start();
            }
        }

        /// <summary>
        /// Replaces the description with the applied text and icon on the selected sides that have
        /// description text. Whichever timer is running is stretched to the applied interval, so
        /// its next tick either hides the notice or shows the new description.
        /// </summary>
        private void ShowModificationApplied()
        {
            foreach (Side side in this.SelectedSides)
            {
                if (this._infoText[(int)side] != "")
                {
                    this.soundTypePicturePanel.BinauralCurveDisplay.CurveDisplay[(int)side].UpdateInfo(GuiStrings.GetString("ModificationInfo.ChangeApplied"), GuiTools.GetIcon("Images16.applied.ico"));
                }
            }
            if (this.timerModificationInfoApply.Enabled)
            {
                this.timerModificationInfoApply.Interval = modificationAppliedShowTime;
                this.timerModificationInfoApply.Start();
            }
            else if (this.timerModificationInfoUndo.Enabled)
            {
                this.timerModificationInfoUndo.Interval = modificationAppliedShowTime;
                this.timerModificationInfoUndo.Start();
            }
        }

        /// <summary>
        /// If the mouse has left Apply or the button is disabled, the info is hidden. If the
        /// applied phase has ended with the mouse still inside, the description is shown again for
        /// the new state, and that call resets the interval to polling. A polling tick with the
        /// mouse inside does nothing, and the timer keeps checking.
        /// </summary>
        private void timerModificationInfoApply_Tick(object sender, EventArgs e)
        {
            if (!this.MouseInside(this.buttonApply) || !this.buttonApply.Enabled)
            {
                this.HideModificationDescription();
            }
            else if (this.timerModificationInfoApply.Interval == modificationAppliedShowTime)
            {
                this.ShowModificationDescription(1);
            }
        }

        /// <summary>
        /// Mirror of timerModificationInfoApply_Tick for the Undo button and a backward step.
        /// </summary>
        private void timerModificationInfoUndo_Tick(object sender, EventArgs e)
        {
            if (!this.MouseInside(this.buttonUndo) || !this.buttonUndo.Enabled)
            {
                this.HideModificationDescription();
            }
            else if (this.timerModificationInfoUndo.Interval == modificationAppliedShowTime)
            {
                this.ShowModificationDescription(-1);
            }
        }

        /// <summary>
        /// Converts the screen mouse position into the button's client coordinates and tests it
        /// against a rectangle the size of the button.
        /// </summary>
        private bool MouseInside(ZalleRo.AppPlatform.Gui.Button button)
        {
            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddRectangle(new Rectangle(0, 0, button.Width, button.Height));
                return path.IsVisible(button.PointToClient(Control.MousePosition));
            }
        }

        /// <summary>
        /// Stops both timers and hides the info on every side, not only the selected ones, so no
        /// stale text is left behind.
        /// </summary>
        private void HideModificationDescription()
        {
            this.timerModificationInfoApply.Stop();
            this.timerModificationInfoApply.Enabled = false;
            this.timerModificationInfoUndo.Stop();
            this.timerModificationInfoUndo.Enabled = false;
            foreach (ESide side in Side.Sides)
            {
                Side side2 = (Side)side;
                this.soundTypePicturePanel.BinauralCurveDisplay.CurveDisplay[(int)side2].HideInfo();
            }
        }

        private void captionPanelMedia_Resize(object sender, EventArgs e)
        {
            GuiTools.CenterControlInParent(this.mediaToolBar);
        }

        /// <summary>
        /// If the form is disposed while the Curves panel is shown, the MPO message setting saved
        /// on entering Curves is written back before the components are released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (this.PanelType == ZalleRo.FittingApp.Fentanix.PanelType.Curves)
            {
                GuiConfig.DontShowMPOChangedMessage = this._dontShowMpoChangedMessageState;
            }
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs only when LogAllFittingActions is on. It records the mode, program, sound type,
        /// problem, solution, steps, sides and coupling. Any exception raised while logging is
        /// discarded, so it does not reach the Apply and Undo handlers.
        /// </summary>
        private void FALogApplySolution(int steps)
        {
            try
            {
                if (GuiConfig.LogAllFittingActions)
                {
                    List<TraceParam> list = new List<TraceParam>();
                    list.Add(new TraceParam("SmartMode", new string[] { this.SmartMode.ToString() }));
                    // The program name is taken from SelectedSides.ToSide(), so a program must be
                    // selected for that side value.
                    list.Add(new TraceParam("Program", new string[] { FALogHelper.GetProgramName(this.GetSelectedProgram(this.SelectedSides.ToSide()).ProgramItem) }));
                    list.Add(new TraceParam("SoundType", new string[] { this.SelectedSituation.SituationId }));
                    list.Add(new TraceParam("Problem", new string[] { this.SelectedProblem.ProblemId }));
                    list.Add(new TraceParam("Issue", new string[] { this.SelectedSolution.SolutionId }));
                    list.Add(new TraceParam("Steps", new string[] { steps.ToString() }));
                    list.Add(new TraceParam("Side", new string[] { this.SelectedSides.ToSide().ToString() }));
                    list.Add(new TraceParam("ProgCoupling", new string[] { this.programSelector.CouplingChecked.ToString() }));
                    FALogHelper.TraceCommand(TraceAction.AFTMChanged, this, list);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Logs the panel type after the user switches between Picture and Curves. Logging errors
        /// are discarded.
        /// </summary>
        private void FALogShowPictureChanged()
        {
            try
            {
                if (GuiConfig.LogAllFittingActions)
                {
                    FALogHelper.TraceCommand(TraceAction.AFTMChanged, this, new TraceParam[] { new TraceParam("PictureDisplaySelected", new string[] { this.soundTypePicturePanel.PanelType.ToString() }) });
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Only the hints "AddProgram", "ProgramType" and "ResetHI" rebuild the program list and
        /// sound types. Every program change still refreshes the controls.
        /// </summary>
        private void FittingTools_ProgramChanged(object sender, ProgramChangedEventArgs e)
        {
            if (((e.Hint == "AddProgram") || (e.Hint == "ProgramType")) || (e.Hint == "ResetHI"))
            {
                this.InitProgramsAndSituations();
            }
            this.UpdateControls();
        }

        /// <summary>
        /// Outside smart mode the selector follows the globally selected program. In smart mode
        /// UpdateSelectedProgram drives the program instead.
        /// </summary>
        private void FittingTools_SelectedProgramChanged(object sender, EventArgs e)
        {
            if (!this.SmartMode)
            {
                this.programSelector.SelectedProgramID = FittingTools.SelectedProgramID;
            }
        }

        /// <summary>
        /// Uses the AFT of AnySelectedSide, the side with the fuller fitting, for requests that are
        /// not tied to one ear, such as problem and solution lists.
        /// </summary>
        public IAutomaticFineTuning AFT
        {
            get
            {
                return this.GetAFT(this.AnySelectedSide);
            }
        }

        /// <summary>
        /// Needs a selected program on the side, because it reads AFTInterface from it directly;
        /// the loops in this class check GetSelectedProgram first. When the program's AFT differs
        /// from the cached one, the two hint handlers are moved from the old instance to the new
        /// one, so each instance is subscribed once at most.
        /// </summary>
        public IAutomaticFineTuning GetAFT(Side side)
        {
            IAutomaticFineTuning defaultAFT = this.GetSelectedProgram(side).AFTInterface;
            IAutomaticFineTuning otherAFT = this._aft[(int)side];
            if (!object.ReferenceEquals(defaultAFT, otherAFT))
            {
                if (otherAFT != null)
                {
                    otherAFT.OnAFTDynamicHintOverride -= new AFTDynamicHintOverride(AFT_OnAFTDynamicHintOverride);
                    otherAFT.OnAFTHiProposalHintOverride -= new AFTDynamicHintOverride(AFT_OnAFTHiProposalHintOverride);
                }
                defaultAFT.OnAFTDynamicHintOverride += new AFTDynamicHintOverride(AFT_OnAFTDynamicHintOverride);
                defaultAFT.OnAFTHiProposalHintOverride += new AFTDynamicHintOverride(AFT_OnAFTHiProposalHintOverride);
                this._aft[(int)side] = defaultAFT;
            }
            return defaultAFT;
        }

        /// <summary>
        /// Each entry adds a newline, then a label chosen by the last dot-separated part of its
        /// key; unknown keys look up the full key. A two-value array adds "from X to Y" and a
        /// one-value array adds a single value. Hashtable enumeration order is not defined, so the
        /// line order may vary.
        /// </summary>
        private string GetDescriptionText(Hashtable description)
        {
            string str = "";
            foreach (DictionaryEntry entry in description)
            {
                str = str + Environment.NewLine;
                // For a key "a.b.INoiseCancellerA" the split gives ["a","b","INoiseCancellerA"],
                // and the last element selects the branch.
                string[] strArray = entry.Key.ToString().Split(new char[] { '.' });
                string str2 = strArray[strArray.Length - 1];
                string[] strArray2 = entry.Value as string[];
                if (str2 == "IAcousticAcknowledgeA")
                {
                    str = str + GuiStrings.GetString("Text.AcousticAcknowledge");
                }
                else if (str2 == "INoiseCancellerA")
                {
                    str = str + GuiOption.StringNoiseCanceler;
                    if (GuiOption.DisplayOnOffNCRange)
                    {
                        // With the range-display option on, a value pair such as ["3","OFF"]
                        // becomes ["ON","OFF"] before formatting, so only on/off is shown.
                        this.ValidateValues(ref strArray2);
                    }
                }
                else if (str2 == "IInputSelectorA")
                {
                    str = str + GuiStrings.GetString("Text.InputSelector");
                }
                else if (str2 == "IFeedbackCancellerA")
                {
                    str = str + GuiOption.StringFeedbackCanceler;
                    if (GuiOption.DisplayOnOffFCRange)
                    {
                        this.ValidateValues(ref strArray2);
                    }
                }
                else if (str2 == "IWindNoiseCancellerA")
                {
                    str = str + GuiOption.StringWindNoiseCanceler;
                    if (GuiOption.DisplayOnOffWNCRange)
                    {
                        this.ValidateValues(ref strArray2);
                    }
                }
                else if (str2 == "IReverberationCancellerA")
                {
                    str = str + GuiOption.StringReverberationCanceller;
                    if (GuiOption.DisplayOnOffRCRange)
                    {
                        this.ValidateValues(ref strArray2);
                    }
                }
                else if (str2 == "IFrequencyCompressionA")
                {
                    str = str + GuiStrings.GetString("Text.FrequencyCompression");
                }
                else if (str2 == "ISmartControlA")
                {
                    str = str + GuiStrings.GetString("Text.SmartControl");
                }
                else
                {
                    str = str + GuiStrings.GetString(entry.Key.ToString());
                }
                if (strArray2 != null)
                {
                    if (strArray2.Length == 2)
                    {
                        // Each value is looked up under a "Val." prefix. For ["ON","OFF"] the text
                        // reads label, HeaderFrom, Val.ON, HeaderTo, Val.OFF, separated by spaces.
                        str = (((str + " " + GuiStrings.GetString("ModificationInfo.HeaderFrom")) + " " + GuiStrings.GetString("Val." + strArray2[0])) + " " + GuiStrings.GetString("ModificationInfo.HeaderTo")) + " " + GuiStrings.GetString("Val." + strArray2[1]);
                    }
                    else if (strArray2.Length == 1)
                    {
                        str = str + " " + GuiStrings.GetString("Val." + strArray2[0]);
                    }
                }
            }
            return str;
        }

        /// <summary>
        /// A checked coupling box maps to Adm, an unchecked one to None. ApplySolution stores the
        /// result on each fitting.
        /// </summary>
        public ProgramCouplingType GetProgramCouplingType()
        {
            if (!this.programSelector.CouplingChecked)
            {
                return ProgramCouplingType.None;
            }
            return ProgramCouplingType.Adm;
        }

        public IProgramNode GetSelectedProgram()
        {
            return this.GetSelectedProgram(this.AnySelectedSide);
        }

        /// <summary>
        /// Returns null when the side has no current fitting. Smart mode uses the globally selected
        /// program ID, and otherwise the ID from this form's selector is used.
        /// </summary>
        public IProgramNode GetSelectedProgram(Side side)
        {
            IProgramNode programNode = null;
            IFittingNode currentFitting = this.GetCurrentFitting(side);
            if (currentFitting != null)
            {
                if (this.SmartMode)
                {
                    programNode = currentFitting.GetProgramNode(FittingTools.SelectedProgramID);
                }
                else
                {
                    programNode = currentFitting.GetProgramNode(this.programSelector.SelectedProgramID);
                }
            }
            return programNode;
        }

        /// <summary>
        /// Returns the fitting's base program. It assumes the side has a current fitting.
        /// </summary>
        private IProgramNode GetBaseProgram(Side side)
        {
            IFittingNode currentFitting = this.GetCurrentFitting(side);
            return currentFitting.GetProgramNode(currentFitting.BaseProgramId);
        }

        private IProgramNode GetBaseProgram()
        {
            return this.GetBaseProgram(this.AnySelectedSide);
        }

        public IFittingNode GetCurrentFitting(Side side)
        {
            return FittingTools.GetCurrentFitting(side);
        }

        private static string GetCaptionString(string id)
        {
            string selector = "Caption." + id;
            return GuiStrings.GetString(selector);
        }

        private PanelType PanelType
        {
            get
            {
                return this.soundTypePicturePanel.PanelType;
            }
        }

        /// <summary>
        /// Outside the wizard the selector's own flag decides. In the wizard, smart mode is on
        /// unless InitControls swapped in a WizProgramSelector, which it does when the program
        /// manager has no classifier.
        /// </summary>
        private bool SmartMode
        {
            get
            {
                if (!CommonData.IsWizard)
                {
                    return this.programSelector.SmartMode;
                }
                if (!(this.programSelector is WizProgramSelector))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Builds the resource key, for example "PROD_X_Name" for id "X".
        /// </summary>
        private static string GetProductNames(string id)
        {
            string selector = "PROD_" + id + "_Name";
            return GuiStrings.GetString(selector);
        }

        /// <summary>
        /// Keeps the picture panel on the current sound type.
        /// </summary>
        private void UpdatePicturePanel()
        {
            this.soundTypePicturePanel.SituationId = this.SelectedSituation.SituationId;
            if (this.SmartMode)
            {
                this.UpdateSoundTypePanelCaption();
            }
        }

        /// <summary>
        /// The change handler is detached while the sound types are rebuilt, so InitSoundTypes does
        /// not set off the program, problem and sound-data updates; UpdateControls runs those
        /// itself. Smart mode lists sound types for the base program type, because the selected
        /// program there follows the sound type.
        /// </summary>
        private void UpdateSituations()
        {
            this.soundTypeSelector.SelectedSoundTypeChanged -= new EventHandler(this.soundTypeSelector_SelectedSoundTypeChanged);
            if (this.SmartMode)
            {
                this.soundTypeSelector.InitSoundTypes(this.GetBaseProgram().ProgramItem.Type, true);
            }
            else
            {
                this.soundTypeSelector.InitSoundTypes(this.GetSelectedProgram().ProgramItem.Type, true);
            }
            this.soundTypeSelector.SelectedSoundTypeChanged += new EventHandler(this.soundTypeSelector_SelectedSoundTypeChanged);
        }

        private ISituationInfo SelectedSituation
        {
            get
            {
                return this.soundTypeSelector.SelectedSoundType;
            }
        }

        /// <summary>
        /// Resets the actual modifier on the current fitting of each selected side.
        /// </summary>
        private void InitActualModifiers()
        {
            foreach (Side side in this.SelectedSides)
            {
                FittingUtils.CurrentPatient.GetCurrentFitting(side).ResetActualModifier();
            }
        }

        /// <summary>
        /// In the wizard, a program manager without a classifier gets a WizProgramSelector in place
        /// of the designer selector; with a classifier, the program column is removed and the
        /// captions are renumbered 1 to 3. The media toolbar then moves into its caption panel.
        /// Outside the wizard the media column is dropped. The init calls at the end run in
        /// dependency order: the curve displays must exist before UpdateControls draws sound data
        /// into them.
        /// </summary>
        private void InitControls()
        {
            IProgramSelector selector;
            WizProgramSelector selector2;
            ColumnControl parent;
            RowControl control2;
            if (CommonData.IsWizard)
            {
                if (!FittingUtils.CurrentPatient.ProgramManagerNode.HasClassifier)
                {
                    selector = this.programSelector as WizProgramSelector;
                    // The swap happens only once, because a later call already finds a
                    // WizProgramSelector in the field.
                    if (selector == null)
                    {
                        if (this.programSelectorParent.Contains(this.programSelectorControl))
                        {
                            this.programSelectorParent.Controls.Remove(this.programSelectorControl);
                        }
                        selector2 = new WizProgramSelector();
                        selector2.Dock = DockStyle.Fill;
                        this.programSelectorParent.Controls.Add(selector2);
                        this.programSelector = selector2;
                    }
                }
                else
                {
                    parent = this.programSelectorParent as ColumnControl;
                    if (parent.Parent != null)
                    {
                        control2 = parent.Parent as RowControl;
                        if (control2 != null)
                        {
                            control2.Columns.Remove(parent);
                        }
                        this.soundTypeSelector.CaptionNumber = '1';
                        this.panelSelectIssue.NumberingValue = '2';
                        this.panelCorrectIssue.NumberingValue = '3';
                    }
                }
                // Aligns the top edges of the sound-type and issue panels. With top padding 12 on
                // columnControl5 and 4 on columnControl4, num is 8: columnControl4 moves to 12 and
                // panelSelectIssue's top padding shrinks by 8.
                int num = this.columnControl5.DockPadding.Top - this.columnControl4.DockPadding.Top;
                this.columnControl4.DockPadding.Top += num;
                this.columnControl4.DockPadding.Right = 0;
                this.panelSelectIssue.DockPadding.Top -= num;
                this.soundTypeSelector.RoundEdges = RoundEdgeStyles.TopLeft | RoundEdgeStyles.BottomLeft;
                this.mediaToolBar.Parent.Controls.Remove(this.mediaToolBar);
                this.captionPanelMedia.Controls.Add(this.mediaToolBar);
                GuiTools.CenterControlInParent(this.mediaToolBar);
                this.rowControl3.HeightPercent = 50;
                this.treeListProblem.OptionsView.ShowRoot = false;
            }
            else
            {
                ColumnControl control3 = this.captionPanelMedia.Parent as ColumnControl;
                if (control3 != null)
                {
                    RowControl control4 = control3.Parent as RowControl;
                    if (control4 != null)
                    {
                        control4.Columns.Remove(control3);
                    }
                }
            }
            this.InitActualModifiers();
            this.InitDebugContextMenu();
            this.InitCurveDisplay();
            this.InitProgramsAndSituations();
            this.InitSideButtons(Side.NotSet);
            this.UpdateControls();
            this.UpdateCurveDisplay();
            this.BinauralCurveDisplay.ShowGraphs(this.FittingSides);
        }

        /// <summary>
        /// Registers with the binaural display and keeps the per-side curve controls it returns.
        /// </summary>
        protected void InitCurveDisplay()
        {
            this._curveDisplay = this.BinauralCurveDisplay.Register();
        }

        /// <summary>
        /// Development builds get the debug menu, wired to UpdateValues. In other builds the menu
        /// is detached from the panel.
        /// </summary>
        private void InitDebugContextMenu()
        {
            if (ChinookConfig.IsDevelopmentVersion())
            {
                this.debugContextMenu.Initialize("AFT", new DebugContextMenu.UpdateDelegate(this.UpdateValues));
            }
            else
            {
                this.panelCorrectIssue.ContextMenu = null;
            }
        }

        /// <summary>
        /// The wizard always shows Curves with the switch button hidden, so ShowPictureChanged is
        /// not subscribed there. Otherwise the last type saved under "AFT.PanelType" is restored,
        /// with 0 as the default.
        /// </summary>
        private void InitPanelType()
        {
            if (CommonData.IsWizard)
            {
                this.soundTypePicturePanel.PanelType = ZalleRo.FittingApp.Fentanix.PanelType.Curves;
                this.soundTypePicturePanel.CaptionButtonVisible = false;
            }
            else
            {
                this.soundTypePicturePanel.PanelType = (ZalleRo.FittingApp.Fentanix.PanelType)GuiConfig.GetIntValue("AFT.PanelType", 0);
                this.soundTypePicturePanel.ShowPictureChanged += new EventHandler(this.soundTypePicturePanel_ShowPictureChanged);
            }
        }

        /// <summary>
        /// The ID-changed handler is detached while the selector is set up, so setting
        /// SelectedProgramID does not start a side and control refresh. Coupling is offered only
        /// when the fitting for both sides has more than one binaural program ID.
        /// </summary>
        private void InitPrograms()
        {
            this.programSelector.SelectedProgramIDChanged -= new EventHandler(this.programSelector_SelectedProgramIDChanged);
            this.programSelector.SmartModeEnabled = ZalleRo.AppPlatform.Gui.GuiOption.HasSmartMode();
            this.programSelector.InitShowAllPrograms("AFT.ShowAllPrograms", false);
            this.programSelector.InitPrograms();
            this.programSelector.ShowAllPrograms = ZalleRo.AppPlatform.Gui.GuiOption.AFTShowAutopilotProgramsExpanded;
            this.programSelector.ShowVariantButton = ZalleRo.AppPlatform.Gui.GuiOption.AFTShowAutopilotProgramsExpanded;
            if (!this.programSelector.ShowVariantButton)
            {
                this.columnControl3.DockPadding.Top = 8;
            }
            this.programSelector.SelectedProgramID = FittingTools.SelectedProgramID;
            this.programSelector.SelectedProgramIDChanged += new EventHandler(this.programSelector_SelectedProgramIDChanged);
            this.programSelector.ShowCoupling = this.GetCurrentFitting(Side.Both).GetProgramIDs(ProgramCategory.Binaural).Length > 1;
        }

        /// <summary>
        /// Programs come first, because the AFT passed to the sound-type selector belongs to the
        /// selected program.
        /// </summary>
        public void InitProgramsAndSituations()
        {
            this.InitPrograms();
            this.soundTypeSelector.Initialize(this.AFT);
        }

        /// <summary>
        /// Starts from FittingTools' selection, adds it to _oldSelection, and runs CheckSides. A
        /// preferred side that is still selected is then Set on both collections; OnReloading
        /// passes the current side this way. The side selector's handler is detached while its
        /// enabled sides and value are set, so these changes are not taken as user input.
        /// </summary>
        private void InitSideButtons(Side preferredSide)
        {
            FittingTools.InitSelectedSides();
            foreach (ESide side in Side.Sides)
            {
                Side side2 = (Side)side;
                if (this.SelectedSides.Contains(side2))
                {
                    this._oldSelection.Add(side2);
                }
            }
            this.CheckSides();
            this.sideSelector.SelectedSideChanged -= new EventHandler(this.sideSelector_SelectedSideChanged);
            this.sideSelector.Enable(this.EnabledSide);
            if ((preferredSide != Side.NotSet) && this.SelectedSides.Contains(preferredSide))
            {
                this.SelectedSides.Set(preferredSide);
                this._oldSelection.Set(preferredSide);
            }
            this.sideSelector.SelectedSide = this.SelectedSides.ToSide();
            this.sideSelector.SelectedSideChanged += new EventHandler(this.sideSelector_SelectedSideChanged);
        }

        /// <summary>
        /// The user's side is also recorded in _oldSelection, so CheckSides can bring it back after
        /// a program change.
        /// </summary>
        private void sideSelector_SelectedSideChanged(object sender, EventArgs e)
        {
            this.SelectedSides.Set(this.sideSelector.SelectedSide);
            this._oldSelection.Set(this.sideSelector.SelectedSide);
            this.UpdateApplyButtons();
        }

        /// <summary>
        /// A new program may not exist on every side, so the sides are rechecked and the side
        /// selector is updated with its handler detached. Outside smart mode the program is pushed
        /// to FittingTools and a fitting change is announced after the controls are refreshed.
        /// </summary>
        private void programSelector_SelectedProgramIDChanged(object sender, EventArgs e)
        {
            using (AppCursor.Wait())
            {
                this.CheckSides();
                this.sideSelector.SelectedSideChanged -= new EventHandler(this.sideSelector_SelectedSideChanged);
                this.sideSelector.SelectedSide = this.SelectedSides.ToSide();
                this.sideSelector.Enable(this.EnabledSide);
                this.sideSelector.SelectedSideChanged += new EventHandler(this.sideSelector_SelectedSideChanged);
                if (!this.SmartMode)
                {
                    FittingTools.SetSelectedProgram((ushort)this.programSelector.SelectedProgramID, false);
                }
                this.UpdateControls();
                if (!this.SmartMode)
                {
                    FittingTools.NotifyFittingChanged(null, FittingTools.ActiveSides);
                }
            }
        }

        /// <summary>
        /// Builds the layout as nested tables, rows and columns, applies the resources and wires
        /// the control events. The two timers are created with the components container, so Dispose
        /// releases them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormAFT));
            this.tableControl1 = new ZalleRo.AppPlatform.Gui.TableControl();
            this.rowControl1 = new ZalleRo.AppPlatform.Gui.RowControl();
            this.columnControl1 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.soundTypePicturePanel = new SoundTypePicturePanel();
            this.rowControl2 = new ZalleRo.AppPlatform.Gui.RowControl();
            this.columnControl3 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.programSelectorControl = new ProgramSelector();
            this.columnControl4 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.soundTypeSelector = new SoundTypeSelector();
            this.columnControl2 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.captionPanelMedia = new ZalleRo.AppPlatform.Gui.CaptionPanel();
            this.columnControl5 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.panelSelectIssue = new ZalleRo.AppPlatform.Gui.CaptionPanel();
            this.treeListProblem = new ZalleRo.AppPlatform.Gui.TreeList();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.columnControl6 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.panelCorrectIssue = new ZalleRo.AppPlatform.Gui.CaptionPanel();
            this.debugContextMenu = new DebugContextMenu();
            this.tableControl2 = new ZalleRo.AppPlatform.Gui.TableControl();
            this.rowControl3 = new ZalleRo.AppPlatform.Gui.RowControl();
            this.columnControlMedia = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.mediaToolBar = new MediaToolBar();
            this.rowControl5 = new ZalleRo.AppPlatform.Gui.RowControl();
            this.columnControl17 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.columnControl11 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.buttonApply = new ZalleRo.AppPlatform.Gui.Button();
            this.columnControl18 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.rowControl6 = new ZalleRo.AppPlatform.Gui.RowControl();
            this.columnControl19 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.columnControl12 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.buttonUndo = new ZalleRo.AppPlatform.Gui.Button();
            this.columnControl20 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.rowControl7 = new ZalleRo.AppPlatform.Gui.RowControl();
            this.rowControl8 = new ZalleRo.AppPlatform.Gui.RowControl();
            this.columnControl16 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.columnControl13 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.sideSelector = new SideSelector();
            this.columnControl15 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.timerModificationInfoApply = new System.Windows.Forms.Timer(this.components);
            this.timerModificationInfoUndo = new System.Windows.Forms.Timer(this.components);
            this.tableControl1.SuspendLayout();
            this.rowControl1.SuspendLayout();
            this.columnControl1.SuspendLayout();
            this.rowControl2.SuspendLayout();
            this.columnControl3.SuspendLayout();
            this.columnControl4.SuspendLayout();
            this.columnControl2.SuspendLayout();
            this.captionPanelMedia.BeginInit();
            this.columnControl5.SuspendLayout();
            this.panelSelectIssue.BeginInit();
            this.panelSelectIssue.SuspendLayout();
            this.treeListProblem.BeginInit();
            this.columnControl6.SuspendLayout();
            this.panelCorrectIssue.BeginInit();
            this.panelCorrectIssue.SuspendLayout();
            this.tableControl2.SuspendLayout();
            this.rowControl3.SuspendLayout();
            this.columnControlMedia.SuspendLayout();
            this.rowControl5.SuspendLayout();
            this.columnControl11.SuspendLayout();
            this.rowControl6.SuspendLayout();
            this.columnControl12.SuspendLayout();
            this.rowControl8.SuspendLayout();
            this.columnControl13.SuspendLayout();
            base.SuspendLayout();
            this.tableControl1.Controls.Add(this.rowControl1);
            this.tableControl1.Controls.Add(this.rowControl2);
            resources.ApplyResources(this.tableControl1, "tableControl1");
            this.tableControl1.Name = "tableControl1";
            this.tableControl1.Rows.Add(this.rowControl1);
            this.tableControl1.Rows.Add(this.rowControl2);
            resources.ApplyResources(this.rowControl1, "rowControl1");
            this.rowControl1.Columns.Add(this.columnControl1);
            this.rowControl1.Controls.Add(this.columnControl1);
            this.rowControl1.Name = "rowControl1";
            resources.ApplyResources(this.columnControl1, "columnControl1");
            this.columnControl1.Controls.Add(this.soundTypePicturePanel);
            this.columnControl1.Name = "columnControl1";
            this.soundTypePicturePanel.CaptionText = "captionPanel1";
            resources.ApplyResources(this.soundTypePicturePanel, "soundTypePicturePanel");
            this.soundTypePicturePanel.Image = null;
            this.soundTypePicturePanel.Name = "soundTypePicturePanel";
            resources.ApplyResources(this.rowControl2, "rowControl2");
            this.rowControl2.Columns.Add(this.columnControl3);
            this.rowControl2.Columns.Add(this.columnControl4);
            this.rowControl2.Columns.Add(this.columnControl2);
            this.rowControl2.Columns.Add(this.columnControl5);
            this.rowControl2.Columns.Add(this.columnControl6);
            this.rowControl2.Controls.Add(this.columnControl3);
            this.rowControl2.Controls.Add(this.columnControl4);
            this.rowControl2.Controls.Add(this.columnControl2);
            this.rowControl2.Controls.Add(this.columnControl5);
            this.rowControl2.Controls.Add(this.columnControl6);
            this.rowControl2.HeightPercent = 0x2a;
            this.rowControl2.HeightTypeInt = 1;
            this.rowControl2.Name = "rowControl2";
            resources.ApplyResources(this.columnControl3, "columnControl3");
            this.columnControl3.Controls.Add(this.programSelectorControl);
            this.columnControl3.Name = "columnControl3";
            resources.ApplyResources(this.programSelectorControl, "programSelectorControl");
            this.programSelectorControl.KeepCouplingSettings = false;
            this.programSelectorControl.Name = "programSelectorControl";
            resources.ApplyResources(this.columnControl4, "columnControl4");
            this.columnControl4.Controls.Add(this.soundTypeSelector);
            this.columnControl4.Name = "columnControl4";
            this.soundTypeSelector.CaptionEnableNumbering = true;
            this.soundTypeSelector.CaptionNumber = '2';
            resources.ApplyResources(this.soundTypeSelector, "soundTypeSelector");
            this.soundTypeSelector.Name = "soundTypeSelector";
            this.soundTypeSelector.SelectedSoundTypeGroup = null;
            this.soundTypeSelector.ShowAllSoundGroups = false;
            resources.ApplyResources(this.columnControl2, "columnControl2");
            this.columnControl2.Controls.Add(this.captionPanelMedia);
            this.columnControl2.Name = "columnControl2";
            this.columnControl2.WidthPixel = 90;
            this.columnControl2.WidthTypInt = 2;
            this.captionPanelMedia.ButtonImage = null;
            this.captionPanelMedia.CaptionInflateSize = new Size(2, 2);
            resources.ApplyResources(this.captionPanelMedia, "captionPanelMedia");
            this.captionPanelMedia.Name = "captionPanelMedia";
            this.captionPanelMedia.RoundEdges = RoundEdgeStyles.TopRight | RoundEdgeStyles.BottomRight;
            this.captionPanelMedia.TextHeight = 20;
            this.captionPanelMedia.Resize += new EventHandler(this.captionPanelMedia_Resize);
            resources.ApplyResources(this.columnControl5, "columnControl5");
            this.columnControl5.Controls.Add(this.panelSelectIssue);
            this.columnControl5.Name = "columnControl5";
            this.panelSelectIssue.ButtonImage = null;
            this.panelSelectIssue.CaptionInflateSize = new Size(2, 2);
            this.panelSelectIssue.Controls.Add(this.treeListProblem);
            resources.ApplyResources(this.panelSelectIssue, "panelSelectIssue");
            this.panelSelectIssue.EnableNumbering = true;
            this.panelSelectIssue.Name = "panelSelectIssue";
            this.panelSelectIssue.TextHeight = 20;
            this.treeListProblem.Appearance.Empty.Options.UseBackColor = true;
            this.treeListProblem.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.treeListProblem.Columns.AddRange(new TreeListColumn[] { this.treeListColumn2 });
            resources.ApplyResources(this.treeListProblem, "treeListProblem");
            this.treeListProblem.HoverNode = null;
            this.treeListProblem.IndicatorWidth = 4;
            this.treeListProblem.Name = "treeListProblem";
            this.treeListProblem.OptionsBehavior.Editable = false;
            this.treeListProblem.OptionsBehavior.ShowToolTips = false;
            this.treeListProblem.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeListProblem.OptionsView.ShowColumns = false;
            this.treeListProblem.OptionsView.ShowFocusedFrame = false;
            this.treeListProblem.OptionsView.ShowHorzLines = false;
            this.treeListProblem.OptionsView.ShowIndicator = false;
            this.treeListProblem.OptionsView.ShowVertLines = false;
            this.treeListProblem.FocusedNodeChanged += new FocusedNodeChangedEventHandler(this.treeListProblem_FocusedNodeChanged);
            resources.ApplyResources(this.treeListColumn2, "treeListColumn2");
            this.treeListColumn2.FieldName = "treeListColumn1";
            this.treeListColumn2.Name = "treeListColumn2";
            resources.ApplyResources(this.columnControl6, "columnControl6");
            this.columnControl6.Controls.Add(this.panelCorrectIssue);
            this.columnControl6.Name = "columnControl6";
            this.columnControl6.WidthPercent = 20;
            this.columnControl6.WidthPixel = 170;
            this.columnControl6.WidthTypInt = 2;
            this.panelCorrectIssue.ButtonImage = null;
            this.panelCorrectIssue.CaptionInflateSize = new Size(2, 2);
            this.panelCorrectIssue.ContextMenu = this.debugContextMenu;
            this.panelCorrectIssue.Controls.Add(this.tableControl2);
            resources.ApplyResources(this.panelCorrectIssue, "panelCorrectIssue");
            this.panelCorrectIssue.EnableNumbering = true;
            this.panelCorrectIssue.Name = "panelCorrectIssue";
            this.panelCorrectIssue.TextHeight = 20;
            this.tableControl2.Controls.Add(this.rowControl3);
            this.tableControl2.Controls.Add(this.rowControl5);
            this.tableControl2.Controls.Add(this.rowControl6);
            this.tableControl2.Controls.Add(this.rowControl7);
            this.tableControl2.Controls.Add(this.rowControl8);
            resources.ApplyResources(this.tableControl2, "tableControl2");
            this.tableControl2.Name = "tableControl2";
            this.tableControl2.Rows.Add(this.rowControl3);
            this.tableControl2.Rows.Add(this.rowControl5);
            this.tableControl2.Rows.Add(this.rowControl6);
            this.tableControl2.Rows.Add(this.rowControl7);
            this.tableControl2.Rows.Add(this.rowControl8);
            resources.ApplyResources(this.rowControl3, "rowControl3");
            this.rowControl3.Columns.Add(this.columnControlMedia);
            this.rowControl3.Controls.Add(this.columnControlMedia);
            this.rowControl3.HeightPercent = 80;
            this.rowControl3.HeightTypeInt = 1;
            this.rowControl3.Name = "rowControl3";
            resources.ApplyResources(this.columnControlMedia, "columnControlMedia");
            this.columnControlMedia.Controls.Add(this.mediaToolBar);
            this.columnControlMedia.Name = "columnControlMedia";
            this.columnControlMedia.Resize += new EventHandler(this.columnControlMedia_Resize);
            resources.ApplyResources(this.mediaToolBar, "mediaToolBar");
            this.mediaToolBar.MiniPlayer = true;
            this.mediaToolBar.Name = "mediaToolBar";
            resources.ApplyResources(this.rowControl5, "rowControl5");
            this.rowControl5.Columns.Add(this.columnControl17);
            this.rowControl5.Columns.Add(this.columnControl11);
            this.rowControl5.Columns.Add(this.columnControl18);
            this.rowControl5.Controls.Add(this.columnControl17);
            this.rowControl5.Controls.Add(this.columnControl11);
            this.rowControl5.Controls.Add(this.columnControl18);
            this.rowControl5.HeightPixel = 0x24;
            this.rowControl5.HeightTypeInt = 2;
            this.rowControl5.Name = "rowControl5";
            resources.ApplyResources(this.columnControl17, "columnControl17");
            this.columnControl17.Name = "columnControl17";
            resources.ApplyResources(this.columnControl11, "columnControl11");
            this.columnControl11.Controls.Add(this.buttonApply);
            this.columnControl11.Name = "columnControl11";
            this.columnControl11.WidthPixel = 120;
            this.columnControl11.WidthTypInt = 2;
            this.buttonApply.Border3DColor = Color.White;
            this.buttonApply.BorderSize = 3;
            resources.ApplyResources(this.buttonApply, "buttonApply");
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.MouseLeave += new EventHandler(this.buttonApply_MouseLeave);
            this.buttonApply.Click += new EventHandler(this.buttonApply_Click);
            this.buttonApply.MouseEnter += new EventHandler(this.buttonApply_MouseEnter);
            resources.ApplyResources(this.columnControl18, "columnControl18");
            this.columnControl18.Name = "columnControl18";
            resources.ApplyResources(this.rowControl6, "rowControl6");
            this.rowControl6.Columns.Add(this.columnControl19);
            this.rowControl6.Columns.Add(this.columnControl12);
            this.rowControl6.Columns.Add(this.columnControl20);
            this.rowControl6.Controls.Add(this.columnControl19);
            this.rowControl6.Controls.Add(this.columnControl12);
            this.rowControl6.Controls.Add(this.columnControl20);
            this.rowControl6.HeightPixel = 0x24;
            this.rowControl6.HeightTypeInt = 2;
            this.rowControl6.Name = "rowControl6";
            resources.ApplyResources(this.columnControl19, "columnControl19");
            this.columnControl19.Name = "columnControl19";
            resources.ApplyResources(this.columnControl12, "columnControl12");
            this.columnControl12.Controls.Add(this.buttonUndo);
            this.columnControl12.Name = "columnControl12";
            this.columnControl12.WidthPixel = 120;
            this.columnControl12.WidthTypInt = 2;
            this.buttonUndo.Border3DColor = Color.White;
            this.buttonUndo.BorderSize = 3;
            resources.ApplyResources(this.buttonUndo, "buttonUndo");
            this.buttonUndo.Name = "buttonUndo";
            this.buttonUndo.MouseLeave += new EventHandler(this.buttonUndo_MouseLeave);
            this.buttonUndo.Click += new EventHandler(this.buttonUndo_Click);
            this.buttonUndo.MouseEnter += new EventHandler(this.buttonUndo_MouseEnter);
            resources.ApplyResources(this.columnControl20, "columnControl20");
            this.columnControl20.Name = "columnControl20";
            resources.ApplyResources(this.rowControl7, "rowControl7");
            this.rowControl7.Name = "rowControl7";
            resources.ApplyResources(this.rowControl8, "rowControl8");
            this.rowControl8.Columns.Add(this.columnControl16);
            this.rowControl8.Columns.Add(this.columnControl13);
            this.rowControl8.Columns.Add(this.columnControl15);
            this.rowControl8.Controls.Add(this.columnControl16);
            this.rowControl8.Controls.Add(this.columnControl13);
            this.rowControl8.Controls.Add(this.columnControl15);
            this.rowControl8.HeightPixel = 0x20;
            this.rowControl8.HeightTypeInt = 2;
            this.rowControl8.Name = "rowControl8";
            resources.ApplyResources(this.columnControl16, "columnControl16");
            this.columnControl16.Name = "columnControl16";
            resources.ApplyResources(this.columnControl13, "columnControl13");
            this.columnControl13.Controls.Add(this.sideSelector);
            this.columnControl13.Name = "columnControl13";
            this.columnControl13.WidthPixel = 0x90;
            this.columnControl13.WidthTypInt = 2;
            resources.ApplyResources(this.sideSelector, "sideSelector");
            this.sideSelector.Name = "sideSelector";
            resources.ApplyResources(this.columnControl15, "columnControl15");
            this.columnControl15.Name = "columnControl15";
            this.timerModificationInfoApply.Tick += new EventHandler(this.timerModificationInfoApply_Tick);
            this.timerModificationInfoUndo.Tick += new EventHandler(this.timerModificationInfoUndo_Tick);
            resources.ApplyResources(this, "$this");
            base.Controls.Add(this.tableControl1);
            base.Name = "FormAFT";
            this.tableControl1.ResumeLayout(false);
            this.rowControl1.ResumeLayout(false);
            this.columnControl1.ResumeLayout(false);
            this.rowControl2.ResumeLayout(false);
            this.columnControl3.ResumeLayout(false);
            this.columnControl4.ResumeLayout(false);
            this.columnControl2.ResumeLayout(false);
            this.captionPanelMedia.EndInit();
            this.columnControl5.ResumeLayout(false);
            this.panelSelectIssue.EndInit();
            this.panelSelectIssue.ResumeLayout(false);
            this.treeListProblem.EndInit();
            this.columnControl6.ResumeLayout(false);
            this.panelCorrectIssue.EndInit();
            this.panelCorrectIssue.ResumeLayout(false);
            this.tableControl2.ResumeLayout(false);
            this.rowControl3.ResumeLayout(false);
            this.columnControlMedia.ResumeLayout(false);
            this.rowControl5.ResumeLayout(false);
            this.columnControl11.ResumeLayout(false);
            this.rowControl6.ResumeLayout(false);
            this.columnControl12.ResumeLayout(false);
            this.rowControl8.ResumeLayout(false);
            this.columnControl13.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Logs the state of the show-all-sound-groups switch when fitting-action logging is on.
        /// </summary>
        private void soundTypeSelector_ButtonChanged(object sender, EventArgs e)
        {
            try
            {
                if (GuiConfig.LogAllFittingActions)
                {
                    List<TraceParam> list = new List<TraceParam>();
                    list.Add(new TraceParam("ShowAllSoundGroups", new string[] { this.soundTypeSelector.ShowAllSoundGroups.ToString() }));
                    FALogHelper.TraceCommand(TraceAction.AFTMChanged, this.soundTypeSelector, list);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Logs the state of the show-all-programs switch when fitting-action logging is on.
        /// </summary>
        private void programSelectorControl_ButtonChanged(object sender, EventArgs e)
        {
            try
            {
                if (GuiConfig.LogAllFittingActions)
                {
                    List<TraceParam> list = new List<TraceParam>();
                    list.Add(new TraceParam("ShowAllPrograms", new string[] { this.programSelectorControl.ShowAllPrograms.ToString() }));
                    FALogHelper.TraceCommand(TraceAction.AFTMChanged, this.programSelectorControl, list);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Undo depends on the coupling matching its state at the last Apply, so a coupling change
        /// refreshes the buttons.
        /// </summary>
        private void programSelectorControl_CouplingChanged(object sender, EventArgs e)
        {
            this.UpdateApplyButtons();
        }

        /// <summary>
        /// Saves the new panel type. Entering Curves saves and then suppresses the MPO-changed
        /// message, and entering Picture restores the saved value. Layout is suspended while the
        /// panel content is rebuilt.
        /// </summary>
        private void soundTypePicturePanel_ShowPictureChanged(object sender, EventArgs e)
        {
            this.soundTypePicturePanel.SuspendLayout();
            this.UpdateSelectedSoundData();
            GuiConfig.SetValue("AFT.PanelType", (int)this.soundTypePicturePanel.PanelType);
            if (this.PanelType == ZalleRo.FittingApp.Fentanix.PanelType.Curves)
            {
                this._dontShowMpoChangedMessageState = GuiConfig.DontShowMPOChangedMessage;
                GuiConfig.DontShowMPOChangedMessage = true;
            }
            else if (this.PanelType == ZalleRo.FittingApp.Fentanix.PanelType.Picture)
            {
                GuiConfig.DontShowMPOChangedMessage = this._dontShowMpoChangedMessageState;
            }
            this.FALogShowPictureChanged();
            this.soundTypePicturePanel.ResumeLayout();
        }

        /// <summary>
        /// In smart mode the program is chosen first, because the problem list is read for the
        /// selected program's type.
        /// </summary>
        private void soundTypeSelector_SelectedSoundTypeChanged(object sender, EventArgs e)
        {
            base.SuspendLayout();
            if (this.SmartMode)
            {
                this.UpdateSelectedProgram();
            }
            this.UpdateProblems();
            this.UpdateSelectedSoundData();
            base.ResumeLayout();
        }

        private void UpdateSoundTypePanelCaption()
        {
        }

        /// <summary>
        /// Each newly focused problem recomputes the solution and the buttons.
        /// </summary>
        private void treeListProblem_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            this.UpdateSolution();
        }

        /// <summary>
        /// Apply needs at least one selected side that can step up. Undo needs one that can step
        /// down, and also the coupling state used at the last Apply. For example, after applying
        /// with coupling on, clearing the checkbox disables Undo until it is checked again.
        /// </summary>
        private void UpdateApplyButtons()
        {
            this.buttonApply.Enabled = (this.SelectedSolution != null) && this.IsSolutionPossible(true);
            this.buttonUndo.Enabled = ((this.SelectedSolution != null) && this.IsSolutionPossible(false)) && (this._actCouplingChecked == this.programSelector.CouplingChecked);
        }

        /// <summary>
        /// Runs the refresh chain in dependency order: sound types, the AFT's preferred sound-type
        /// group, problems, which also runs the solution update, sound data, and buttons.
        /// </summary>
        public void UpdateControls()
        {
            this.UpdateSituations();
            this.UpdateSelectedSituation();
            this.UpdateProblems();
            this.UpdateSelectedSoundData();
            this.UpdateToolPanel();
        }

        /// <summary>
        /// Couples the selector's automatic programs when the selected problem's id is "MoreFrC" or
        /// "LessFrC", and uncouples them for any other problem. With no selected problem the
        /// coupling is left as it is. It always returns true.
        /// </summary>
        private bool UpdateAutoPilotCoupled()
        {
            if ((this.treeListProblem.SelectedNode != null) && (this.treeListProblem.SelectedNode.Tag != null))
            {
                IProblemInfo tag = this.treeListProblem.SelectedNode.Tag as IProblemInfo;
                this.programSelector.AutoPilotProgramsCoupled = (tag.ProblemId == "MoreFrC") || (tag.ProblemId == "LessFrC");
            }
            return true;
        }

        /// <summary>
        /// Redraws all curves on every fitting side for its selected program.
        /// </summary>
        private void UpdateCurveDisplay()
        {
            foreach (Side side in this.FittingSides)
            {
                this._curveDisplay[(int)side].Program = this.GetSelectedProgram(side);
                this._curveDisplay[(int)side].UpdateCurves();
            }
        }

        /// <summary>
        /// After an apply, only the selected sides changed, so only their response is refreshed.
        /// </summary>
        private void UpdateCurveDisplayResponse()
        {
            foreach (Side side in this.SelectedSides)
            {
                this._curveDisplay[(int)side].Program = this.GetSelectedProgram(side);
                this._curveDisplay[(int)side].UpdateResponse();
            }
        }

        /// <summary>
        /// In Curves mode, draws the sound type's lower and upper limit curves (LSL and USL) over
        /// its frequencies on each fitting side. Without sound-type data the curves are left as
        /// they are.
        /// </summary>
        protected void UpdateSoundDisplay()
        {
            if (this.PanelType == ZalleRo.FittingApp.Fentanix.PanelType.Curves)
            {
                ISoundTypeInfo selectedSituation = this.SelectedSituation as ISoundTypeInfo;
                if ((selectedSituation != null) && (selectedSituation.SoundTypeData != null))
                {
                    ITwoAssociationArray[] multiCurve = new ITwoAssociationArray[] { new TwoAssociationArray(selectedSituation.SoundTypeData.Frequencies, selectedSituation.SoundTypeData.LSL), new TwoAssociationArray(selectedSituation.SoundTypeData.Frequencies, selectedSituation.SoundTypeData.USL) };
                    foreach (Side side in this.FittingSides)
                    {
                        this._curveDisplay[(int)side].Program = this.GetSelectedProgram(side);
                        this._curveDisplay[(int)side].SoundInput = multiCurve;
                        this._curveDisplay[(int)side].UpdateCurves();
                    }
                }
            }
        }

        /// <summary>
        /// Selects the first program the AFT proposes for the sound type. For example, found IDs
        /// [4,7] with single false and base ID 4 select program 4 and pass true as the second
        /// argument. When nothing is found, the base program is selected and _single is set to
        /// true.
        /// </summary>
        public void UpdateSelectedProgram()
        {
            ushort[] foundProgramIDs;
            ushort baseProgramId = this.GetCurrentFitting(this.AnySelectedSide).BaseProgramId;
            this._single = this.AFT.GetAutoProgramSelectionUpdate(this.SelectedSituation.SituationId, out foundProgramIDs);
            if (foundProgramIDs.Length > 0)
            {
                ushort programID = foundProgramIDs[0];
                Trace.WriteLine(string.Format("AFT.UpdateSelectedProgram: id={0}, single={1}", programID, this._single.ToString()));
                if (programID != FittingTools.SelectedProgramID)
                {
                    FittingTools.SelectedProgramID = programID;
                }
                this.programSelector.SetAutoSelectProgramID(programID, !this._single && (programID == baseProgramId));
            }
            else
            {
                this._single = true;
                FittingTools.SelectedProgramID = baseProgramId;
                this.programSelector.SetAutoSelectProgramID(baseProgramId, false);
            }
        }

        /// <summary>
        /// A null group from the AFT leaves the current sound-type group unchanged.
        /// </summary>
        private void UpdateSelectedSituation()
        {
            ISituationInfoGroup situationSelectionUpdate = this.AFT.GetSituationSelectionUpdate(this.GetSelectedProgram().ProgramItem.Type);
            if (situationSelectionUpdate != null)
            {
                this.soundTypeSelector.SelectedSoundTypeGroup = situationSelectionUpdate;
            }
        }

        /// <summary>
        /// The focus handler is detached while the list is rebuilt, so adding nodes does not run
        /// UpdateSolution for each one; it runs once at the end. Each node's Tag holds its
        /// IProblemInfo, which SelectedProblem reads back. An empty sound-type selection leaves the
        /// list empty.
        /// </summary>
        private void UpdateProblems()
        {
            this.treeListProblem.FocusedNodeChanged -= new FocusedNodeChangedEventHandler(this.treeListProblem_FocusedNodeChanged);
            this.treeListProblem.TreeLineStyle = CommonData.IsWizard ? LineStyle.Percent50 : (LineStyle)12;
            this.treeListProblem.BeginUnboundLoad();
            this.treeListProblem.ClearNodes();
            if (this.SelectedSituation != null)
            {
                IProblemInfo[] problems = this.AFT.GetProblems(this.SelectedSituation.SituationId, this.GetSelectedProgram().ProgramItem.Type);
                for (int i = 0; i < problems.Length; i++)
                {
                    TreeListNode node = this.treeListProblem.AppendNode(new object[] { GuiStrings.GetProblemString(problems[i].ProblemId) }, -1);
                    node.Tag = problems[i];
                }
            }
            this.treeListProblem.EndUnboundLoad();
            this.treeListProblem.FocusedNodeChanged += new FocusedNodeChangedEventHandler(this.treeListProblem_FocusedNodeChanged);
            this.UpdateSolution();
        }

        private void UpdateSelectedSoundData()
        {
            this.UpdatePicturePanel();
            this.UpdateSoundDisplay();
        }

        /// <summary>
        /// When the AFT offers several solutions, a message is shown and the first one is used. No
        /// problem, no sound type or an empty result clears the solution, which disables both
        /// buttons.
        /// </summary>
        private void UpdateSolution()
        {
            // With no problem or sound type selected no solution is selected.
            if ((this.SelectedProblem != null) && (this.SelectedSituation != null))
            {
                ISolutionInfo[] solutions = this.AFT.GetSolutions(this.SelectedProblem.ProblemId, this.SelectedSituation.SituationId);
                if ((solutions != null) && (solutions.Length > 0))
                {
                    if (solutions.Length > 1)
                    {
                        MsgBox.Show(GuiStrings.GetString("Msg.AFT.UpdateSolution"));
                    }
                    this._selectedSolution = solutions[0];
                }
                else
                {
                    this._selectedSolution = null;
                }
            }
            else
            {
                this._selectedSolution = null;
            }
            this.UpdateToolPanel();
            this.UpdateAutoPilotCoupled();
        }

        private void UpdateToolPanel()
        {
            this.UpdateApplyButtons();
        }

        /// <summary>
        /// ORs the answers from every selected side that has a program. With Left possible and
        /// Right not, the result is true. No solution or no qualifying side gives false.
        /// </summary>
        private bool IsSolutionPossible(bool stepUp)
        {
            bool flag = false;
            if (this.SelectedSolution != null)
            {
                foreach (Side side in this.SelectedSides)
                {
                    if (this.GetSelectedProgram(side) != null)
                    {
                        flag |= this.GetAFT(side).IsSolutionPossible(this.SelectedSolution.SolutionId, this.SelectedSituation.SituationId, stepUp);
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// Every entry other than "OFF" becomes "ON". For example, ["2","OFF"] becomes
        /// ["ON","OFF"].
        /// </summary>
        private void ValidateValues(ref string[] values)
        {
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i] != "OFF")
                {
                    values[i] = "ON";
                }
            }
        }

        /// <summary>
        /// Callback for the debug menu: redraws the curves and rechecks the buttons after values
        /// change.
        /// </summary>
        private void UpdateValues()
        {
            this.UpdateCurveDisplay();
            this.UpdateApplyButtons();
        }

        private const string _hintCaptionResId = "AFTDynamicHint";

        /// <summary>
        /// Returns the paths set up in the constructor.
        /// </summary>
        string[] IGuiSnapshotSupport.ControlProperties
        {
            get
            {
                return this._guiSnapshotControlProps;
            }
        }

        /// <summary>
        /// Lists the ApplyAFT command and the STT automodel command.
        /// </summary>
        Command[] IGuiSnapshotSupport.SnapshotCommands
        {
            get
            {
                return new Command[] { Command.HearingInstrument_ApplyAFT, Command.StartSTTAutomodel };
            }
        }

        /// <summary>
        /// Fills the undo tooltip with the side, program, sound type and problem. It needs a
        /// selected program for SelectedSides.ToSide() and a selected problem.
        /// </summary>
        string IGuiSnapshotSupport.Description
        {
            get
            {
                return GuiStrings.GetString("UndoRedo.Tooltip.ModificationAFT", new object[] { GuiStrings.GetString("Side." + this.SelectedSides.ToSide().ToString()), GuiStrings.GetString(this.GetSelectedProgram(this.SelectedSides.ToSide()).ProgramItem), GuiStrings.GetSoundTypeString(this.SelectedSituation.SituationId), GuiStrings.GetProblemString(this.SelectedProblem.ProblemId) });
            }
        }

        /// <summary>
        /// Clears the shared side selection and _oldSelection, unregisters from the binaural
        /// display, and removes each handler added in OnOpening.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            this.SelectedSides.Clear();
            this._oldSelection.Clear();
            this.BinauralCurveDisplay.Unregister();
            FittingTools.ProgramChanged -= new ProgramChangedEventHandler(this.FittingTools_ProgramChanged);
            FittingTools.SelectedProgramChanged -= new EventHandler(this.FittingTools_SelectedProgramChanged);
            CommonData.AcousticParamsChanged -= new SideEventHandler(this.CommonData_AcousticParamsChanged);
            FittingTools.DeregisterMPOChangedEvent();
        }

        /// <summary>
        /// Hides any hover description when focus leaves the form.
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            this.HideModificationDescription();
            base.OnLeave(e);
        }

        /// <summary>
        /// Hides any hover description when the form loses focus.
        /// </summary>
        protected override void OnLostFocus(EventArgs e)
        {
            this.HideModificationDescription();
            base.OnLostFocus(e);
        }

        /// <summary>
        /// KeepCouplingSettings is set to true, after InitializeComponent set it to false, before
        /// the base opening runs. The panel type is set before InitControls, because the
        /// sound-display update checks it. The global handlers are attached last, once the controls
        /// are ready. In Curves mode the MPO message setting is saved and then suppressed.
        /// </summary>
        protected override void OnOpening(EventArgs e)
        {
            using (new MeasureTime(MeasureTime.Types.AftDialog))
            {
                this.programSelector.KeepCouplingSettings = true;
                base.OnOpening(e);
                this.InitPanelType();
                this.InitControls();
                this.mediaToolBar.Initialize();
                FittingTools.ProgramChanged += new ProgramChangedEventHandler(this.FittingTools_ProgramChanged);
                FittingTools.SelectedProgramChanged += new EventHandler(this.FittingTools_SelectedProgramChanged);
                CommonData.AcousticParamsChanged += new SideEventHandler(this.CommonData_AcousticParamsChanged);
                FittingTools.RegisterMPOChangedEvent();
                if (this.PanelType == ZalleRo.FittingApp.Fentanix.PanelType.Curves)
                {
                    this._dontShowMpoChangedMessageState = GuiConfig.DontShowMPOChangedMessage;
                    GuiConfig.DontShowMPOChangedMessage = true;
                }
            }
        }

        /// <summary>
        /// Rebuilds programs, sound types and sides after a reload. The current side is passed as
        /// preferred, so the user's side choice survives.
        /// </summary>
        protected override void OnReloading(EventArgs e)
        {
            base.OnReloading(e);
            this.InitActualModifiers();
            this.InitProgramsAndSituations();
            this.InitSideButtons(this.SelectedSides.ToSide());
            this.UpdateControls();
            this.BinauralCurveDisplay.ShowGraphs(this.FittingSides);
        }

        public SideCollection FittingSides
        {
            get
            {
                return FittingTools.FittingSides;
            }
        }

        /// <summary>
        /// With both fittings present, returns the side with more program nodes, and Left on a tie.
        /// For example, Left 3 and Right 5 gives Right. With one fitting it returns that side, and
        /// with neither it returns Right.
        /// </summary>
        public ZalleRo.AppFramework.Side AnySelectedSide
        {
            get
            {
                if ((this.GetCurrentFitting(ZalleRo.AppFramework.Side.Left) != null) && (this.GetCurrentFitting(ZalleRo.AppFramework.Side.Right) != null))
                {
                    return (ZalleRo.AppFramework.Side)((this.GetCurrentFitting(ZalleRo.AppFramework.Side.Left).ProgramNodes.Length >= this.GetCurrentFitting(ZalleRo.AppFramework.Side.Right).ProgramNodes.Length) ? ZalleRo.AppFramework.Side.Left : ZalleRo.AppFramework.Side.Right);
                }
                return (ZalleRo.AppFramework.Side)((this.GetCurrentFitting(ZalleRo.AppFramework.Side.Left) != null) ? ZalleRo.AppFramework.Side.Left : ZalleRo.AppFramework.Side.Right);
            }
        }

        /// <summary>
        /// ORs together every side that has a selected program. With none it stays NotSet; with
        /// both, the result is the two flags combined.
        /// </summary>
        private Side EnabledSide
        {
            get
            {
                Side side = Side.NotSet;
                foreach (ESide side2 in Side.Sides)
                {
                    Side side3 = (Side)side2;
                    if (this.GetSelectedProgram(side3) != null)
                    {
                        side |= side3;
                    }
                }
                return side;
            }
        }

        /// <summary>
        /// The selection is held by FittingTools, so changes made here are shared outside this
        /// form.
        /// </summary>
        public SideCollection SelectedSides
        {
            get
            {
                return FittingTools.SelectedSides;
            }
        }

        private ISolutionInfo SelectedSolution
        {
            get
            {
                return this._selectedSolution;
            }
        }

        /// <summary>
        /// Reads the IProblemInfo stored in the selected node's Tag by UpdateProblems. It returns
        /// null when no node is selected.
        /// </summary>
        private IProblemInfo SelectedProblem
        {
            get
            {
                if (this.treeListProblem.SelectedNode == null)
                {
                    return null;
                }
                return (this.treeListProblem.SelectedNode.Tag as IProblemInfo);
            }
        }
    }
}
