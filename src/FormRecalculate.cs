/*
 * A dialog where the user picks which ears to recalculate, which program, which parts to reset,
 * and which measurement each ear's recalculation uses. On construction and whenever Sides changes,
 * InitControls does four things: it fills the program list from the current patient's program
 * manager, sets each side's measurement combo box from the audiograms available, applies the
 * enable rules, and restacks the panels. Changing the side selection or the program re-runs the
 * update helpers. Most of those helpers only offer an option when exactly one ear is fitted or
 * both sides are selected. OK builds a Recalculation from the controls and runs it inside a facade
 * command, while Cancel only recalculates targets for both sides.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using Ipfg = ZalleRo.FittingApp.Fentanix;

namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Dialog for recalculating the current fitting.
    /// </summary>
    public class FormRecalculate : FormDialogBase, IFormRecalculate
    {
        /// <summary>
        /// Vertical spacing in pixels that UpdateLayout puts between stacked group boxes and
        /// panels.
        /// </summary>
        private const int _gap = 8;
        private ZalleRo.AppPlatform.Gui.Button buttonOK;
        private ZalleRo.AppPlatform.Gui.Button buttonCancel;
        internal SideSelector sideSelector;
        internal ZalleRo.AppPlatform.Gui.RadioButton radioButtonUserDefined;
        internal ZalleRo.AppPlatform.Gui.CheckBox checkBoxProgramOptions;
        internal ZalleRo.AppPlatform.Gui.CheckBox checkBoxFineTuning;
        internal ZalleRo.AppPlatform.Gui.CheckBox checkBoxFeedbackThreshold;
        internal ZalleRo.AppPlatform.Gui.ComboBox comboBoxPrograms;
        internal ZalleRo.AppPlatform.Gui.RadioButton radioButtonComplete;
        private ZalleRo.AppPlatform.Gui.Panel panelRecalculate;
        private ZalleRo.AppPlatform.Gui.Panel panelReset;
        private ZalleRo.AppPlatform.Gui.Label labelPrograms;
        private ZalleRo.AppPlatform.Gui.Panel panelSide;
        private ZalleRo.AppPlatform.Gui.GroupBox groupBoxOptions;
        private ZalleRo.AppPlatform.Gui.GroupBox groupBoxFeedback;
        internal ZalleRo.AppPlatform.Gui.CheckBox checkBoxExtendedRange;
        private ZalleRo.AppPlatform.Gui.GroupBox groupBoxExtendedRange;
        private ZalleRo.AppPlatform.Gui.Panel panelMeasurement;
        private ZalleRo.AppPlatform.Gui.ComboBox cbMeasurementLeft;
        private ZalleRo.AppPlatform.Gui.ComboBox cbMeasurementRight;
        private System.ComponentModel.Container components;
        /// <summary>
        /// Indexed by casting a Side to int; InitMeasurement stores the left combo at 0 and the
        /// right at 1 and the code relies on (Side)0 being left and (Side)1 right.
        /// </summary>
        private ZalleRo.AppPlatform.Gui.ComboBox[] cbMeasurement = new ZalleRo.AppPlatform.Gui.ComboBox[2];
        private ZalleRo.AppPlatform.Gui.Label label1;
        private ZalleRo.AppPlatform.Gui.Label label2;
        private ZalleRo.AppPlatform.Gui.Label label3;
        private ZalleRo.AppPlatform.Gui.GroupBox groupBoxPrograms;
        /// <summary>
        /// Sides requested by the caller, Both by default; InitSideButtons masks it with the fitted
        /// sides, and the OK handler overwrites it with the side actually used.
        /// </summary>
        private Side _sides = Side.Both;       
        /// <summary>
        /// Space between the bottom of the measurement panel and the bottom of the form as
        /// designed; UpdateLayout adds it back after restacking so the area below the measurement
        /// panel keeps its size.
        /// </summary>
        private readonly int _initialDeltaHeight;

        public FormRecalculate()
        {
            InitializeComponent();
            // Captured before InitControls runs, because UpdateLayout moves panelMeasurement and
            // changes Height.
            _initialDeltaHeight = Height - panelMeasurement.Bottom;

            // InitControls reads the current patient and fitting, so it is skipped when the form
            // is hosted by the designer.
            if (!DesignMode)
            {
                InitControls();
            }
        }

        /// <summary>
        /// Which sides should get recalculated.
        /// </summary>
        public Side Sides
        {
            get { return _sides; }
            set
            { 
                // Assigning the same value does nothing; a different value rebuilds every control,
                // which resets the program to all programs and the check boxes and radio buttons
                // to their defaults.
                if (_sides != value)
                {
                    _sides = value;
                    InitControls();
                }
            }
        }

        /// <summary>
        /// ID of the program, to be recalculated.
        /// </summary>
        public ushort ProgramID
        {
            // Value of the selected ListEntry; 0 is the all-programs entry that InitControls adds
            // first and selects.
            get { return (ushort)((ListEntry)comboBoxPrograms.SelectedItem).Value; }

            set
            {                
                // Selects the entry whose ID matches; with no match the selection stays as it was,
                // and the loop does not stop early, so the last matching entry wins.
                foreach (object item in comboBoxPrograms.Items)
                {
                    ushort programId = (ushort)((ListEntry)item).Value;
                    if (value == programId)
                        comboBoxPrograms.SelectedItem = item;
                }
            }
        }

        /// <summary>
        /// True means a complete reset; setting it raises radioButtonComplete_CheckedChanged, which
        /// flips the other radio button and the group boxes.
        /// </summary>
        public bool ResetHI
        {
            get { return radioButtonComplete.Checked; }
            set { radioButtonComplete.Checked = value; }
        }

        public bool ResetProgramOptions
        {
            get { return checkBoxProgramOptions.Checked; }
            set { checkBoxProgramOptions.Checked = value; }
        }

        public bool ResetFineTuning
        {
            get { return checkBoxFineTuning.Checked; }
            set { checkBoxFineTuning.Checked = value; }
        }

        public bool ResetFeedbackThreshold
        {
            get { return checkBoxFeedbackThreshold.Checked; }
            set { checkBoxFeedbackThreshold.Checked = value; }
        }

        public bool ExtendedRangeEnabled
        {
            get { return checkBoxExtendedRange.Checked; }
            set { checkBoxExtendedRange.Checked = value; }
        }

        #region Control Initialization

        /// <summary>
        /// The side selector is set up first because the update helpers below read
        /// sideSelector.SelectedSide; layout comes last, after every control has its state.
        /// </summary>
        private void InitControls()
        {           
            InitSideButtons();
            InitMeasurement();

            // Raises radioButtonUserDefined_CheckedChanged, which enables the option groups and
            // clears the complete-reset button.
            radioButtonUserDefined.Checked = true;
            checkBoxFineTuning.Checked = true;

            // Designer items are discarded; the first entry, ID 0, stands for all programs and is
            // the only case in which the feedback threshold reset is offered.
            comboBoxPrograms.Items.Clear();
            comboBoxPrograms.Items.Add(
                new ListEntry(GuiStrings.GetString("ProgramType.AllPrograms"), (ushort)0));

            // Without a current fitting only the all-programs entry is listed.
            if (FittingUtils.CurrentFitting != null)
            {
                IProgramManagerNode node = FittingUtils.CurrentPatient.ProgramManagerNode;

                IProgramItem[] programs = node.GetAllProgramItems();
                foreach (IProgramItem item in programs)
                {
                    // && binds tighter than ||: a program is listed unless its selector is
                    // Splet_OptionMimicry or Voice_Modul, and those two are listed only when the
                    // remote controls include the SplChange flag.
                    if ((item.ProgramSelector != ProgramSelectorID.Splet_OptionMimicry) &&
                        (item.ProgramSelector != ProgramSelectorID.Voice_Modul) ||
                        (node.GetRemoteControls() & DeviceRemoteControls.SplChange) == DeviceRemoteControls.SplChange)
                    {
                        comboBoxPrograms.Items.Add(
                            new ListEntry(GuiStrings.GetString(item), item.ProgramId));
                    }
                }
            }

            // The handler is attached after this selection, so the first run does not invoke it
            // for the initial index.
            comboBoxPrograms.SelectedIndex = 0;
            comboBoxPrograms.SelectedIndexChanged += new EventHandler(comboBoxPrograms_SelectedIndexChanged);

            UpdateCheckBoxProgramOptions();
            UpdateCheckBoxFeedbackThreshold();
            UpdateCheckBoxExtendedRange();
            UpdateRadioButtons();
            UpdateLayout();
        }

        /// <summary>
        /// Stacks the groups from top to bottom with _gap between them; for example, if
        /// groupBoxOptions ends at 60, groupBoxFeedback starts at 68. The extended-range group is
        /// hidden and left out of the stack when the fitting for both sides has no extended range.
        /// </summary>
        private void UpdateLayout()
        {
            IFitting fitting = FittingTools.GetCurrentFitting(Side.Both);

            // Shrinks the options group to end one gap below its last check box.
            groupBoxOptions.Height = checkBoxProgramOptions.Bottom + _gap;
            groupBoxFeedback.Top = groupBoxOptions.Bottom + _gap;
            if (!fitting.HasExtendedRange)
            {
                groupBoxExtendedRange.Visible = false;
                panelRecalculate.Height = groupBoxFeedback.Bottom + _gap;
            }
            else
            {
                groupBoxExtendedRange.Top = groupBoxFeedback.Bottom + _gap;
                panelRecalculate.Height = groupBoxExtendedRange.Bottom + _gap;
            }
            panelReset.Top = panelRecalculate.Bottom + _gap;
            panelMeasurement.Top = panelReset.Bottom + _gap;
            // Resizes the form so the space below the measurement panel matches the designed
            // space.
            Height = panelMeasurement.Bottom + _initialDeltaHeight; ;
        }

        private void InitSideButtons()
        {
            // The sides asked for by the caller (Sides), as far as they are fitted.
            sideSelector.SelectedSide = FittingTools.FittingSides.ToSide() & _sides;
            // Only fitted sides can be chosen.
            sideSelector.Enable(FittingTools.FittingSides.ToSide());
            sideSelector.SelectedSideChanged += new EventHandler(sideSelector_SelectedSideChanged);
        }

        /// <summary>
        /// For each side, offers client audiogram and in-situ audiogram, plus a None entry only
        /// when neither is available; SetMeasurementDefault then chooses the selection and enabled
        /// state.
        /// </summary>
        private void InitMeasurement()
        {
            cbMeasurement[0] = this.cbMeasurementLeft;
            cbMeasurement[1] = this.cbMeasurementRight;

            for (int side = 0; side < 2; side++)
            {
                bool bAudiogram = IsAudiogramAvailable((Side)side);
                bool bAudioDirect = IsAudioDirectAvailable((Side)side);

                ArrayList entries = new ArrayList(2);
                if ((!bAudiogram) && (!bAudioDirect))
                {
                    entries.Add(new ListEntry(GuiStrings.GetString(""), AudiogramType.None));
                }
                entries.Add(new ListEntry(GuiStrings.GetString("Navigation.ClientAudiogram"), AudiogramType.Audiogram));
                entries.Add(new ListEntry(GuiStrings.GetString("Wizard.Caption.InsituAudiogram"), AudiogramType.InSitu));

                InitComboBox(cbMeasurement[side], entries, (ushort)0);

                SetMeasurementDefault((Side)side, bAudiogram, bAudioDirect);
            }
        }

        /// <summary>
        /// With both measurements available, the more recently modified one is preselected, and a
        /// tie goes to the client audiogram. In-situ is chosen only when it is newer and flagged
        /// UseForPrecalculation. With only one measurement, or none, the value is forced and the
        /// combo disabled. UpdateMeasurement then re-enables combos for the selected side.
        /// </summary>
        private void SetMeasurementDefault(Side side, bool bAudiogram, bool bAudioDirect)
        {
            if (bAudiogram && bAudioDirect)
            {
                Diagnostics diag = null;
                diag = FittingUtils.CurrentPatient.GetDiagnostics(side);

                DateTime timeAudiogram = diag.Audiogram.ModificationTime;
                DateTime timeInSitu = diag.InSituAudiogram.ModificationTime;
                if ((timeAudiogram >= timeInSitu) ||
                    (diag.InSituAudiogram.AC.UseForPrecalculation == false))
                {
                    cbMeasurement[(int)side].SelectedValue = AudiogramType.Audiogram;
                }
                else
                {
                    cbMeasurement[(int)side].SelectedValue = AudiogramType.InSitu;
                }
            }

            if (bAudiogram && (!bAudioDirect))
            {
                this.cbMeasurement[(int)side].SelectedValue = AudiogramType.Audiogram;
                this.cbMeasurement[(int)side].Enabled = false;
            }

            if ((!bAudiogram) && bAudioDirect)
            {
                this.cbMeasurement[(int)side].SelectedValue = AudiogramType.InSitu;
                this.cbMeasurement[(int)side].Enabled = false;
            }

            if ((!bAudiogram) && (!bAudioDirect))
            {
                this.cbMeasurement[(int)side].SelectedValue = AudiogramType.None;
                this.cbMeasurement[(int)side].Enabled = false;
            }

            UpdateMeasurement();
        }

        private static bool IsAudiogramAvailable(Side side)
        {
            // The client audiogram counts as available when its AC data is present.
            if (FittingUtils.CurrentPatient.GetDiagnostics(side).Audiogram.AC == null)
            {
                return false;
            }
            return true;
        }
 
        private static bool IsAudioDirectAvailable(Side side)
        {           
            // The fitting is checked first because the last step reads its in-situ node; in-situ
            // needs a fitting, AC data and a completed plain measurement.
            if (FittingUtils.CurrentPatient.GetCurrentFitting(side) == null)
            {
                return false;
            }
            if (FittingUtils.CurrentPatient.GetDiagnostics(side).InSituAudiogram.AC == null)
            {
                return false;
            }
            return FittingUtils.CurrentPatient.GetCurrentFitting(side).GetInSituNode().IsAudiogramMeasurementComplete(AudiogramMeasurementType.Plain);            
        }

        private static void InitComboBox(System.Windows.Forms.ComboBox cb, ArrayList entries, object selectedValue)
        {
            // An empty list leaves the combo box untouched.
            if (entries.Count < 1) 
                return;

            cb.BeginUpdate();
            cb.Enabled = true;
            // DataSource is bound before DisplayMember and ValueMember are set; BeginUpdate and
            // EndUpdate hold back repainting meanwhile.
            cb.DataSource = entries;
            cb.SelectedIndex = 0;

            cb.DisplayMember = "Key";
            cb.ValueMember   = "Value";
            if (selectedValue != null)
            {
                cb.SelectedValue = selectedValue;
            }
            // Falls back to the first entry when selectedValue matched nothing.
            if (cb.SelectedIndex < 0)
            {
                cb.SelectedIndex = 0;
            }
            cb.EndUpdate();
        }

        /// <summary>
        /// With Both selected, each side's combo is enabled when that side has both measurements.
        /// With one side selected, the other side's combo is disabled and the selected one is
        /// enabled under the same rule.
        /// </summary>
        private void UpdateMeasurement()
        {
            if (this.sideSelector.SelectedSide == Side.Both)
            {
                DoUpdateMeasurement(Side.Left, false);
                DoUpdateMeasurement(Side.Right, false);
            }
            else
            {
                DoUpdateMeasurement(sideSelector.SelectedSide, true);
            }
        }

        private void DoUpdateMeasurement(Side side, bool bDisable)
        {
            if (bDisable)
            {
                cbMeasurement[(int)side.OtherSide].Enabled = false;
            }
            if (IsAudiogramAvailable(side) && IsAudioDirectAvailable(side))
            {
                cbMeasurement[(int)side].Enabled = true;
            }
        }


        /// <summary>
        /// Enables extended range if appropriate
        /// </summary>
        private void UpdateCheckBoxExtendedRange()
        {
            // Uses the fitting for the selected side: the box is unchecked and disabled when no
            // extended range exists, otherwise it mirrors that fitting's current setting.
            bool extendedPossible = FittingTools.GetCurrentFitting(sideSelector.SelectedSide).HasExtendedRange;

            if (extendedPossible == false)
            {
                checkBoxExtendedRange.Checked = false;
            }
            else
            {
                checkBoxExtendedRange.Checked = FittingTools.GetCurrentFitting(sideSelector.SelectedSide).ExtendedRangeEnabled;
            }

            checkBoxExtendedRange.Enabled = extendedPossible;
        }

        private void UpdateCheckBoxProgramOptions()
        {
            // Offered only when one ear is fitted or both sides are selected; for example, a
            // two-ear fitting with only Left selected clears and disables it.
            bool b = (FittingTools.FittingSides.Count == 1)
                || (sideSelector.SelectedSide == Side.Both);

            if (!b)
                checkBoxProgramOptions.Checked = false;

            checkBoxProgramOptions.Enabled = b;
        }

        private void UpdateCheckBoxFeedbackThreshold()
        {
            // Same side rule as program options, and in addition only when all programs (ID 0) is
            // chosen.
            bool b = ((FittingTools.FittingSides.Count == 1)
                        || (sideSelector.SelectedSide == Side.Both))
                                && (ProgramID == 0);

            if (!b)
                checkBoxFeedbackThreshold.Checked = false;
            
            checkBoxFeedbackThreshold.Enabled = b;
        }

        private void UpdateRadioButtons()
        {
            // A complete reset follows the same side rule; clearing the button raises its handler,
            // which checks the user-defined option.
            bool b = (FittingTools.FittingSides.Count == 1)
                || (sideSelector.SelectedSide == Side.Both);

            if (!b)
                radioButtonComplete.Checked = false;

            radioButtonComplete.Enabled = b;
        }

        #endregion

        #region Dispose
        // Clean up any resources being used.
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRecalculate));
            this.buttonOK = new ZalleRo.AppPlatform.Gui.Button();
            this.buttonCancel = new ZalleRo.AppPlatform.Gui.Button();
            this.sideSelector = new ZalleRo.FittingApp.Fentanix.SideSelector();
            this.radioButtonUserDefined = new ZalleRo.AppPlatform.Gui.RadioButton();
            this.checkBoxProgramOptions = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.checkBoxFineTuning = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.checkBoxFeedbackThreshold = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.comboBoxPrograms = new ZalleRo.AppPlatform.Gui.ComboBox();
            this.panelRecalculate = new ZalleRo.AppPlatform.Gui.Panel();
            this.groupBoxPrograms = new ZalleRo.AppPlatform.Gui.GroupBox();
            this.labelPrograms = new ZalleRo.AppPlatform.Gui.Label();
            this.groupBoxFeedback = new ZalleRo.AppPlatform.Gui.GroupBox();
            this.groupBoxExtendedRange = new ZalleRo.AppPlatform.Gui.GroupBox();
            this.checkBoxExtendedRange = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.groupBoxOptions = new ZalleRo.AppPlatform.Gui.GroupBox();
            this.radioButtonComplete = new ZalleRo.AppPlatform.Gui.RadioButton();
            this.panelReset = new ZalleRo.AppPlatform.Gui.Panel();
            this.panelSide = new ZalleRo.AppPlatform.Gui.Panel();
            this.panelMeasurement = new ZalleRo.AppPlatform.Gui.Panel();
            this.label3 = new ZalleRo.AppPlatform.Gui.Label();
            this.label2 = new ZalleRo.AppPlatform.Gui.Label();
            this.label1 = new ZalleRo.AppPlatform.Gui.Label();
            this.cbMeasurementLeft = new ZalleRo.AppPlatform.Gui.ComboBox();
            this.cbMeasurementRight = new ZalleRo.AppPlatform.Gui.ComboBox();
            this.panelDialogButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxPrograms)).BeginInit();
            this.panelRecalculate.SuspendLayout();
            this.groupBoxPrograms.SuspendLayout();
            this.groupBoxFeedback.SuspendLayout();
            this.groupBoxExtendedRange.SuspendLayout();
            this.groupBoxOptions.SuspendLayout();
            this.panelReset.SuspendLayout();
            this.panelSide.SuspendLayout();
            this.panelMeasurement.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbMeasurementLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbMeasurementRight)).BeginInit();
            this.SuspendLayout();
            // 
            // panelDialogButtons
            // 
            this.panelDialogButtons.Controls.Add(this.buttonOK);
            this.panelDialogButtons.Controls.Add(this.buttonCancel);
            resources.ApplyResources(this.panelDialogButtons, "panelDialogButtons");
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonCancel, 0);
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonOK, 0);
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.BorderSize = 3;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.BorderSize = 3;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // sideSelector
            // 
            resources.ApplyResources(this.sideSelector, "sideSelector");
            this.sideSelector.Name = "sideSelector";
            // 
            // radioButtonUserDefined
            // 
            resources.ApplyResources(this.radioButtonUserDefined, "radioButtonUserDefined");
            this.radioButtonUserDefined.Name = "radioButtonUserDefined";
            this.radioButtonUserDefined.CheckedChanged += new System.EventHandler(this.radioButtonUserDefined_CheckedChanged);
            // 
            // checkBoxProgramOptions
            // 
            resources.ApplyResources(this.checkBoxProgramOptions, "checkBoxProgramOptions");
            this.checkBoxProgramOptions.Name = "checkBoxProgramOptions";
            // 
            // checkBoxFineTuning
            // 
            resources.ApplyResources(this.checkBoxFineTuning, "checkBoxFineTuning");
            this.checkBoxFineTuning.Name = "checkBoxFineTuning";
            // 
            // checkBoxFeedbackThreshold
            // 
            resources.ApplyResources(this.checkBoxFeedbackThreshold, "checkBoxFeedbackThreshold");
            this.checkBoxFeedbackThreshold.Name = "checkBoxFeedbackThreshold";
            // 
            // comboBoxPrograms
            // 
            this.comboBoxPrograms.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxPrograms, "comboBoxPrograms");
            this.comboBoxPrograms.Items.AddRange(new object[] {
                                                                  resources.GetString("comboBoxPrograms.Items"),
                                                                  resources.GetString("comboBoxPrograms.Items1"),
                                                                  resources.GetString("comboBoxPrograms.Items2"),
                                                                  resources.GetString("comboBoxPrograms.Items3")});
            this.comboBoxPrograms.Name = "comboBoxPrograms";
            // 
            // panelRecalculate
            // 
            resources.ApplyResources(this.panelRecalculate, "panelRecalculate");
            this.panelRecalculate.Controls.Add(this.groupBoxPrograms);
            this.panelRecalculate.Controls.Add(this.groupBoxFeedback);
            this.panelRecalculate.Controls.Add(this.radioButtonUserDefined);
            this.panelRecalculate.Controls.Add(this.groupBoxExtendedRange);
            this.panelRecalculate.Controls.Add(this.groupBoxOptions);
            this.panelRecalculate.Name = "panelRecalculate";
            // 
            // groupBoxPrograms
            // 
            this.groupBoxPrograms.BorderColor = System.Drawing.Color.Transparent;
            this.groupBoxPrograms.BorderSize = 1;
            this.groupBoxPrograms.Controls.Add(this.comboBoxPrograms);
            this.groupBoxPrograms.Controls.Add(this.labelPrograms);
            resources.ApplyResources(this.groupBoxPrograms, "groupBoxPrograms");
            this.groupBoxPrograms.Name = "groupBoxPrograms";
            this.groupBoxPrograms.TabStop = false;
            // 
            // labelPrograms
            // 
            this.labelPrograms.Image = null;
            resources.ApplyResources(this.labelPrograms, "labelPrograms");
            this.labelPrograms.Name = "labelPrograms";
            // 
            // groupBoxFeedback
            // 
            resources.ApplyResources(this.groupBoxFeedback, "groupBoxFeedback");
            this.groupBoxFeedback.BorderSize = 1;
            this.groupBoxFeedback.Controls.Add(this.checkBoxFeedbackThreshold);
            this.groupBoxFeedback.Name = "groupBoxFeedback";
            this.groupBoxFeedback.TabStop = false;
            // 
            // groupBoxExtendedRange
            // 
            resources.ApplyResources(this.groupBoxExtendedRange, "groupBoxExtendedRange");
            this.groupBoxExtendedRange.BorderSize = 1;
            this.groupBoxExtendedRange.Controls.Add(this.checkBoxExtendedRange);
            this.groupBoxExtendedRange.Name = "groupBoxExtendedRange";
            this.groupBoxExtendedRange.TabStop = false;
            // 
            // checkBoxExtendedRange
            // 
            resources.ApplyResources(this.checkBoxExtendedRange, "checkBoxExtendedRange");
            this.checkBoxExtendedRange.Name = "checkBoxExtendedRange";
            // 
            // groupBoxOptions
            // 
            resources.ApplyResources(this.groupBoxOptions, "groupBoxOptions");
            this.groupBoxOptions.BorderSize = 1;
            this.groupBoxOptions.Controls.Add(this.checkBoxProgramOptions);
            this.groupBoxOptions.Controls.Add(this.checkBoxFineTuning);
            this.groupBoxOptions.Name = "groupBoxOptions";
            this.groupBoxOptions.TabStop = false;
            // 
            // radioButtonComplete
            // 
            resources.ApplyResources(this.radioButtonComplete, "radioButtonComplete");
            this.radioButtonComplete.Name = "radioButtonComplete";
            this.radioButtonComplete.CheckedChanged += new System.EventHandler(this.radioButtonComplete_CheckedChanged);
            // 
            // panelReset
            // 
            resources.ApplyResources(this.panelReset, "panelReset");
            this.panelReset.Controls.Add(this.radioButtonComplete);
            this.panelReset.Name = "panelReset";
            // 
            // panelSide
            // 
            resources.ApplyResources(this.panelSide, "panelSide");
            this.panelSide.Controls.Add(this.sideSelector);
            this.panelSide.Name = "panelSide";
            // 
            // panelMeasurement
            // 
            resources.ApplyResources(this.panelMeasurement, "panelMeasurement");
            this.panelMeasurement.Controls.Add(this.label3);
            this.panelMeasurement.Controls.Add(this.label2);
            this.panelMeasurement.Controls.Add(this.label1);
            this.panelMeasurement.Controls.Add(this.cbMeasurementLeft);
            this.panelMeasurement.Controls.Add(this.cbMeasurementRight);
            this.panelMeasurement.Name = "panelMeasurement";
            // 
            // label3
            // 
            this.label3.Image = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Image = null;
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.FontStyle = System.Drawing.FontStyle.Bold;
            this.label1.Image = null;
            this.label1.Name = "label1";
            // 
            // cbMeasurementLeft
            // 
            resources.ApplyResources(this.cbMeasurementLeft, "cbMeasurementLeft");
            this.cbMeasurementLeft.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMeasurementLeft.Name = "cbMeasurementLeft";
            // 
            // cbMeasurementRight
            // 
            this.cbMeasurementRight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbMeasurementRight, "cbMeasurementRight");
            this.cbMeasurementRight.Name = "cbMeasurementRight";
            // 
            // FormRecalculate
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panelMeasurement);
            this.Controls.Add(this.panelSide);
            this.Controls.Add(this.panelReset);
            this.Controls.Add(this.panelRecalculate);
            this.Name = "FormRecalculate";
            this.Controls.SetChildIndex(this.panelRecalculate, 0);
            this.Controls.SetChildIndex(this.panelReset, 0);
            this.Controls.SetChildIndex(this.panelSide, 0);
            this.Controls.SetChildIndex(this.panelMeasurement, 0);
            this.Controls.SetChildIndex(this.panelDialogButtons, 0);
            this.panelDialogButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxPrograms)).EndInit();
            this.panelRecalculate.ResumeLayout(false);
            this.groupBoxPrograms.ResumeLayout(false);
            this.groupBoxFeedback.ResumeLayout(false);
            this.groupBoxExtendedRange.ResumeLayout(false);
            this.groupBoxOptions.ResumeLayout(false);
            this.panelReset.ResumeLayout(false);
            this.panelSide.ResumeLayout(false);
            this.panelMeasurement.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbMeasurementLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbMeasurementRight)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Ok and Cancel

        /// <summary>
        /// Complete mode forces program 0 and every reset flag. User-defined mode copies the check
        /// boxes and writes the extended-range choice straight to the fitting before Recalculate
        /// runs.
        /// </summary>
        private void buttonOK_Click(object sender, System.EventArgs e)
        {            
            Recalculation recalculation = new Recalculation();
            recalculation.side = sideSelector.SelectedSide;
            // Sides then tells the caller which ears were recalculated.
            _sides = recalculation.side;
            // Both sides' measurement types are copied whatever side is selected.
            recalculation.audiogramType[0] = (AudiogramType)cbMeasurement[0].SelectedValue;
            recalculation.audiogramType[1] = (AudiogramType)cbMeasurement[1].SelectedValue;

            using (AppCursor.Wait())
            {
                if (radioButtonComplete.Checked)
                {
                    recalculation.ProgramID = 0;
                    recalculation.ResetHi = true;
                    recalculation.ResetFeedbackThreshold = true;
                    recalculation.ResetFineTuning = true;
                    recalculation.ResetProgramOptions = true;
                }
                else
                {
                    recalculation.ProgramID = ProgramID;
                    recalculation.ResetHi = false;
                    recalculation.ResetFeedbackThreshold = checkBoxFeedbackThreshold.Checked;
                    recalculation.ResetFineTuning = checkBoxFineTuning.Checked;
                    recalculation.ResetProgramOptions = checkBoxProgramOptions.Checked;
                    // The fitting is written only when the check box differs from its current
                    // setting.
                    if (FittingTools.GetCurrentFitting(sideSelector.SelectedSide).ExtendedRangeEnabled != checkBoxExtendedRange.Checked)
                    {
                        FittingTools.GetCurrentFitting(sideSelector.SelectedSide).ExtendedRangeEnabled = checkBoxExtendedRange.Checked;
                    }
                }

                // Times the recalculation and wraps it and the program manager update in a facade
                // command for the selected side.
                using (new MeasureTime(MeasureTime.Types.Recalculation))
                using (CommonData.FacadeRoot.Command(ZalleRo.AppFramework.GUIResource.Command.MenuGeneralRecalculate, recalculation.side, true))
                    {
                        CommonData.RecalcNode.Recalculate(recalculation);
                        IProgramManagerNode programManagerNode = FittingUtils.CurrentPatient.ProgramManagerNode;
                        // Program manager changes are applied after Recalculate has run.
                        programManagerNode.ApplyChanges();
                    }
            }
        }

        /// <summary>
        /// Cancel is not a no-op: it still recalculates targets for both sides inside a facade
        /// command.
        /// </summary>
        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            // Target-Targat-Berechnung
            using (CommonData.FacadeRoot.Command(
                ZalleRo.AppFramework.GUIResource.Command.MenuGeneralRecalculate, Side.Both, true))
            {
                CommonData.RecalcNode.RecalculateTarget();
            }
        }

        /// <summary>
        /// The user-defined and complete-reset buttons mirror each other: each one enables or
        /// disables the option groups and sets the other button to the opposite state.
        /// </summary>
        private void radioButtonUserDefined_CheckedChanged(object sender, System.EventArgs e)
        {           
            bool b = ((System.Windows.Forms.RadioButton)sender).Checked;
            groupBoxPrograms.Enabled = b;
            groupBoxOptions.Enabled = b;
            groupBoxFeedback.Enabled = b;
            groupBoxExtendedRange.Enabled = b;

            radioButtonComplete.Checked = !b;
        }

        private void radioButtonComplete_CheckedChanged(object sender, System.EventArgs e)
        {            
            bool b = ((System.Windows.Forms.RadioButton)sender).Checked;
            groupBoxPrograms.Enabled = !b;
            groupBoxOptions.Enabled = !b;
            groupBoxFeedback.Enabled = !b;
            groupBoxExtendedRange.Enabled = !b;

            radioButtonUserDefined.Checked = !b;

            // A complete reset selects both sides when both ears are fitted.
            if (b && ((FittingTools.FittingSides.ToSide()) == Side.Both))
            {
                sideSelector.SelectedSide = Side.Both;
            }
        }

        /// <summary>
        /// A side change re-runs every side-dependent enable rule and the measurement combo states.
        /// </summary>
        private void sideSelector_SelectedSideChanged(object sender, EventArgs e)
        {
            UpdateCheckBoxProgramOptions();
            UpdateCheckBoxFeedbackThreshold();
            UpdateRadioButtons();           
            UpdateCheckBoxExtendedRange();
            UpdateMeasurement();
        }

        /// <summary>
        /// Only the feedback threshold option depends on the chosen program.
        /// </summary>
        private void comboBoxPrograms_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateCheckBoxFeedbackThreshold();
        }
        #endregion
    }
}
