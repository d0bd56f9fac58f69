/*
 * Provides the Back/Next bar of a fitting wizard: it moves between fitting steps held in a
 * WizFittingSteps collection and fills a separate tool panel with shortcut buttons for the current
 * step. Initialize must run first, because it creates the step collection and the curtain and
 * subscribes to form and tool-entry events. Then SelectInitialFittingStep picks the first step.
 * Every step change goes through InitStep, which swaps the current step and asks the command
 * system to show a form. Form-selection events push the previous form onto a back stack, which
 * SelectPrev pops before it falls back to the step's own PrevStep.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalleRo.AppPlatform.GuiFramework;

namespace ZalleRo.FittingApp.Fentanix {

    /// <summary>
    /// Summary description for WizNavigation.
    /// </summary>
    public class WizNavigation : UserControl {

        /// <summary>
        /// Created in Initialize and null until then, so FindKey and indexing calls fail if
        /// Initialize was not called.
        /// </summary>
        WizFittingSteps _wizSteps;

        /// <summary>
        /// Null until the first InitStep; most members dereference it unchecked, so they need a
        /// step to have been selected.
        /// </summary>
        FittingStep _currStep;

        /// <summary>
        /// Holds IFormBase instances pushed by Instance_FormSelected and popped by SelectPrev,
        /// newest on top.
        /// </summary>
        Stack _backStack = new Stack();

        /// <summary>
        /// The designer text of the Next button, kept so UpdateButtons can restore it after a last
        /// step has shown the finish text.
        /// </summary>
        string _nextString;

        /// <summary>
        /// While false, form selections are not recorded on the back stack.
        /// </summary>
        bool _backStackEnabled;

        Control _toolPanel;

        Control _wizPanel;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        private ZalleRo.AppPlatform.Gui.Button buttonPrev;

        private ZalleRo.AppPlatform.Gui.Button buttonNext;

        private ZalleRo.AppPlatform.Gui.ImageSet imageSet;

        /// <summary>
        /// Shown over the wizard panel when a form is released and faded once the next form is
        /// selected.
        /// </summary>
        CurtainForm _curtain;

        public WizNavigation() {

            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Captured before any UpdateButtons call overwrites buttonNext.Text.
            _nextString = buttonNext.Text;
            // Both buttons share one bold pixel font 2.66 px taller than the control font; a 13 px
            // height gives 15.66 px.
            buttonNext.Font = buttonPrev.Font =
                new Font(Font.FontFamily, Font.GetHeight() + 2.66F, FontStyle.Bold, GraphicsUnit.Pixel);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            // Removed again in Dispose.
            GuiTheme.Changed += new EventHandler(GuiTheme_Changed);
        }

        public event EventHandler InstructionsChanged;

        /// <summary>
        /// Must be called before SelectInitialFittingStep or any navigation; wizPanel is where the
        /// curtain is shown during form swaps.
        /// </summary>
        public void Initialize(Control wizPanel, Control toolPanel) {

            _wizSteps = new WizFittingSteps();
            _toolPanel = toolPanel;
            _wizPanel = wizPanel;

            _curtain = new CurtainForm();

            MainFormManager.Instance.FormSelected +=
                new FormSelectedHandler(Instance_FormSelected);

            MainFormManager.Instance.FormReleasing +=
                new FormReleasingHandler(Instance_FormReleasing);

            FittingStep.ToolEntriesChanged +=
                new EventHandler(FittingStep_ToolEntriesChanged);
        }

        public Control ToolPanel {
            get { return _toolPanel; }
            set { _toolPanel = value; }
        }

        public WizFittingSteps FittingSteps {
            get { return _wizSteps; }
        }

        /// <summary>
        /// With a null formType, the start step comes from the application mode; otherwise it is
        /// the step that contains formType.
        /// </summary>
        public void SelectInitialFittingStep(Type formType) {

            FittingStepKey key;
            if (formType == null) {
                // With no form type, Noah starts at the fitting step if a fitting exists and at
                // the audiogram otherwise. All other cases start at Client.
                if (CommonData.IsNoah) {
                    key = FittingUtils.CurrentFitting != null ?
                          FittingStepKey.Fitting : FittingStepKey.Audiogram;
                }
                else {
                    key = FittingStepKey.Client;
                }
            }
            else {
                key = _wizSteps.FindKey(formType);
                if (key == FittingStepKey.Undefined) {
                    // A form type that belongs to no step is rejected rather than shown outside
                    // the wizard.
                    throw new ArgumentException("Cannot find " + formType.Name + " in any fitting step.");
                }
            }

            // The stack is emptied and recording is paused, so the selection of the first form
            // does not push whatever form was shown before.
            _backStack.Clear();
            _backStackEnabled = false;

            InitStep(key, formType);
            InitToolButtons();

            _backStackEnabled = true;
            SetActiveControl();
        }

        /// <summary>
        /// Order matters: the old step is detached and terminated, the new one initialized and
        /// subscribed, buttons updated, the form selected, and only then Initialized called.
        /// </summary>
        public void InitStep(FittingStepKey key, Type formType) {

            if (_currStep != null) {
                // Unsubscribing before Terminate keeps late events from the old step from updating
                // this control.
                _currStep.NavigationFlowChanged -= new EventHandler(_currStep_NavigationFlowChanged);
                _currStep.InstructionsChanged -= new InstructionsChangedEventHandler(currStep_InstructionsChanged);
                _currStep.Terminate();
            }

            // _currStep is replaced before SelectForm, so a FormSelected notification for this
            // form finds a matching key and does not re-enter InitStep.
            _currStep = _wizSteps[key];
            _currStep.Initialize();
            _currStep.InstructionsChanged +=
                new InstructionsChangedEventHandler(currStep_InstructionsChanged);
            _currStep.NavigationFlowChanged +=new EventHandler(_currStep_NavigationFlowChanged);

            UpdateButtons();
            // A null formType falls back to the step's default form.
            SelectForm(formType == null ? _currStep.Form : formType );

            _currStep.Initialized();
        }

        void UpdateButtons() {

            int stepNo = _wizSteps.GetStepNumber(_currStep);

            // Back is enabled only from step number 2 on and only while the step allows
            // navigation; step 1 always disables it.
            buttonPrev.Enabled = stepNo > 1 && _currStep.IsNavigationEnabled;
            buttonNext.Enabled = _currStep.IsNavigationEnabled;

            bool last = _currStep.IsLastFittingStep;

            // Image 2 marks the last step and image 1 the others; the text changes too, with any
            // "..." removed, so "Next..." becomes "Next".
            buttonNext.ImageIndex = last ? 2 : 1;
            string nextString = last ?
                GuiStrings.GetString("EndFitting.Finish") : _nextString;
            buttonNext.Text = nextString.Replace("...", "");
        }

        void _currStep_NavigationFlowChanged(object sender, EventArgs e) {
            UpdateButtons();
        }

        public string[] CurrentInstructions {

            get {
                string[] lines = { "?", "?" };
                lines[0] = _currStep.Title;
                if (_currStep.SubTitle != "") {
                    lines[0] += " (" + _currStep.SubTitle + ")";
                }
                lines[1] = _currStep.Instructions;
                return lines;
            }
        }

        #region Privates

        void InitStep(FittingStepKey key) {
            InitStep(key, null);
        }

        /// <summary>
        /// Tool entries are mapped in order onto the tool panel's Button children. The index i
        /// counts every child control, so a non-Button child uses up an entry index. With no
        /// entries the buttons are left as they are and the whole panel is hidden.
        /// </summary>
        void InitToolButtons() {
            ToolEntryCollection entries = _currStep.ToolEntries;

            if (entries.Count > 0) {
                int i = 0;
                foreach (Control c in ToolPanel.Controls) {
                    Button button = c as Button;
                    if (button != null) {
                        if (i < entries.Count) {
                            ToolEntry e = entries[i];
                            FittingStep step = _wizSteps[e.FittingStepKey];
                            // An empty entry label falls back to the label of the target step.
                            button.Text = e.Label != "" ? e.Label : step.Label;
                            button.Tag = e;
                            button.Visible = true;
                            
                            // Removing before adding keeps repeated calls from attaching the click
                            // handler twice.
                            button.Click -= new EventHandler(toolButton_Click);
                            button.Click += new EventHandler(toolButton_Click);
                            
                            // The entry keeps a reference to the button that now represents it.
                            e.Control = button;
                        }
                        else {
                            button.Visible = false;
                        }
                    }
                    i++;
                }
            }

            ToolPanel.Visible = entries.Count > 0;
        }

        protected override void Dispose(bool disposing) {

            if (disposing) {

                GuiTheme.Changed -= new EventHandler(GuiTheme_Changed);

                MainFormManager.Instance.FormSelected -=
                    new FormSelectedHandler(Instance_FormSelected);

                FittingStep.ToolEntriesChanged -=
                    new EventHandler(FittingStep_ToolEntriesChanged);

                if (components != null) {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        void NotifyInstructionsChanged() {
            if (InstructionsChanged != null) {
                InstructionsChanged(this, EventArgs.Empty);
            }
        }

        void SelectForm( Type formType ) {
            // The form is shown through the command system, which in turn raises FormSelected.
            Commands.Execute( Commands.CmdSelectForm, formType );
        }

        #region Event handling

        void currStep_InstructionsChanged(object sender, InstructionsChangedEventArgs e) {
            NotifyInstructionsChanged();
        }

        void Instance_FormSelected(object sender, FormSelectedEventArgs e) {
            // Outside wizard mode, form changes are ignored entirely.
            if (!CommonData.IsWizard) {
                return;
            }

            if (_backStackEnabled && e.PreviousForm != null) {
                _backStack.Push(e.PreviousForm);
            }

            // Only a form from a different step re-initializes; a form inside the current step
            // keeps it, and tool buttons and instructions are still refreshed.
            FittingStepKey key = _wizSteps.FindKey(e.CurrentForm.GetType());
            if (key != _currStep.Key) {
                 InitStep(key, e.CurrentForm.GetType());
            }

            InitToolButtons();
            NotifyInstructionsChanged();

            // Removes the curtain shown by Instance_FormReleasing.
            _curtain.Fade();

            SetActiveControl();
        }

        void SetActiveControl() {
            // Posted rather than executed, so focus moves to Next once the queued command runs,
            // after the current selection work finishes.
            Commands.Post( "SetActiveControl", SetActiveControlHandler, null);
        }

        void SetActiveControlHandler(IAppCommand cmd, params object[] p) {
            ActiveControl = buttonNext;
        }

        void Instance_FormReleasing(object sender, FormReleasingEventArgs e) {
            if (!CommonData.IsWizard) {
                return;
            }

            // The curtain is shown owned by the main frame over the wizard panel, unless the panel
            // is already disposed.
            if (!_wizPanel.IsDisposed) {
                _curtain.SetOwner(MainFrame.Instance);
                _curtain.Show(_wizPanel);
            }
        }

        void GuiTheme_Changed(object sender, EventArgs e) {
            UpdateThemeColors();
        }

        void FittingStep_ToolEntriesChanged(object sender, EventArgs e) {
            InitToolButtons();
        }
        #endregion Event handling

        #endregion Privates

        #region EventHandler

        void buttonPrev_Click(object sender, EventArgs e) {
            SelectPrev();
        }

        void buttonNext_Click(object sender, System.EventArgs e) {
            SelectNext();
        }

        void toolButton_Click(object sender, EventArgs e) {
            ToolEntry entry = ((Control)sender).Tag as ToolEntry;
            if (entry != null) {
                // An entry's cancel handler can veto the jump by setting Cancel.
                if (entry.SelectStepCancelHandler != null) {
                    CancelEventArgs ce = new CancelEventArgs(false);
                    entry.SelectStepCancelHandler(this, ce);
                    if (ce.Cancel) {
                        return;
                    }
                }
                InitStep(entry.FittingStepKey);
            }
        }

        #endregion EventHandler

        /// <summary>
        /// Returns the first type that belongs to any step, or null when none does or the array is
        /// empty.
        /// </summary>
        internal Type GetValidFormType(Type[] formTypes) {
            for (int i = 0; i < formTypes.Length; i++) {
                if (_wizSteps.FindKey(formTypes[i]) != FittingStepKey.Undefined) {
                    return formTypes[i];
                }
            }
            return null;
        }

        public void SelectNext() {
            
            // The current step may veto leaving; an Undefined NextStep leaves the wizard where it
            // is.
            if (!_currStep.CheckNextStep()) {
                return;
            }

            FittingStepKey key = _currStep.NextStep;
            if (key != FittingStepKey.Undefined) {
                InitStep(key);
            }
        }

        public void SelectPrev() {
            
            try {
                // Recording is paused so the form reselected from the stack is not pushed again;
                // the finally block restores it after any return or exception.
                _backStackEnabled = false;

                // A recorded form takes precedence over the step's PrevStep, so Back retraces the
                // actual path through forms.
                if (_backStack.Count > 0) {
                    IFormBase form = (IFormBase)_backStack.Pop();
                    SelectForm(form.GetType());
                    return;
                }

                if (!_currStep.CheckPrevStep()) {
                    return;
                }

                FittingStepKey key = _currStep.PrevStep;
                if (key != FittingStepKey.Undefined) {
                    InitStep(key);
                }
            } finally {
                _backStackEnabled = true;
            }
        }

        void UpdateThemeColors() {
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WizNavigation));
            this.buttonPrev = new ZalleRo.AppPlatform.Gui.Button();
            this.imageSet = new ZalleRo.AppPlatform.Gui.ImageSet(this.components);
            this.buttonNext = new ZalleRo.AppPlatform.Gui.Button();
            this.SuspendLayout();
            // 
            // buttonPrev
            // 
            this.buttonPrev.AccessibleDescription = resources.GetString("buttonPrev.AccessibleDescription");
            this.buttonPrev.AccessibleName = resources.GetString("buttonPrev.AccessibleName");
            this.buttonPrev.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonPrev.Anchor")));
            this.buttonPrev.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonPrev.BackgroundImage")));
            this.buttonPrev.BorderSize = 3;
            this.buttonPrev.BuddyButton = null;
            this.buttonPrev.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonPrev.Dock")));
            this.buttonPrev.Enabled = ((bool)(resources.GetObject("buttonPrev.Enabled")));
            this.buttonPrev.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonPrev.FlatStyle")));
            this.buttonPrev.Font = ((System.Drawing.Font)(resources.GetObject("buttonPrev.Font")));
            this.buttonPrev.ForeColor = System.Drawing.Color.Green;
            this.buttonPrev.Image = ((System.Drawing.Image)(resources.GetObject("buttonPrev.Image")));
            this.buttonPrev.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonPrev.ImageAlign")));
            this.buttonPrev.ImageIndex = ((int)(resources.GetObject("buttonPrev.ImageIndex")));
            this.buttonPrev.ImageSet = this.imageSet;
            this.buttonPrev.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonPrev.ImeMode")));
            this.buttonPrev.Location = ((System.Drawing.Point)(resources.GetObject("buttonPrev.Location")));
            this.buttonPrev.Name = "buttonPrev";
            this.buttonPrev.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonPrev.RightToLeft")));
            this.buttonPrev.Size = ((System.Drawing.Size)(resources.GetObject("buttonPrev.Size")));
            this.buttonPrev.TabIndex = ((int)(resources.GetObject("buttonPrev.TabIndex")));
            this.buttonPrev.Text = resources.GetString("buttonPrev.Text");
            this.buttonPrev.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonPrev.TextAlign")));
            this.buttonPrev.Visible = ((bool)(resources.GetObject("buttonPrev.Visible")));
            this.buttonPrev.Click += new System.EventHandler(this.buttonPrev_Click);
            // 
            // imageSet
            // 
            this.imageSet.Images.AddRange(new System.Drawing.Image[] {
            ((System.Drawing.Image)(resources.GetObject("imageSet.Images"))),
            ((System.Drawing.Image)(resources.GetObject("imageSet.Images1"))),
            ((System.Drawing.Image)(resources.GetObject("imageSet.Images2"))),
            ((System.Drawing.Image)(resources.GetObject("imageSet.Images3"))),
            ((System.Drawing.Image)(resources.GetObject("imageSet.Images4")))});
            this.imageSet.ImageSize = new System.Drawing.Size(24, 24);
            // 
            // buttonNext
            // 
            this.buttonNext.AccessibleDescription = resources.GetString("buttonNext.AccessibleDescription");
            this.buttonNext.AccessibleName = resources.GetString("buttonNext.AccessibleName");
            this.buttonNext.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonNext.Anchor")));
            this.buttonNext.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(171)))), ((int)(((byte)(87)))));
            this.buttonNext.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonNext.BackgroundImage")));
            this.buttonNext.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(171)))), ((int)(((byte)(87)))));
            this.buttonNext.BorderSize = 3;
            this.buttonNext.BuddyButton = null;
            this.buttonNext.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonNext.Dock")));
            this.buttonNext.Enabled = ((bool)(resources.GetObject("buttonNext.Enabled")));
            this.buttonNext.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonNext.FlatStyle")));
            this.buttonNext.Font = ((System.Drawing.Font)(resources.GetObject("buttonNext.Font")));
            this.buttonNext.ForeColor = System.Drawing.Color.White;
            this.buttonNext.Image = ((System.Drawing.Image)(resources.GetObject("buttonNext.Image")));
            this.buttonNext.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonNext.ImageAlign")));
            this.buttonNext.ImageIndex = ((int)(resources.GetObject("buttonNext.ImageIndex")));
            this.buttonNext.ImageSet = this.imageSet;
            this.buttonNext.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonNext.ImeMode")));
            this.buttonNext.Location = ((System.Drawing.Point)(resources.GetObject("buttonNext.Location")));
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonNext.RightToLeft")));
            this.buttonNext.Size = ((System.Drawing.Size)(resources.GetObject("buttonNext.Size")));
            this.buttonNext.TabIndex = ((int)(resources.GetObject("buttonNext.TabIndex")));
            this.buttonNext.Text = resources.GetString("buttonNext.Text");
            this.buttonNext.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonNext.TextAlign")));
            this.buttonNext.Visible = ((bool)(resources.GetObject("buttonNext.Visible")));
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // WizNavigation
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.buttonPrev);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "WizNavigation";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.ResumeLayout(false);

        }
        #endregion
    }
}
