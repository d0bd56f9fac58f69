/*
 * Lets the user build a program structure by picking program items in a selector and placing them
 * into a structure control, either by drag-and-drop through one shared DragForm or with the copy
 * buttons. The constructor builds the controls and hooks events from the selector and the
 * structure control to handlers that refresh drop markers, enable states and the copy buttons. On
 * closing with OK, the changes are applied to the patient's program manager node inside an
 * apply-changes command, queued program contents are copied on each fitted side, and the structure
 * is traced. Any other result resets the node. Dispose detaches the handlers and disposes the drag
 * form.
 */
using System;
using System.Windows.Forms;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.CustomResources;
using ZalleRo.AppFramework.GUIResource;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;

namespace ZalleRo.FittingApp.Fentanix
{
    public class FormNewProgramManager : FormDialogBase
    {
        /// <summary>
        /// One drag form is shared by the selector and the structure control so a drag started in
        /// one can be shown and dropped in the other; Dispose releases it.
        /// </summary>
        readonly DragForm _dragForm = new DragForm();
        
        #region construction/destruction
        public FormNewProgramManager()
        {
            // The wait cursor and the timing measurement cover the whole construction, including
            // control creation and the initial fill.
            using ( AppCursor.Wait() ) using ( new MeasureTime( MeasureTime.Types.ProgramManagerDialog ) )
            {
                InitializeComponent();

                // The images are set here, after InitializeComponent, because the buttons only
                // exist once it has run.
                buttonCopyToManual.Image = Images.GetImage(16, Images.Names.DownRight);
                buttonCopyToExtra.Image = Images.GetImage(16, Images.Names.DownRight);

                InitForm();
            }
        }
        #endregion


        #region init
        /// <summary>
        /// InitButtonLayout queries the structure control, so it runs after InitProgramSequence has
        /// initialized that control; FillAll comes last to set the first enable state.
        /// </summary>
        void InitForm()
        {
            InitAvailablePrograms();
            InitProgramSequence();
            InitButtonLayout();
            FillAll();
        }

        void InitAvailablePrograms()
        {
            IProgramManagerNodeA pm = FittingUtils.CurrentPatient.ProgramManagerNode as IProgramManagerNodeA;
            programTypeSelector.Init(pm.GetPossibleProgramItems());
            programTypeSelector.DragForm = _dragForm;
            programTypeSelector.SelectedProgramItemChanged += SelectedProgramItemChangedNotification;
        }

        void InitProgramSequence()
        {
            programStructureControl.Init(_dragForm);
            programStructureControl.ProgramSelectionChanged += ProgramSelectionChangedNotification;
            programStructureControl.SelectedProgramPositionChanged += SelectedProgramPositionChangedNotification;
            programStructureControl.Customize += CustomizeNotification;
            programStructureControl.DirListCheckedChanged += this.programStructureControl_DirListCheckedChanged;
        }

        /// <summary>
        /// A change to the directory-list check affects both the selector's enabled items and the
        /// independent flag of the manual programs, so both are refreshed.
        /// </summary>
        void programStructureControl_DirListCheckedChanged(object sender, EventArgs e)
        {
            programTypeSelector.UpdateEnable();
            programStructureControl.UpdateIndependentFlagForManualPrograms();
        }

        void InitButtonLayout()
        {
            if(programStructureControl.HasManualPrograms)
            {
                // The button is centred vertically on the manual location, using integer division,
                // plus one pixel. For example, a location of 200 and a height of 25 gives 200 - 12
                // + 1 = 189.
                buttonCopyToManual.Top = programStructureControl.ManualLocation - buttonCopyToManual.Height/2+1;
            }
            else
            {
                // Without manual programs there is no target for this button, so it is hidden
                // rather than positioned.
                buttonCopyToManual.Hide();
            }
            if(programStructureControl.HasEasyPrograms)
            {
                buttonCopyToExtra.Top = programStructureControl.EasyLocation - buttonCopyToExtra.Height/2+1;
            }
            else
            {
                buttonCopyToExtra.Hide();
            }
        }

        void UpdateEnable()
        {
            // Passing null refreshes the drop markers as if no program item were selected.
            UpdateProgramSelectors(null);
            programTypeSelector.UpdateEnable();
        }

        void FillAll()
        {
            // Pending window messages are processed before the wait cursor is shown and the enable
            // states are computed.
            GuiTools.ProcessPendingMessages(true);

            using ( AppCursor.Wait() )
            {
                UpdateEnable();
            }
        }

        void UpdateProgramSelectors(IProgramItem progItem)
        {
            programStructureControl.MarkDropPossible(progItem);
            programStructureControl.UpdateEnableButtons();
        }

        void UpdateCopyButtons(IProgramItem progItem)
        {
            // A missing selection or the "none" program can be copied nowhere, so both buttons are
            // disabled without asking the structure control.
            if(progItem == null || progItem.IsNoneProgram)
            {
                buttonCopyToManual.Enabled = false;
                buttonCopyToExtra.Enabled = false;
            }
            else
            {
                buttonCopyToManual.Enabled = programStructureControl.IsCopyToManualPossible(progItem);
                buttonCopyToExtra.Enabled = programStructureControl.IsCopyToExtraPossible(progItem);
            }
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            using ( var timing = new MeasureTime(MeasureTime.Types.ProgramManagerApply) )
            {
                IProgramManagerNode programManagerNode = FittingUtils.CurrentPatient.ProgramManagerNode;

                // Only OK commits. Every other dialog result falls through to Reset below.
                if(DialogResult == DialogResult.OK)
                {
                    using(var commandCaller = CommonData.FacadeRoot.Command(Command.ProgramStructureApplyChanges, Side.Both, false))
                    {
                        // The changes are applied first. After that, queued copies are looked up
                        // per side from the resulting fittings.
                        programManagerNode.ApplyChanges();

                        // ProgramsToCopy maps each target selector ID to the value used to find
                        // the source program node in a fitting.
                        if(programStructureControl.ProgramsToCopy != null && programStructureControl.ProgramsToCopy.Count > 0)
                        {
                            foreach(ProgramSelectorID programSelectorID in programStructureControl.ProgramsToCopy.Keys)
                            {
                                foreach(Side side in Side.Sides)
                                {
                                    // Sides without a current fitting are skipped. With both sides
                                    // fitted, CopyProgramContent runs once per side for each
                                    // queued entry.
                                    if(FittingUtils.CurrentFitting[side] != null)
                                    {
                                        IFittingNode fitting = FittingUtils.CurrentFitting[side];
                                        IProgramNode programNodeSource = fitting.GetProgramNode(programStructureControl.ProgramsToCopy[programSelectorID]);

                                        ProgramSelectorID source = programNodeSource.ProgramItem.ProgramSelector;

                                        ProgramManagerTools.CopyProgramContent(source, programSelectorID);
                                    }
                                }
                            }
                        }

                        FALogHelper.TraceProgramStructure(TraceAction.ApplyProgramStructure, this);
                    }
                }
                else
                {
                    // Cancelling or closing any other way resets the program manager node.
                    programManagerNode.Reset();
                }
                
                // The base closing logic runs after the apply or reset and still inside the timing
                // scope, so its time is included in the measurement.
                base.OnClosing(e);
            }
        }

        void SelectedProgramItemChangedNotification(object sender, EventArgs e)
        {
            // A new selection updates the copy buttons and marks where the selected item may be
            // dropped.
            UpdateCopyButtons(programTypeSelector.SelectedProgramItem);
            UpdateProgramSelectors(programTypeSelector.SelectedProgramItem);
        }

        void ProgramSelectionChangedNotification(object sender, EventArgs e)
        {
            UpdateEnable();
            FALogHelper.TraceProgramStructure(TraceAction.ProgramStructureChanged, this);
        }

        void SelectedProgramPositionChangedNotification(object sender, EventArgs e)
        {
            // The newly selected position is marked as the drag source in the selector, and the
            // copy buttons are re-evaluated for the current item.
            programTypeSelector.MarkDragSource(programStructureControl.SelectedProgramPosition);
            UpdateCopyButtons(programTypeSelector.SelectedProgramItem);
        }

        void CustomizeNotification(object sender, EventArgs e)
        {
            // The customization dialog is modal, so the custom names are refreshed only after it
            // has closed.
            FormResourceCustomization customize = new FormResourceCustomization(DictionaryOwner.Program, programStructureControl.SelectedProgramPosition, true);
            customize.ShowDialog();
            UpdateCustomNames();
        }

        void UpdateCustomNames()
        {
            programStructureControl.UpdateCustomNames();
        }

        void UnsubscribeFromEvents()
        {
            programTypeSelector.SelectedProgramItemChanged -= SelectedProgramItemChangedNotification;

            programStructureControl.ProgramSelectionChanged -= ProgramSelectionChangedNotification;
            programStructureControl.SelectedProgramPositionChanged -= SelectedProgramPositionChangedNotification;
            programStructureControl.Customize -= CustomizeNotification;
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // The handlers are detached before the child controls are disposed by
                // base.Dispose.
                UnsubscribeFromEvents();

                _dragForm.Dispose();

                if ( components != null )
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion

        #region GUI
        /// <summary>
        /// Designer-generated layout. The OK and Cancel buttons set DialogResult, which OnClosing
        /// reads to choose between applying and resetting.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormNewProgramManager));
            this.programTypeSelector = new ZalleRo.FittingApp.Fentanix.ProgramTypeSelector();
            this.buttonOK = new ZalleRo.AppPlatform.Gui.Button();
            this.buttonCancel = new ZalleRo.AppPlatform.Gui.Button();
            this.panelAvailablePrograms = new ZalleRo.AppPlatform.Gui.CaptionPanel();
            this.labelDragAndDrop = new ZalleRo.AppPlatform.Gui.Label();
            this.programStructureControl = new ZalleRo.FittingApp.Fentanix.ProgramStructureControl();
            this.buttonCopyToManual = new ZalleRo.AppPlatform.Gui.Button();
            this.buttonCopyToExtra = new ZalleRo.AppPlatform.Gui.Button();
            this.panelControls = new System.Windows.Forms.Panel();
            this.panelDialogButtons.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.panelAvailablePrograms ) ).BeginInit();
            this.panelAvailablePrograms.SuspendLayout();
            this.panelControls.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelDialogButtons
            // 
            this.panelDialogButtons.Controls.Add(this.buttonCancel);
            this.panelDialogButtons.Controls.Add(this.buttonOK);
            resources.ApplyResources(this.panelDialogButtons, "panelDialogButtons");
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonOK, 0);
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonCancel, 0);
            // 
            // programTypeSelector
            // 
            this.programTypeSelector.AllowDrop = true;
            resources.ApplyResources(this.programTypeSelector, "programTypeSelector");
            this.programTypeSelector.Name = "programTypeSelector";
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.BorderSize = 3;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Name = "buttonOK";
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.BorderSize = 3;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            // 
            // panelAvailablePrograms
            // 
            this.panelAvailablePrograms.AllowDrop = true;
            resources.ApplyResources(this.panelAvailablePrograms, "panelAvailablePrograms");
            this.panelAvailablePrograms.ButtonImage = null;
            this.panelAvailablePrograms.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.panelAvailablePrograms.Controls.Add(this.programTypeSelector);
            this.panelAvailablePrograms.Controls.Add(this.labelDragAndDrop);
            this.panelAvailablePrograms.Name = "panelAvailablePrograms";
            this.panelAvailablePrograms.RoundEdges = ((ZalleRo.AppPlatform.Gui.RoundEdgeStyles)((ZalleRo.AppPlatform.Gui.RoundEdgeStyles.TopLeft | ZalleRo.AppPlatform.Gui.RoundEdgeStyles.TopRight)));
            this.panelAvailablePrograms.TextHeight = 20;
            // 
            // labelDragAndDrop
            // 
            this.labelDragAndDrop.Image = null;
            resources.ApplyResources(this.labelDragAndDrop, "labelDragAndDrop");
            this.labelDragAndDrop.Name = "labelDragAndDrop";
            // 
            // programStructureControl
            // 
            this.programStructureControl.AllowDrop = true;
            resources.ApplyResources(this.programStructureControl, "programStructureControl");
            this.programStructureControl.BackColor = System.Drawing.Color.Transparent;
            this.programStructureControl.Name = "programStructureControl";
            // 
            // buttonCopyToManual
            // 
            resources.ApplyResources(this.buttonCopyToManual, "buttonCopyToManual");
            this.buttonCopyToManual.Name = "buttonCopyToManual";
            this.buttonCopyToManual.UseVisualStyleBackColor = true;
            this.buttonCopyToManual.MouseLeave += new System.EventHandler(this.buttonCopyTo_MouseLeave);
            this.buttonCopyToManual.Click += new System.EventHandler(this.buttonCopyToManual_Click);
            this.buttonCopyToManual.MouseEnter += new System.EventHandler(this.buttonCopyToManual_MouseEnter);
            // 
            // buttonCopyToExtra
            // 
            resources.ApplyResources(this.buttonCopyToExtra, "buttonCopyToExtra");
            this.buttonCopyToExtra.Name = "buttonCopyToExtra";
            this.buttonCopyToExtra.UseVisualStyleBackColor = true;
            this.buttonCopyToExtra.MouseLeave += new System.EventHandler(this.buttonCopyTo_MouseLeave);
            this.buttonCopyToExtra.Click += new System.EventHandler(this.buttonCopyToExtra_Click);
            this.buttonCopyToExtra.MouseEnter += new System.EventHandler(this.buttonCopyToExtra_MouseEnter);
            // 
            // panelControls
            // 
            resources.ApplyResources(this.panelControls, "panelControls");
            this.panelControls.Controls.Add(this.panelAvailablePrograms);
            this.panelControls.Controls.Add(this.buttonCopyToExtra);
            this.panelControls.Controls.Add(this.programStructureControl);
            this.panelControls.Controls.Add(this.buttonCopyToManual);
            this.panelControls.MinimumSize = new System.Drawing.Size(778, 618);
            this.panelControls.Name = "panelControls";
            // 
            // FormNewProgramManager
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panelControls);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Name = "FormNewProgramManager";
            this.ShowIcon = false;
            this.Controls.SetChildIndex(this.panelControls, 0);
            this.Controls.SetChildIndex(this.panelDialogButtons, 0);
            this.panelDialogButtons.ResumeLayout(false);
            ( (System.ComponentModel.ISupportInitialize)( this.panelAvailablePrograms ) ).EndInit();
            this.panelAvailablePrograms.ResumeLayout(false);
            this.panelControls.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        
        void ResetSelection()
        {
            programTypeSelector.ResetSelection();
        }

        /// <summary>
        /// After the copy, the selector's selection is cleared so the same item is not copied again
        /// by accident.
        /// </summary>
        void buttonCopyToManual_Click(object sender, EventArgs e)
        {
            programStructureControl.CopyToManual(programTypeSelector.SelectedProgramItem);
            ResetSelection();
        }

        void buttonCopyToExtra_Click(object sender, EventArgs e)
        {
            programStructureControl.CopyToExtra(programTypeSelector.SelectedProgramItem);
            ResetSelection();
        }

        /// <summary>
        /// Hovering over a copy button previews its target in the structure control. MouseLeave
        /// restores the normal drop markers.
        /// </summary>
        void buttonCopyToManual_MouseEnter(object sender, EventArgs e)
        {
            programStructureControl.MarkCopyToManual(programTypeSelector.SelectedProgramItem);
        }

        void buttonCopyToExtra_MouseEnter(object sender, EventArgs e)
        {
            programStructureControl.MarkCopyToExtra(programTypeSelector.SelectedProgramItem);
        }

        void buttonCopyTo_MouseLeave(object sender, EventArgs e)
        {
            // Leaving either copy button restores the drop-possible markers for the current
            // selection.
            programStructureControl.MarkDropPossible(programTypeSelector.SelectedProgramItem);
        }

        protected override void OnReloding( EventArgs e )
        {
            base.OnReloding( e );
        }

        /// <summary>
        /// The dialog is centred on the main form's desktop bounds.
        /// </summary>
        protected override void SetFormDesktopBounds(System.Drawing.Rectangle mainFormDesktopBounds)
        {
            GuiTools.CenterFormBounds(this, mainFormDesktopBounds);
        }

        private ProgramTypeSelector programTypeSelector;
        private ZalleRo.AppPlatform.Gui.Button buttonOK;
        private ZalleRo.AppPlatform.Gui.Button buttonCancel;
        private CaptionPanel panelAvailablePrograms;
        private ProgramStructureControl programStructureControl;
        private ZalleRo.AppPlatform.Gui.Label labelDragAndDrop;
        private ZalleRo.AppPlatform.Gui.Button buttonCopyToManual;
        private ZalleRo.AppPlatform.Gui.Button buttonCopyToExtra;
        private System.Windows.Forms.Panel panelControls;
        private System.ComponentModel.IContainer components;
        #endregion


    }
}
