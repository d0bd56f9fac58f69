using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.CustomResources;
using ZalleRo.AppFramework.GUIResource;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;

namespace ZalleRo.FittingApp.Fentanix
{
	public class FormNewProgramManagerNairobiD : FormDialogBase
	{
		private ZalleRo.AppPlatform.Gui.Button buttonOK;
		private ZalleRo.AppPlatform.Gui.Button buttonCancel;
		private CaptionPanel panelAvailablePrograms;
		private ProgramStructureControl programStructureControl;
		private ZalleRo.AppPlatform.Gui.Label labelDragAndDrop;
		private ZalleRo.AppPlatform.Gui.Button buttonCopyToManual;
		private ZalleRo.AppPlatform.Gui.Button buttonCopyToExtra;
		private ProgramTypeSelector programTypeSelector;
		/// <summary>
		/// Shared by the selector and the structure control so a drag can pass between them; this
		/// form disposes it.
		/// </summary>
		private DragForm _dragForm = new DragForm();
		private System.Windows.Forms.Panel panelControls;
		private System.ComponentModel.IContainer components;

		public FormNewProgramManagerNairobiD()
		{
			// The wait cursor and time measurement cover the whole construction, including the
			// first fill.
			using (AppCursor.Wait())
			using (new MeasureTime(MeasureTime.Types.ProgramManagerDialog))
			{
				InitializeComponent();

				buttonCopyToManual.Image = ZalleRo.AppPlatform.Gui.Images.GetImage(16, ZalleRo.AppPlatform.Gui.Images.Names.ProgramComplexity1);
				buttonCopyToExtra.Image = ZalleRo.AppPlatform.Gui.Images.GetImage(16, ZalleRo.AppPlatform.Gui.Images.Names.ProgramComplexity1);

				InitForm();
			}
		}

		private void InitForm()
		{
			InitAvailablePrograms();

			InitProgramSequence();

			// InitButtonLayout reads positions from programStructureControl, so it runs after that
			// control has been initialised.
			InitButtonLayout();

			FillAll();
		}

		private void InitAvailablePrograms()
		{
			IProgramManagerNodeA programMgrNodeA = FittingUtils.CurrentPatient.ProgramManagerNode as IProgramManagerNodeA;
			
			List<IProgramItem> possibleProgramItems = null;
			if(programMgrNodeA != null)
			{
				possibleProgramItems = programMgrNodeA.GetPossibleProgramItems();

				// After a removal, i-- makes the next pass re-check the element that shifted into
				// slot i. With [mute A, mute B, C]: A is removed at 0, i goes back to 0, B is
				// removed there, and C stays.
				for (int i = 0; i < possibleProgramItems.Count; i++)
				{
					if (possibleProgramItems[i].IsMuteProgram)
					{
						possibleProgramItems.RemoveAt(i);
						i--;
					}
				}
			}

			// If the manager does not implement IProgramManagerNodeA, the list passed here is
			// null.
			programTypeSelector.Init(possibleProgramItems);
			programTypeSelector.DragForm = _dragForm;
			programTypeSelector.SelectedProgramItemChanged += new EventHandler(SelectedProgramItemChangedNotification);
		}

		private void InitProgramSequence()
		{
			programStructureControl.Init(_dragForm);
			programStructureControl.ProgramSelectionChanged += new EventHandler(ProgramSelectionChangedNotification);
			programStructureControl.SelectedProgramPositionChanged += new EventHandler(SelectedProgramPositionChangedNotification);
			programStructureControl.Customize += new EventHandler(CustomizeNotification);
			programStructureControl.DirListCheckedChanged += new EventHandler(programStructureControl_DirListCheckedChanged);
		}

		private void programStructureControl_DirListCheckedChanged(object sender, EventArgs e)
		{
			// A directional listening toggle changes which items can be chosen, and the
			// independent flag of the manual programs.
			programTypeSelector.UpdateEnable();
			programStructureControl.UpdateIndependentFlagForManualPrograms();
		}

		private void InitButtonLayout()
		{
			// Centres the button on the manual row, plus one pixel: a location of 100 and a height
			// of 24 give Top = 100 - 12 + 1 = 89.
			buttonCopyToManual.Top = programStructureControl.ManualLocation - buttonCopyToManual.Height / 2 + 1;
			if (programStructureControl.HasEasyPrograms)
				buttonCopyToExtra.Top = programStructureControl.EasyLocation - buttonCopyToExtra.Height / 2 + 1;
			else
				buttonCopyToExtra.Hide();
		}

		private void UpdateEnable()
		{
			// Passes no item, so the structure control marks drops and enables its buttons without
			// a current selection.
			UpdateProgramSelectors(null);
			programTypeSelector.UpdateEnable();
		}

		private void FillAll()
		{
			// Pending window messages are processed before the wait cursor and the enable pass.
			GuiTools.ProcessPendingMessages(true);
			using (AppCursor.Wait())
			{
				UpdateEnable();
			}
		}

		private void UpdateProgramSelectors(IProgramItem progItem)
		{
			programStructureControl.MarkDropPossible(progItem);
			
			programStructureControl.UpdateEnableButtons();
		}

		private void UpdateCopyButtons(IProgramItem progItem)
		{
			// No selection, or the none program, disables both copy buttons without asking the
			// structure control.
			if (progItem == null || progItem.IsNoneProgram)
			{
				buttonCopyToManual.Enabled = false;
				buttonCopyToExtra.Enabled = false;
				return;
			}
			buttonCopyToManual.Enabled = programStructureControl.IsCopyToManualPossible(progItem);
			buttonCopyToExtra.Enabled = programStructureControl.IsCopyToExtraPossible(progItem);
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			using (new MeasureTime(MeasureTime.Types.ProgramManagerApply))
			{
				IProgramManagerNode manager = FittingUtils.CurrentPatient.ProgramManagerNode;

				if (this.DialogResult == DialogResult.OK)
                {
                    // Applying, copying and the trace all happen before the command caller is
                    // disposed.
                    using (ICommandCaller sound = CommonData.FacadeRoot.Command(Command.ReloadSoundScene, Side.Both, false))
                    {
                        manager.ApplyChanges();
                        if (programStructureControl.ProgramsToCopy != null && programStructureControl.ProgramsToCopy.Count > 0)
                        {
                            // Each key is a source selector. Its value is passed to GetProgramNode
                            // on each fitted side, and the target selector comes from the node
                            // returned, so the target is looked up per side.
                            foreach (ProgramSelectorID fromID in programStructureControl.ProgramsToCopy.Keys)
                            {
                                foreach (Side side in Side.Sides)
                                {
                                    // Sides without a current fitting are skipped.
                                    if (FittingUtils.CurrentFitting[side] != null)
                                    {
                                        IFittingNode fitting = FittingUtils.CurrentFitting[side];
                                        IProgramNode program = fitting.GetProgramNode(programStructureControl.ProgramsToCopy[fromID]);
                                        ProgramSelectorID toID = program.ProgramItem.ProgramSelector;
                                        ProgramManagerTools.CopyProgramContent(toID, fromID);
                                    }
                                }
                            }
                        }
                        FALogHelper.TraceProgramStructure(TraceAction.ApplyProgramStructure, this);
                    }
				}
				else
				{
					// Cancel or any other close result discards pending manager changes.
					manager.Reset();
				}
				// The base runs after the apply or reset, still inside the apply time measurement.
				base.OnClosing(e);
			}
		}

		private void SelectedProgramItemChangedNotification(object sender, EventArgs e)
		{
			UpdateCopyButtons(programTypeSelector.SelectedProgramItem);
			UpdateProgramSelectors(programTypeSelector.SelectedProgramItem);
		}

        private void ProgramSelectionChangedNotification(object sender, EventArgs e)
		{
			UpdateEnable();
			FALogHelper.TraceProgramStructure(TraceAction.ProgramStructureChanged, this);
		}

		private void SelectedProgramPositionChangedNotification(object sender, EventArgs e)
		{
			// Moving the selection in the sequence updates the drag-source mark in the selector,
			// then re-evaluates the copy buttons for its current item.
			programTypeSelector.MarkDragSource(programStructureControl.SelectedProgramPosition);
			UpdateCopyButtons(programTypeSelector.SelectedProgramItem);
		}

		private void CustomizeNotification(object sender, EventArgs e)
		{
			FormResourceCustomization dlg = new FormResourceCustomization(DictionaryOwner.ProgramManager, programStructureControl.SelectedProgramPosition, true);
			// The dialog is modal, so custom names are refreshed only after it closes.
			dlg.ShowDialog();
			UpdateCustomNames();
		}

		private void UpdateCustomNames()
		{
			programStructureControl.UpdateCustomNames();
		}

		private void UnsubscribeFromEvents()
		{
			// Removes the handlers added in InitProgramSequence and InitAvailablePrograms before
			// the controls are disposed.
			programTypeSelector.SelectedProgramItemChanged -= new EventHandler(SelectedProgramItemChangedNotification);

			programStructureControl.ProgramSelectionChanged -= new EventHandler(ProgramSelectionChangedNotification);
			programStructureControl.SelectedProgramPositionChanged -= new EventHandler(SelectedProgramPositionChangedNotification);
			programStructureControl.Customize -= new EventHandler(CustomizeNotification);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				UnsubscribeFromEvents();

				_dragForm.Dispose();
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form-Designer generierter Code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormNewProgramManager));
			this.programTypeSelector = new ZalleRo.FittingApp.Fentanix.ProgramTypeSelector();
			this.buttonOK = new ZalleRo.AppPlatform.Gui.Button();
			this.buttonCancel = new ZalleRo.AppPlatform.Gui.Button();
			this.panelAvailablePrograms = new ZalleRo.AppPlatform.Gui.CaptionPanel();
			this.labelDragAndDrop = new ZalleRo.AppPlatform.Gui.Label();
			this.programStructureControl = new ZalleRo.FittingApp.Fentanix.ProgramStructureControl(true);
			this.buttonCopyToManual = new ZalleRo.AppPlatform.Gui.Button();
			this.buttonCopyToExtra = new ZalleRo.AppPlatform.Gui.Button();
			this.panelControls = new System.Windows.Forms.Panel();
			this.panelDialogButtons.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelAvailablePrograms)).BeginInit();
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
			this.panelAvailablePrograms.RoundEdges = (ZalleRo.AppPlatform.Gui.RoundEdgeStyles)3;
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
			((System.ComponentModel.ISupportInitialize)(this.panelAvailablePrograms)).EndInit();
			this.panelAvailablePrograms.ResumeLayout(false);
			this.panelControls.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private void ResetSelection()
		{
			programTypeSelector.ResetSelection();
		}

		private void buttonCopyToManual_Click(object sender, EventArgs e)
		{
			programStructureControl.CopyToManual(programTypeSelector.SelectedProgramItem);
			// The selector's selection is cleared after each copy, so the next copy needs a fresh
			// choice.
			ResetSelection();
		}

		private void buttonCopyToExtra_Click(object sender, EventArgs e)
		{
			programStructureControl.CopyToExtra(programTypeSelector.SelectedProgramItem);
			ResetSelection();
		}

		private void buttonCopyToManual_MouseEnter(object sender, EventArgs e)
		{
			programStructureControl.MarkCopyToManual(programTypeSelector.SelectedProgramItem);
		}

		private void buttonCopyToExtra_MouseEnter(object sender, EventArgs e)
		{
			programStructureControl.MarkCopyToExtra(programTypeSelector.SelectedProgramItem);
		}

		private void buttonCopyTo_MouseLeave(object sender, EventArgs e)
		{
			// Restores the normal drop marking for the current selection, replacing the
			// copy-target mark set on MouseEnter.
			programStructureControl.MarkDropPossible(programTypeSelector.SelectedProgramItem);
		}

		protected override void OnReloding(EventArgs e)
		{
			base.OnReloding(e);
		}

		#region Baseclass overrides

		protected override void SetFormDesktopBounds(Rectangle mainFormDesktopBounds)
		{
			// The dialog is centred on the main form's desktop bounds.
			GuiTools.CenterFormBounds(this, mainFormDesktopBounds);
		}

		#endregion
	}
}
