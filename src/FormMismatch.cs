/*
 * Shows a dialog that lists program settings which differ between the left and right side and lets
 * the user pick which side to keep, or cancel. The constructor loads each side's current fitting
 * into a two-slot array. FillListView then turns each mismatch record into one tree-list row
 * (right value, program, feature, left value), with text from GetValue, GetProgram, GetFeature and
 * GetParam. Each row also carries a TagData copy of its strings, which FALogTraceResults reads
 * when any of the three buttons is clicked. A side button leaves its choice in the public side
 * field with DialogResult OK. Cancel first asks the facade to resolve the current program
 * inconsistency.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.Hipi;

using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;
using System.Drawing;
using DialogResult = System.Windows.Forms.DialogResult;

namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Display mismatches between left and right program
    /// </summary>
    public class FormMismatch : FormDialogBase
    {
        /// <summary>
        /// Keeps the strings shown in one row so the logging step can read them back from the
        /// node's Tag. The constructor takes program, feature, left value, right value, which is
        /// not the column order of the row.
        /// </summary>
        internal class TagData
        {
            public TagData(string program, string feature, string leftValue, string rightValue)
            {
                this.program = program;
                this.feature = feature;
                this.rightValue = rightValue;
                this.leftValue = leftValue;
            }

            public string program;
            public string feature;
            public string leftValue;
            public string rightValue;
        }

        private ZalleRo.AppPlatform.Gui.Button buttonRight;
        private ZalleRo.AppPlatform.Gui.Button buttonLeft;
        private System.ComponentModel.Container components;
        private ZalleRo.AppPlatform.Gui.Label label2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
        private ZalleRo.AppPlatform.Gui.TreeList treeListMismatch;
        private ZalleRo.AppPlatform.Gui.Label label1;
        private ZalleRo.AppPlatform.Gui.Button buttonCancel;

        /// <summary>
        /// Holds one current fitting per side, indexed by Side. Both slots are null when no patient
        /// is selected. The NoiseCanceller check in FillListView and GetProgramType call into these
        /// entries directly, so those paths expect a selected patient.
        /// </summary>
        readonly private IFittingNode[] fitting = new IFittingNode[2];

        /// <summary>
        /// Holds the dialog's outcome. It stays NotSet unless the Left or Right button is clicked,
        /// and Cancel leaves it unchanged.
        /// </summary>
        public Side side = Side.NotSet;

        //----------------------------------------------------------------------
        // constructor/destructor
        //----------------------------------------------------------------------

        public FormMismatch(WorkflowEventArgs e)
        {
            InitializeComponent();

            // Both fitting slots are filled before FillListView runs, because the row builders and
            // GetString read them.
            foreach (ESide iSide in Side.Sides)
            {
                Side aSide = (Side)iSide;

                if (CommonData.AnyPatientSelected)
                {
                    fitting[aSide] = FittingUtils.CurrentPatient.GetCurrentFitting(aSide);
                }
                else
                {
                    fitting[aSide] = null;
                }
            }

            // When the caller asks for no cancel, only the Left and Right buttons stay visible.
            if (e.NoCancelButton)
            {
                buttonCancel.Hide();
            }
            FillListView(e.Mismatch);
        }

        //----------------------------------------------------------------------
        // Methods
        //----------------------------------------------------------------------

        /// <summary>
        /// Forms of the Fitting Process need to dispose Resources
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is released here, and only when disposing is true; the
            // base class handles the rest.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        //----------------------------------------------------------------------
        // Methods (event handlers)
        //----------------------------------------------------------------------

        #region Methods (Windows Form Designer generated code)

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMismatch));
            this.buttonRight = new ZalleRo.AppPlatform.Gui.Button();
            this.buttonLeft = new ZalleRo.AppPlatform.Gui.Button();
            this.label2 = new ZalleRo.AppPlatform.Gui.Label();
            this.buttonCancel = new ZalleRo.AppPlatform.Gui.Button();
            this.treeListMismatch = new ZalleRo.AppPlatform.Gui.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.label1 = new ZalleRo.AppPlatform.Gui.Label();
            this.panelDialogButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeListMismatch)).BeginInit();
            this.SuspendLayout();
            // 
            // panelDialogButtons
            // 
            this.panelDialogButtons.Controls.Add(this.buttonCancel);
            resources.ApplyResources(this.panelDialogButtons, "panelDialogButtons");
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonCancel, 0);
            // 
            // buttonRight
            // 
            this.buttonRight.BorderSize = 3;
            this.buttonRight.BuddyButton = null;
            resources.ApplyResources(this.buttonRight, "buttonRight");
            this.buttonRight.Name = "buttonRight";
            this.buttonRight.Click += new System.EventHandler(this.buttonRight_Click);
            // 
            // buttonLeft
            // 
            this.buttonLeft.BorderSize = 3;
            this.buttonLeft.BuddyButton = null;
            resources.ApplyResources(this.buttonLeft, "buttonLeft");
            this.buttonLeft.Name = "buttonLeft";
            this.buttonLeft.Click += new System.EventHandler(this.buttonLeft_Click);
            // 
            // label2
            // 
            this.label2.FontStyle = System.Drawing.FontStyle.Bold;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // buttonCancel
            // 
            this.buttonCancel.BorderSize = 3;
            this.buttonCancel.BuddyButton = null;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // treeListMismatch
            // 
            this.treeListMismatch.Appearance.Empty.Options.UseBackColor = true;
            this.treeListMismatch.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1,
            this.treeListColumn2,
            this.treeListColumn3,
            this.treeListColumn4});
            this.treeListMismatch.HoverNode = null;
            this.treeListMismatch.IndicatorWidth = 4;
            resources.ApplyResources(this.treeListMismatch, "treeListMismatch");
            this.treeListMismatch.Name = "treeListMismatch";
            this.treeListMismatch.OptionsBehavior.Editable = false;
            this.treeListMismatch.OptionsBehavior.ShowToolTips = false;
            this.treeListMismatch.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeListMismatch.OptionsView.ShowFocusedFrame = false;
            this.treeListMismatch.OptionsView.ShowHorzLines = false;
            this.treeListMismatch.OptionsView.ShowRoot = false;
            this.treeListMismatch.OptionsView.ShowVertLines = false;
            // 
            // treeListColumn1
            // 
            resources.ApplyResources(this.treeListColumn1, "treeListColumn1");
            this.treeListColumn1.FieldName = "treeListColumn1";
            this.treeListColumn1.Name = "treeListColumn1";
            // 
            // treeListColumn2
            // 
            resources.ApplyResources(this.treeListColumn2, "treeListColumn2");
            this.treeListColumn2.FieldName = "treeListColumn2";
            this.treeListColumn2.Name = "treeListColumn2";
            // 
            // treeListColumn3
            // 
            resources.ApplyResources(this.treeListColumn3, "treeListColumn3");
            this.treeListColumn3.FieldName = "treeListColumn3";
            this.treeListColumn3.Name = "treeListColumn3";
            // 
            // treeListColumn4
            // 
            resources.ApplyResources(this.treeListColumn4, "treeListColumn4");
            this.treeListColumn4.FieldName = "treeListColumn4";
            this.treeListColumn4.Name = "treeListColumn4";
            // 
            // label1
            // 
            this.label1.FontStyle = System.Drawing.FontStyle.Bold;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // FormMismatch
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.treeListMismatch);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.buttonLeft);
            this.Controls.Add(this.buttonRight);
            this.Name = "FormMismatch";
            this.Controls.SetChildIndex(this.buttonRight, 0);
            this.Controls.SetChildIndex(this.buttonLeft, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.panelDialogButtons, 0);
            this.Controls.SetChildIndex(this.treeListMismatch, 0);
            this.panelDialogButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeListMismatch)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        /// <summary>
        /// The side and the OK result are stored before logging and closing, so after the dialog
        /// side reads Right together with OK.
        /// </summary>
        private void buttonRight_Click(object sender, System.EventArgs e)
        {
            side = Side.Right;
            DialogResult = DialogResult.OK;
            FALogTraceResults(sender as System.Windows.Forms.Button);
            Close();
        }

        /// <summary>
        /// Works like buttonRight_Click, but stores the left side.
        /// </summary>
        private void buttonLeft_Click(object sender, System.EventArgs e)
        {
            side = Side.Left;
            DialogResult = DialogResult.OK;
            FALogTraceResults(sender as System.Windows.Forms.Button);
            Close();
        }

        /// <summary>
        /// Asks the facade to resolve the current program inconsistency before setting Cancel and
        /// logging. Unlike the two side handlers, it does not call Close itself.
        /// </summary>
        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            CommonData.FacadeRoot.ResolveCurrentHiProgramInconsistency();

            DialogResult = DialogResult.Cancel;
            FALogTraceResults(sender as System.Windows.Forms.Button);
        }

        /// <summary>
        /// Writes one trace entry per top-level row that carries TagData, using that row's strings.
        /// btn is null when the sender is not a System.Windows.Forms.Button, because the as-cast
        /// yields null.
        /// </summary>
        private void FALogTraceResults(System.Windows.Forms.Button btn)
        {
            // Counts only rows that carry TagData, so three tagged rows are logged with Index 0, 1
            // and 2.
            int programVersionIndex = 0;
            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode item in treeListMismatch.Nodes)
            {
                TagData tag = item.Tag as TagData;
                if (tag != null)
                {
                    IDictionary<string, object> param = new Dictionary<string, object>();
                    param.Add("Index", programVersionIndex);
                    param.Add("rightValue", tag.rightValue);
                    param.Add("leftValue", tag.leftValue);
                    param.Add("feature", tag.feature);
                    param.Add("program", tag.program);
                    FALogHelper.TraceCommand(this, "", btn, param);
                    programVersionIndex++;
                }
            }
        }

        /// <summary>
        /// Rebuilds the tree list from the mismatch records. Every element must be a
        /// MismatchTransfer, since the foreach casts each one. A NoiseCanceller Strength record can
        /// be dropped, and the feature text is adjusted for some features before the row is added.
        /// </summary>
        private void FillListView(ArrayList mismatch)
        {
            // Clearing first keeps repeated calls from stacking duplicate rows.
            treeListMismatch.ClearNodes();

            foreach (MismatchTransfer mismatchTransfer in mismatch)
            {
                string leftValue;
                string rightValue;
                string program;
                string feature;
                bool includeMismatch = true;

                if (mismatchTransfer.Feature == "NoiseCanceller" && mismatchTransfer.Param == "Strength") // we need to check the enable states of both NoiseCanceler
                {
                    INoiseCancellerA[] noiseCanceller = new INoiseCancellerA[2];
                    foreach (ESide iSide in Side.Sides)
                    {
                        Side aSide = (Side)iSide;
                        // Each side looks up its program by its own entry in ProgramId. When no
                        // program node is found, that side's canceller slot stays null, and the
                        // row is excluded below.
                        IProgramNode programNodes = fitting[aSide].GetProgramNode(mismatchTransfer.ProgramId[aSide]);
                        if (programNodes != null)
                        {
                            noiseCanceller[aSide] = programNodes.GetFeature(typeof(INoiseCancellerA)) as INoiseCancellerA;
                        }
                    }
                    // The row is kept only when both sides have the canceller and both are
                    // enabled. For example, left enabled and right disabled drops the Strength
                    // mismatch.
                    includeMismatch = noiseCanceller[Side.Left] != null && 
                                      noiseCanceller[Side.Right] != null && 
                                      noiseCanceller[Side.Left].Enabled &&
                                      noiseCanceller[Side.Right].Enabled;
                }

                if (includeMismatch)
                {
                    // Values are gathered in the order of the AppendNode array below: right value,
                    // program, feature, left value.
                    rightValue = GetValue(mismatchTransfer, Side.Right);
                    program = GetProgram(mismatchTransfer);
                    feature = GetFeature(mismatchTransfer);

                    // The parameter text is appended after a space. Feature text F and parameter
                    // text P give "F P".
                    if (mismatchTransfer.Feature == "RemoteControl")
                    {
                        feature += " ";
                        feature += GetParam(mismatchTransfer);
                    }
                    else if (mismatchTransfer.Feature == "StartUp")
                    {
                        // StartUpProgram appends the parameter text the same way as RemoteControl.
                        // AcousticIntroTiming replaces the feature text with the parameter text.
                        // Any other StartUp parameter keeps the plain feature text.
                        if (mismatchTransfer.Param == "StartUpProgram")
                        {
                            feature += " ";
                            feature += GetParam(mismatchTransfer);
                        }
                        else if (mismatchTransfer.Param == "AcousticIntroTiming")
                        {
                            feature = GetParam(mismatchTransfer);
                        }
                    }
                    else if (mismatchTransfer.Feature == "Audibility"
                          || mismatchTransfer.Feature == "Sensitivity"
                          || mismatchTransfer.Feature == "MixedMode")
                    {
                        // Prefixes the AutoPilot label. A Sensitivity mismatch shows that label, a
                        // space, then the classifier sensitivity text from GetFeature.
                        feature = GuiOption.StringAutoPilot + " " + feature;
                    }

                    leftValue = GetValue(mismatchTransfer, Side.Left);

                    // A parent id of -1 adds the row at the top level, which is the only level
                    // FALogTraceResults walks.
                    DevExpress.XtraTreeList.Nodes.TreeListNode listItem = treeListMismatch.AppendNode(new object[] { rightValue, program, feature, leftValue }, -1);
                    listItem.Tag = new TagData(program, feature, leftValue, rightValue);
                }
            }
            // Leaves no row highlighted after filling.
            treeListMismatch.Selection.Clear();
        }

        /// <summary>
        /// Gets the Mismatch Transfer Value
        /// </summary>
        /// <param name="mismatchTransfer"></param>
        /// <param name="aSide"></param>
        private string GetValue(MismatchTransfer mismatchTransfer, Side aSide)
        {
            // DegreeOfLossCompensation values are already display strings and are cast directly.
            // Every other raw value is formatted through GetString with that side's program id.
            // Values is read as an object array indexed by side.
            if (mismatchTransfer.Feature == "DegreeOfLossCompensation")
            {
                return (string)((object[])mismatchTransfer.Values)[(int)aSide];
            }
            return GetString(mismatchTransfer.Feature, mismatchTransfer.ProgramId[aSide], mismatchTransfer.Param, ((object[])mismatchTransfer.Values)[(int)aSide], aSide);
        }

        /// <summary>
        /// Gets the Program Name
        /// </summary>
        /// <param name="mismatchTransfer"></param>
        private string GetProgram(MismatchTransfer mismatchTransfer)
        {
            // AutoPilot programs are named by program type when either side's program node is
            // found with a defined type. Otherwise the generic AutoPilot label stays.
            if (mismatchTransfer.AutoPilot)
            {
                string program = GuiOption.StringAutoPilot;

                ProgramTypeBaseType programType = GetProgramType(mismatchTransfer);

                if (programType != ProgramTypeBaseType.UNDEFINED)
                {
                    program = GuiStrings.GetString(new ProgramItem(programType, ProgramTypeBaseType.UNDEFINED));
                }
                return program;
            }
            else
            {
                // Other programs map the selector to a resource key. PROG4 and PROG5 add P4 or P5
                // when GuiOption.IsGreaterOrEqualThan(FamilyInfo.Stella) holds, and FM_M or FM
                // otherwise. DL_PROGRAM has its own key. Any other selector appends its enum name,
                // so a selector named X gives Text.ProgramX.
                string resName = "Text.Program";

                if (mismatchTransfer.ProgramSelector == ProgramSelectorID.PROG4 || mismatchTransfer.ProgramSelector == ProgramSelectorID.PROG5)
                {
                    if (GuiOption.IsGreaterOrEqualThan(FamilyInfo.Stella))
                    {
                        /* then select 'Sound 4'/'Sound 5'as per ProductionParameterSet */
                        resName += mismatchTransfer.ProgramSelector == ProgramSelectorID.PROG4 ? "P4" : "P5";
                    }
                    else
                    {
                        resName += mismatchTransfer.ProgramSelector == ProgramSelectorID.PROG4 ? "FM_M" : "FM";
                    }
                }
                else if (mismatchTransfer.ProgramSelector == ProgramSelectorID.DL_PROGRAM)
                {
                    resName = "Text.DirectionalListening";
                }
                else
                {
                    resName += mismatchTransfer.ProgramSelector.ToString();
                }

                return GuiStrings.GetString(resName, "");
            }
        }

        /// <summary>
        /// Returns the program type of the first side, in Side.Sides order, whose program node
        /// exists. Returns UNDEFINED when neither side has one.
        /// </summary>
        private ProgramTypeBaseType GetProgramType(MismatchTransfer mismatchTransfer)
        {
            ProgramTypeBaseType progType = ProgramTypeBaseType.UNDEFINED;

            foreach (ESide iSide in Side.Sides)
            {
                Side aSide = (Side)iSide;

                IProgramNode programNode = fitting[aSide].GetProgramNode(mismatchTransfer.ProgramId[aSide]);
                if (programNode != null)
                {
                    progType = programNode.ProgramItem.Type;
                    break;
                }
            }
            return progType;
        }

        /// <summary>
        /// Gets the Feature Name
        /// </summary>
        /// <param name="mismatchTransfer"></param>
        private string GetFeature(MismatchTransfer mismatchTransfer)
        {
            // The checks run in a fixed order and the first match wins. So the Type checks for
            // AUDIBILITY and PROGRAM_TYPE take precedence over whatever Feature holds.
            if (mismatchTransfer.Type == MismatchType.AUDIBILITY) // we cannot check the mismatchTransfer.Feature because it's inconsistent with this type
            {
                return GuiStrings.GetString4Feature("Audibility.Title");
            }
            if (mismatchTransfer.Feature == "MixedMode")  
            {
                return GuiStrings.GetString("Report.ProgramImportance") + " (" + GuiStrings.GetString4Param(mismatchTransfer.Param) + ")";
            }
            if (mismatchTransfer.Type == MismatchType.PROGRAM_TYPE) // we cannot check the mismatchTransfer.Feature because it's inconsistent with this type
            {
                return GuiStrings.GetString4Feature("ProgramType");
            }
            if (mismatchTransfer.Feature == "FittingFormula") 
            {
                return GuiStrings.GetString("Navigation.PreFittingFittingFormula");
            }
            // These features are named per parameter by joining Feature and Param with a dot. For
            // example, Feature Classifier with Param P looks up Classifier.P.
            if (mismatchTransfer.Feature == "ParameterSwitching"
                || mismatchTransfer.Feature == "Classifier"
                || mismatchTransfer.Feature == "SoundEvent"
                || mismatchTransfer.Feature == "SoundMessage"
                || mismatchTransfer.Feature == "Wireless")
            {
                return GuiStrings.GetString4Feature(mismatchTransfer.Feature + "." + mismatchTransfer.Param);
            }
            if (mismatchTransfer.Feature == "FeedbackCanceller")
            {
                return GuiOption.StringFeedbackCanceler;
            }
            if (mismatchTransfer.Feature == "NoiseCanceller")
            {
                return GuiOption.StringNoiseCanceler;
            }
            if (mismatchTransfer.Feature == "WindNoiseCanceller")
            {
                return GuiOption.StringWindNoiseCanceler;
            }
            if (mismatchTransfer.Feature == "ReverberationCanceller")
            {
                return GuiOption.StringReverberationCanceller;
            }
            if (mismatchTransfer.Feature == "Learning")
            {
                // The label for Learning depends on whether
                // GuiOption.IsGreaterOrEqualThan(FamilyInfo.Stella) holds.
                if (GuiOption.IsGreaterOrEqualThan(FamilyInfo.Stella))
                {
                    return GuiStrings.GetString4Feature("SoundFlowPrograms");
                }
                else
                {
                    return GuiStrings.GetString("ProgramSelector.AutoPilotPrograms");
                }
            }
            if (mismatchTransfer.Feature == "Sensitivity")
            {
                return GuiStrings.GetString4Feature("Classifier.Sensitivity");
            }
            // BeamFormer and BinauralStreaming get special text only for the listed parameters.
            // Their other parameters fall through to the generic lookup at the end.
            if (mismatchTransfer.Feature == "BeamFormer")
            {
                if (mismatchTransfer.Param == "Direction" || mismatchTransfer.Param == "DirectionOverAccessory")
                {
                    return GuiStrings.GetString("Text.Direction");
                }
            }
            if (mismatchTransfer.Feature == "BinauralStreaming")
            {
                if (mismatchTransfer.Param == "DirectionSelectionByToggle" || mismatchTransfer.Param == "BinauralStreamEnabled")
                {
                    return GuiStrings.GetString("Text.BinauralStreaming." + mismatchTransfer.Param);
                }
            }
            // As the fallback, the Feature string itself is the lookup key.
            return GuiStrings.GetString4Feature(mismatchTransfer.Feature);
        }

        /// <summary>
        /// Gets the Param Name
        /// </summary>
        /// <param name="mismatchTransfer"></param>
        private string GetParam(MismatchTransfer mismatchTransfer)
        {
            // For these types the empty result means the RemoteControl and StartUp paths in
            // FillListView end the feature text with a trailing space.
            if (mismatchTransfer.Type == MismatchType.AUDIBILITY || // we cannot check the mismatchTransfer.Param because it's inconsistent with these types
                mismatchTransfer.Type == MismatchType.FREQUENCY_LOWER || 
                mismatchTransfer.Type == MismatchType.FREQUENCY_UPPER ||
                mismatchTransfer.Type == MismatchType.PROGRAM_TYPE)
            {
                return "";
            }

            return GuiStrings.GetString4Param(mismatchTransfer.Param);
        }

        /// <summary>
        /// Gets the Value String for Feature Param
        /// </summary>
        /// <param name="feature"></param>
        /// <param name="programId"></param>
        /// <param name="param"></param>
        /// <param name="val"></param>
        private string GetString(string feature, ushort programId, string param, object val, Side aSide)
        {
            // Formats with the fitting of the side whose value is shown, so each value column is
            // rendered against its own side's program.
            return GuiStrings.GetString4Value(fitting[aSide], programId, feature, param, val);
        }
    }
}
