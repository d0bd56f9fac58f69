/*
 * Shows and edits feature settings for the program picked in a program selector, within the
 * current fitting. The constructor builds the controls and fills them through UpdateControls. It
 * saves the active side, switches the selected sides to the fitting sides, subscribes to
 * ProgramChanged, binds toolbar triggers and starts a timer. Choosing another program writes its
 * ID to FittingTools and re-initialises the feature controls for that program. OnClosing undoes
 * the side switch, the subscription and the triggers. Meanwhile the timer keeps the selector's
 * coupling flag in step with the mouse pointer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.FittingApp.Fentanix
{
    public class FormProgramOpt : FormDialogBase
    {
        private ZalleRo.AppPlatform.Gui.Button buttonOK;
        private DialogToolBar dialogToolBar;
        private ZalleRo.AppPlatform.Gui.ToolBarButton tbSnapshot;
        private ZalleRo.AppPlatform.Gui.ToolBarButton tbSession;
        private ZalleRo.AppPlatform.Gui.Button buttonCancel;
        private System.Windows.Forms.Panel panelControls;
        private ProgramSelector programSelector;
        private InputSourceSelector inputSourceSelector1;
        private CaptionPanel panelAdjustFeature;
        private BeamFormerModeControlA beamFormerModeControlA1;
        private FeatureRadioButtonArray featureRadioButtonArray4;
        private DirectionalListeningDefaultControl directionalListeningDefaultControl;
        private FeatureRadioButtonArray featureRadioButtonArray3;
        private FeatureRadioButtonArray featureRadioButtonArray2;
        private FeatureRadioButtonArray featureRadioButtonArray1;
        private FeatureRadioButtonArray featureRadioButtonArray5;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;

        /// <summary>
        /// Program whose features are shown. It is set from the selector's ID in UpdateControls and
        /// in the selector handler, then read by UpdateFeatureControls.
        /// </summary>
        private IProgramNode _program;
        /// <summary>
        /// Active side captured at construction and written back in OnClosing, but only if it is
        /// Left, Right or Both.
        /// </summary>
        private Side _side;

        private System.Windows.Forms.Timer _timerCheckAutoPilotCoupling;

        /// <summary>
        /// Only these two radio arrays take part in the hover check for autopilot coupling.
        /// </summary>
        private ProgramOptionControl[] _coupledFeaturesProgramOptionControls;

        public FormProgramOpt()
        {
            using (var m = new MeasureTime(MeasureTime.Types.ProgramOptionsDialog))
            {
                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();
                UpdateControls();

                _side = FittingTools.ActiveSides.ToSide();
                // The selected sides stay switched to the fitting sides while the dialog is open,
                // and OnClosing restores the saved value.
                FittingTools.SelectedSides.Set(FittingTools.FittingSides.ToSide());

                FittingTools.ProgramChanged += FittingTools_ProgramChanged;

                AddTriggers();

                // The command list is cleared here on opening and again in OnClosing.
                CommonData.CommandNode.DeleteCommands();

                // autopilot couplings
                _coupledFeaturesProgramOptionControls = new ProgramOptionControl[] {featureRadioButtonArray1, featureRadioButtonArray2};
                _timerCheckAutoPilotCoupling = new System.Windows.Forms.Timer();
                // Hover state is found by polling the mouse position every 200 ms, not by mouse
                // events.
                _timerCheckAutoPilotCoupling.Interval = 200;
                _timerCheckAutoPilotCoupling.Tick += _timerCheckAutoPilotCoupling_Tick;
                _timerCheckAutoPilotCoupling.Start();
            }
        }

        public void FittingTools_ProgramChanged(object sender, ProgramChangedEventArgs e)
        {
            // Notifications raised with this form as sender are ignored, so only changes made
            // elsewhere refresh the controls.
            if (sender != this)
            {
                UpdateControls();
            }
        }

        /// <summary>
        /// Binds the two toolbar buttons to their commands. RemoveTriggers, called from OnClosing,
        /// must undo exactly these pairs.
        /// </summary>
        public void AddTriggers()
        {
            Commands.AddTriggerItem(Commands.CmdShowSessions, tbSession);
            Commands.AddTriggerItem(Commands.CmdAddSnapshot, tbSnapshot);
        }

        public void RemoveTriggers()
        {
            Commands.RemoveTriggerItem(Commands.CmdShowSessions, tbSession);
            Commands.RemoveTriggerItem(Commands.CmdAddSnapshot, tbSnapshot);
        }

        /// <summary>
        /// Result is true only if one of the two coupled controls is visible, enabled, reports
        /// coupling and lies under the pointer; the first match ends the loop. Example: the pointer
        /// rests over array 2 with coupling on, so the flag is true; once it moves away, the next
        /// tick writes false.
        /// </summary>
        private void CheckAutoPilotProgramsCoupling()
        {
            var couplingPossible = false; // default

            // only check controls that are visible and enabled
            foreach (var control in _coupledFeaturesProgramOptionControls)
            {
                if (control.Visible && control.Enabled)
                {
                    if (control.AutoPilotProgramsCoupled)
                    {
                        // if mouse pointer is over the control
                        if (control.ClientRectangle.Contains(control.PointToClient(Control.MousePosition)))
                        {
                            couplingPossible = true;
                            break;
                        }
                    }
                }
            }

            // update program selector checkbox
            programSelector.AutoPilotProgramsCoupled = couplingPossible;
        }

        /// <summary>
        /// The selector must be refilled first, because GetSelectedProgram reads its ID, and
        /// UpdateFeatureControls then uses the resulting _program.
        /// </summary>
        private void UpdateControls()
        {
            UpdateProgramSelector();

            _program = GetSelectedProgram();
            UpdateFeatureControls();

            dialogToolBar.Initialize();
        }

        private void UpdateProgramSelector()
        {
            // The handler is detached while the list is refilled and the ID set. Otherwise these
            // changes would run the handler, which writes the ID back and re-initialises the
            // features a second time.
            programSelector.SelectedProgramIDChanged -= programSelector_SelectedProgramIDChanged;
            programSelector.InitPrograms();
            programSelector.SelectedProgramID = FittingTools.SelectedProgramID;
            programSelector.SelectedProgramIDChanged += programSelector_SelectedProgramIDChanged;
        }

        private IProgramNode GetSelectedProgram()
        {
            // The ID is narrowed to ushort; in the default unchecked context a value above 65535
            // would wrap.
            return FittingUtils.CurrentFitting.GetProgramNode((ushort)programSelector.SelectedProgramID);
        }

        private void UpdateFeatureControls()
        {
            featureRadioButtonArray1.Label.Text = GuiOption.StringFeedbackCanceler;
            featureRadioButtonArray2.Label.Text = GuiStrings.GetString("Text.SmartControl");
            featureRadioButtonArray3.Label.Text = GuiOption.StringReverberationCanceller;
            featureRadioButtonArray4.Label.Text = GuiOption.StringNoiseCanceler;
            featureRadioButtonArray5.Label.Text = GuiOption.StringWindNoiseCanceler;
            beamFormerModeControlA1.Label.Text = GuiStrings.GetString("Text.MicrophoneMode");

            // Each array gets the program and a feature interface type. Array 2 gets false as its
            // last argument where the others get a GuiOption flag.
            featureRadioButtonArray1.Init(_program, typeof (IFeedbackCancellerA), GuiOption.DisplayOnOffFCRange);
            featureRadioButtonArray2.Init(_program, typeof (ISmartControlA), false);
            featureRadioButtonArray3.Init(_program, typeof (IReverberationCancellerA), GuiOption.DisplayOnOffRCRange);
            featureRadioButtonArray4.Init(_program, typeof (INoiseCancellerA), GuiOption.DisplayOnOffNCRange);
            featureRadioButtonArray5.Init(_program, typeof (IWindNoiseCancellerA), GuiOption.DisplayOnOffWNCRange);

            // Indexing this two-slot array by Side values requires Left and Right to map to 0 and
            // 1.
            var fittings = new IFittingNode[2];
            for (var s = (int)Side.Left; s <= (int)Side.Right; ++s)
            {
                fittings[s] = FittingUtils.CurrentPatient.GetCurrentFitting((Side)s);
            }

            // Enabled only if each side either has no fitting, or its feedback manager has an
            // applied threshold or supports estimated ones. Example: left has no fitting and right
            // has neither, so the control is disabled.
            featureRadioButtonArray1.Enabled =
                (fittings[(int)Side.Left] == null ||
                 fittings[(int)Side.Left].GetInSituNode().FeedbackManagerNode.IsFeedbackThresholdApplied ||
                 fittings[(int)Side.Left].GetInSituNode().FeedbackManagerNode.SupportsEstimatedFeedbackThresholds()
                ) && 
                (fittings[(int)Side.Right] == null ||
                 fittings[(int)Side.Right].GetInSituNode().FeedbackManagerNode.IsFeedbackThresholdApplied ||
                 fittings[(int)Side.Right].GetInSituNode().FeedbackManagerNode.SupportsEstimatedFeedbackThresholds()
                );

            // Zoom programs show the directional default control and hide the beam-former and
            // input-source controls; other programs reverse this.
            if (_program.ProgramItem.Type == ProgramTypeBaseType.PROGRAM_ZOOM)
            {
                directionalListeningDefaultControl.Label.Text =
                    GuiStrings.GetString("Text.DirectionalListeningDefaultDirection.ProgramZoomControl");
                directionalListeningDefaultControl.Init(_program);
                directionalListeningDefaultControl.Enabled = true;
                directionalListeningDefaultControl.Visible = true;
                beamFormerModeControlA1.Enabled = false;
                beamFormerModeControlA1.Visible = false;
                inputSourceSelector1.Visible = false;
            }
            else
            {
                // The beam-former and input-source controls are each initialised with a reference
                // to the other.
                beamFormerModeControlA1.Init(_program, inputSourceSelector1);
                beamFormerModeControlA1.Visible = true;
                inputSourceSelector1.Init(_program, beamFormerModeControlA1);
                directionalListeningDefaultControl.Enabled = false;
                directionalListeningDefaultControl.Visible = false;
            }
        }

        private void _timerCheckAutoPilotCoupling_Tick(object sender, EventArgs e)
        {
            CheckAutoPilotProgramsCoupling();
        }

        private void programSelector_SelectedProgramIDChanged(object sender, EventArgs e)
        {
            // Wait cursor is shown while the feature controls are rebuilt for the new program.
            using (AppCursor.Wait())
            {
                FittingTools.SelectedProgramID = programSelector.SelectedProgramID;
                _program = GetSelectedProgram();
                UpdateFeatureControls();
                FittingTools.SelectedProgramID = programSelector.SelectedProgramID;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The timer was created in the constructor rather than added to components, so it
                // is stopped here explicitly; otherwise Tick could still run the hover check.
                _timerCheckAutoPilotCoupling.Stop();

                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Any other side value leaves the fitting sides selected after the dialog closes.
            if (_side == Side.Left || _side == Side.Right || _side == Side.Both)
            {
                FittingTools.SelectedSides.Set(_side);
            }

            base.OnClosing(e);

            // Unsubscribing stops later program changes from calling UpdateControls on the closed
            // form.
            FittingTools.ProgramChanged -= FittingTools_ProgramChanged;

            RemoveTriggers();
            CommonData.CommandNode.DeleteCommands();
        }

        protected override void OnReloding(EventArgs e)
        {
            base.OnReloding(e);
            // A reload refills the selector, the program and every feature control, as at
            // construction.
            UpdateControls();
        }

        protected override void SetFormDesktopBounds(Rectangle mainFormDesktopBounds)
        {
            GuiTools.CenterFormBounds(this, mainFormDesktopBounds);
        }

        #region Designer generated

        /// <summary>
        /// Layout is suspended while the controls are created and added, and resumed at the end.
        /// panelDialogButtons comes from the base form.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof (FormProgramOpt));
            this.buttonOK = new ZalleRo.AppPlatform.Gui.Button();
            this.dialogToolBar = new DialogToolBar();
            this.tbSnapshot = new ZalleRo.AppPlatform.Gui.ToolBarButton();
            this.tbSession = new ZalleRo.AppPlatform.Gui.ToolBarButton();
            this.buttonCancel = new ZalleRo.AppPlatform.Gui.Button();
            this.panelControls = new System.Windows.Forms.Panel();
            this.programSelector = new ZalleRo.FittingApp.Fentanix.ProgramSelector();
            this.inputSourceSelector1 = new ZalleRo.FittingApp.Fentanix.InputSourceSelector();
            this.panelAdjustFeature = new ZalleRo.AppPlatform.Gui.CaptionPanel();
            this.beamFormerModeControlA1 = new ZalleRo.FittingApp.Fentanix.BeamFormerModeControlA();
            this.featureRadioButtonArray4 = new ZalleRo.FittingApp.Fentanix.FeatureRadioButtonArray();
            this.directionalListeningDefaultControl = new ZalleRo.FittingApp.Fentanix.DirectionalListeningDefaultControl();
            this.featureRadioButtonArray3 = new ZalleRo.FittingApp.Fentanix.FeatureRadioButtonArray();
            this.featureRadioButtonArray2 = new ZalleRo.FittingApp.Fentanix.FeatureRadioButtonArray();
            this.featureRadioButtonArray1 = new ZalleRo.FittingApp.Fentanix.FeatureRadioButtonArray();
            this.featureRadioButtonArray5 = new ZalleRo.FittingApp.Fentanix.FeatureRadioButtonArray();
            this.panelDialogButtons.SuspendLayout();
            this.panelControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelAdjustFeature)).BeginInit();
            this.panelAdjustFeature.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelDialogButtons
            //
            this.panelDialogButtons.Controls.Add(this.buttonCancel);
            this.panelDialogButtons.Controls.Add(this.tbSnapshot);
            this.panelDialogButtons.Controls.Add(this.tbSession);
            this.panelDialogButtons.Controls.Add(this.buttonOK);
            resources.ApplyResources(this.panelDialogButtons, "panelDialogButtons");
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonOK, 0);
            this.panelDialogButtons.Controls.SetChildIndex(this.tbSession, 0);
            this.panelDialogButtons.Controls.SetChildIndex(this.tbSnapshot, 0);
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonCancel, 0);
            // 
            // buttonOK
            //
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Border3DColor = System.Drawing.Color.White;
            this.buttonOK.BorderSize = 3;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Name = "buttonOK";
            // 
            // dialogToolBar
            //
            resources.ApplyResources(this.dialogToolBar, "dialogToolBar");
            this.dialogToolBar.Name = "dialogToolBar";
            this.dialogToolBar.ShowMediaToolbar = true;
            // 
            // tbSnapshot
            //
            this.tbSnapshot.BackColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.tbSnapshot, "tbSnapshot");
            this.tbSnapshot.Name = "tbSnapshot";
            // 
            // tbSession
            //
            this.tbSession.BackColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.tbSession, "tbSession");
            this.tbSession.Name = "tbSession";
            // 
            // buttonCancel
            //
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Border3DColor = System.Drawing.Color.White;
            this.buttonCancel.BorderSize = 3;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            // 
            // panelControls
            //
            resources.ApplyResources(this.panelControls, "panelControls");
            this.panelControls.Controls.Add(this.programSelector);
            this.panelControls.Controls.Add(this.inputSourceSelector1);
            this.panelControls.Controls.Add(this.panelAdjustFeature);
            this.panelControls.Name = "panelControls";
            // 
            // programSelector
            //
            resources.ApplyResources(this.programSelector, "programSelector");
            this.programSelector.KeepCouplingSettings = false;
            this.programSelector.Name = "programSelector";
            this.programSelector.ShowCouplingCheckbox = false;
            this.programSelector.ShowRoot = false;
            // 
            // inputSourceSelector1
            //
            resources.ApplyResources(this.inputSourceSelector1, "inputSourceSelector1");
            this.inputSourceSelector1.Name = "inputSourceSelector1";
            // 
            // panelAdjustFeature
            //
            resources.ApplyResources(this.panelAdjustFeature, "panelAdjustFeature");
            this.panelAdjustFeature.BackColor = System.Drawing.Color.Gainsboro;
            this.panelAdjustFeature.ButtonImage = null;
            this.panelAdjustFeature.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.panelAdjustFeature.Controls.Add(this.beamFormerModeControlA1);
            this.panelAdjustFeature.Controls.Add(this.featureRadioButtonArray4);
            this.panelAdjustFeature.Controls.Add(this.directionalListeningDefaultControl);
            this.panelAdjustFeature.Controls.Add(this.featureRadioButtonArray3);
            this.panelAdjustFeature.Controls.Add(this.featureRadioButtonArray2);
            this.panelAdjustFeature.Controls.Add(this.featureRadioButtonArray1);
            this.panelAdjustFeature.Controls.Add(this.featureRadioButtonArray5);
            this.panelAdjustFeature.EnableNumbering = true;
            this.panelAdjustFeature.Name = "panelAdjustFeature";
            this.panelAdjustFeature.TextHeight = 20;
            // 
            // beamFormerModeControlA1
            //
            resources.ApplyResources(this.beamFormerModeControlA1, "beamFormerModeControlA1");
            this.beamFormerModeControlA1.BackColor = System.Drawing.Color.LightGray;
            this.beamFormerModeControlA1.IconToolTipText = "";
            this.beamFormerModeControlA1.Name = "beamFormerModeControlA1";
            // 
            // featureRadioButtonArray4
            //
            resources.ApplyResources(this.featureRadioButtonArray4, "featureRadioButtonArray4");
            this.featureRadioButtonArray4.BackColor = System.Drawing.Color.LightGray;
            this.featureRadioButtonArray4.IconToolTipText = "";
            this.featureRadioButtonArray4.Name = "featureRadioButtonArray4";
            // 
            // directionalListeningDefaultControl
            //
            resources.ApplyResources(this.directionalListeningDefaultControl, "directionalListeningDefaultControl");
            this.directionalListeningDefaultControl.BackColor = System.Drawing.Color.LightGray;
            this.directionalListeningDefaultControl.IconToolTipText = "";
            this.directionalListeningDefaultControl.Name = "directionalListeningDefaultControl";
            // 
            // featureRadioButtonArray3
            //
            resources.ApplyResources(this.featureRadioButtonArray3, "featureRadioButtonArray3");
            this.featureRadioButtonArray3.BackColor = System.Drawing.Color.Gainsboro;
            this.featureRadioButtonArray3.IconToolTipText = "";
            this.featureRadioButtonArray3.Name = "featureRadioButtonArray3";
            // 
            // featureRadioButtonArray2
            //
            resources.ApplyResources(this.featureRadioButtonArray2, "featureRadioButtonArray2");
            this.featureRadioButtonArray2.BackColor = System.Drawing.Color.LightGray;
            this.featureRadioButtonArray2.IconToolTipText = "";
            this.featureRadioButtonArray2.Name = "featureRadioButtonArray2";
            // 
            // featureRadioButtonArray1
            //
            resources.ApplyResources(this.featureRadioButtonArray1, "featureRadioButtonArray1");
            this.featureRadioButtonArray1.BackColor = System.Drawing.Color.Gainsboro;
            this.featureRadioButtonArray1.IconToolTipText = "";
            this.featureRadioButtonArray1.Name = "featureRadioButtonArray1";
            // 
            // featureRadioButtonArray5
            //
            resources.ApplyResources(this.featureRadioButtonArray5, "featureRadioButtonArray5");
            this.featureRadioButtonArray5.BackColor = System.Drawing.Color.Gainsboro;
            this.featureRadioButtonArray5.IconToolTipText = "";
            this.featureRadioButtonArray5.Name = "featureRadioButtonArray5";
            // 
            // FormProgramOpt
            //
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.dialogToolBar);
            this.Controls.Add(this.panelControls);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Name = "FormProgramOpt";
            this.ShowIcon = false;
            this.Controls.SetChildIndex(this.panelControls, 0);
            this.Controls.SetChildIndex(this.dialogToolBar, 0);
            this.Controls.SetChildIndex(this.panelDialogButtons, 0);
            this.panelDialogButtons.ResumeLayout(false);
            this.panelControls.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelAdjustFeature)).EndInit();
            this.panelAdjustFeature.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
