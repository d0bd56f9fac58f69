/*
 * Runs the end-of-fitting screen. It shows the left and right instrument serial numbers, an
 * instrument-options button, a fitting comment box, an accessories control and a save button.
 * Opening or reloading rebuilds the controls from the current patient. Opening registers the
 * options button as a command trigger, and closing unregisters it. The comment and accessory
 * selections are written back to the patient when data is updated, and the comment is also written
 * when the mouse leaves the box. FinalSave asks the user, then either closes the application,
 * hands saving to the Noah 2 command or moves to the client data form.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using ZalleRo.AppFramework;
using ZalleRo.AppFramework.GUIResource;

using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.HIManager;
using ZalleRo.AppPlatform.NoahIntegration;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;

namespace ZalleRo.FittingApp.Fentanix
{
    [WizardVariation(true)]
    public class FormEndFitting : FormBase
    {        
        private System.ComponentModel.IContainer components;

        private ZalleRo.AppPlatform.Gui.TableControl tableControl1;
        private ZalleRo.AppPlatform.Gui.RowControl rowControl1;
        private ZalleRo.AppPlatform.Gui.RowControl rowControl2;
        private ZalleRo.AppPlatform.Gui.RowControl rowControl3;
        private ZalleRo.AppPlatform.Gui.ColumnControl columnControl1;
        private ZalleRo.AppPlatform.Gui.ColumnControl columnControl2;
        private ZalleRo.AppPlatform.Gui.ColumnControl columnControl3;
        private ZalleRo.AppPlatform.Gui.CaptionPanel captionPanelHI;
        private ZalleRo.AppPlatform.Gui.ColumnControl columnControl4;

        private ZalleRo.AppPlatform.Gui.Button buttonSave;
        private ZalleRo.AppPlatform.Gui.Label labelComment;
        private ZalleRo.AppPlatform.Gui.Label label1;
        private ZalleRo.AppPlatform.Gui.Label labelSerialRight;
        private ZalleRo.AppPlatform.Gui.Label labelSerialLeft;
        private ZalleRo.AppPlatform.Gui.TextBox textBoxFittingComment;
        private Accessories accessories;
        private ToolBarImageSet toolBarImageSet1;
        private ZalleRo.AppPlatform.Gui.Button buttonHiOptions;
        
        public FormEndFitting()
        {
            // InitializeComponent must run first because it creates buttonSave. Outside Noah the
            // button keeps the text from its resources.
            InitializeComponent();

            // strings
            if (CommonData.IsNoah)
            {
                buttonSave.Text = GuiStrings.GetString("EndFitting.SaveToNoah");
            }
        }

        /// <summary>
        /// Static, so it can be called without a form instance. A null or cancelled query result
        /// returns before any save behaviour is changed or any command runs. Both Noah branches set
        /// SaveBehavior to NoSave first.
        /// </summary>
        public static void FinalSave()
        {
            // Any exception from logging is swallowed, so a logging failure cannot stop the save.
            try
            {
                if (GuiConfig.LogAllFittingActions)
                {
                    FALogHelper.TraceCommand(TraceAction.FinalSave, null);
                }
            }
            catch
            { }
            
            Save save = CommonData.QuerySaveAndReboot(false);
            if (save == null || save.Cancel) return;

            if (CommonData.IsNoah3)
            {
                CommonData.SaveBehavior = SaveBehavior.NoSave;
                MainFrame.Instance.Close();
            }
            else if (CommonData.IsNoah2)
            {                
                CommonData.SaveBehavior = SaveBehavior.NoSave;
                Commands.Execute(Commands.CmdNoah2, HIMSAButton.Save);
            }
            else
            {
                Commands.Execute(Commands.CmdSelectForm, typeof(FormClientData));
            }
        }

        protected override void OnOpening(EventArgs e)
        {
            base.OnOpening(e);
            // InitControls runs before the trigger is added, so the options button already has its
            // image when it becomes a trigger.
            InitControls();
            AddTriggerItems();
        }
        
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            // Pushes the edited values back while the controls still exist, before the trigger is
            // removed.
            base.UpdateData();
            RemoveTriggerItems();
        }

        protected override void OnReloading(EventArgs e)
        {
            base.OnReloading(e);
            // The fade is disposed when the using block ends, so it covers the whole rebuild.
            using (ScreenFade.Show(this))
            {
                InitControls();
            }
        }

        private void AddTriggerItems()
        {
            Commands.AddTriggerItem(Commands.CmdHiOptions, buttonHiOptions);
        }

        private void RemoveTriggerItems()
        {
            Commands.RemoveTriggerItem(Commands.CmdHiOptions, buttonHiOptions);
        }

        private void InitControls()
        {
	        // In a wizard, the options button is hidden and rowControl3 is removed, which takes
	        // buttonSave with it. The Contains check lets this run again on later reloads without
	        // failing.
	        if (CommonData.IsWizard) // Wizard visible/invisisble
	        {
                buttonHiOptions.Visible = false;
                if (tableControl1.Rows.Contains(rowControl3))
                {
                    tableControl1.Rows.Remove(rowControl3);
                }
            }

            // The image depends on voice-message support. If supported and enabled, the colour
            // image is used; if supported but disabled, the gray image; if not supported, the
            // standard options image. With no current fitting, the image is left unchanged.
            if (FittingUtils.CurrentFitting != null)
            {
                IVoiceMessageProvider provider = FittingUtils.CurrentPatient.GetCurrentHiNode().GetVoiceMessageProvider();
                if (provider.IsVoiceMessageSupported)
                {
                    buttonHiOptions.Image = (provider.Enabled) ?
                        GuiTools.GetImage("ImagesMisc.HiOptionsVoiceMsg.png") :
                        GuiTools.GetImage("ImagesMisc.HiOptionsVoiceMsg_gray.png");
                }
                else
                {
                    buttonHiOptions.Image = GuiTools.GetImage("Images24.hi_options.png");
                }
            }

            InitFittingComment();
            InitAccessories();
            UpdateSerialNumber();
        }

        protected override void OnUpdatingData(UpdateEventArgs e)
        {
            base.OnUpdatingData(e);
            UpdateAccessories();
            UpdateFittingComment();
        }

        private void InitFittingComment()
        {
            textBoxFittingComment.Text = FittingUtils.CurrentPatient.FittingComment;
            if (textBoxFittingComment.Text != null)
            {
                // Places the caret after the existing text so new typing is appended.
                textBoxFittingComment.SelectionStart = textBoxFittingComment.Text.Length;
            }
        }

        private void UpdateFittingComment()
        {
            // The comment is written only when it differs from the stored value, so an unchanged
            // box creates no undo step. The assignment runs inside a START_STOP_UNDO command for
            // both sides.
            if (textBoxFittingComment.Text != null &&
                FittingUtils.CurrentPatient.FittingComment != textBoxFittingComment.Text)
            {
                using (CommonData.FacadeRoot.Command(Command.START_STOP_UNDO, Side.Both, true)) // undoable
                {
                    FittingUtils.CurrentPatient.FittingComment = textBoxFittingComment.Text;
                }
            }
        }

        private void InitAccessories()
        {
            accessories.Initialize();
        }

        #region Accessory

        private void UpdateAccessories()
        {
            accessories.UpdateSelections();
        }

        #endregion

        /// <summary>
        /// Update the serial number of left and right hearing instrument.
        /// </summary>
        public void UpdateSerialNumber()
        {
            // Each label reads as its prefix, two spaces, then the displayed serial number.
            string prefixLeft  = GuiStrings.GetString("SerialLeft.Prefix");
            string prefixRight = GuiStrings.GetString("SerialRight.Prefix");

            labelSerialLeft.Text = prefixLeft + "  " + FittingUtils.CurrentPatient.GetPersonalData().HiModelLeft.DisplayedSerialNumber;
            labelSerialRight.Text = prefixRight + "  " + FittingUtils.CurrentPatient.GetPersonalData().HiModelRight.DisplayedSerialNumber;
        }
        
        private void buttonSave_Click(object sender, EventArgs e)
        {
            FinalSave();
        }

        private void textBoxFittingComment_MouseLeave(object sender, EventArgs e)
        {
            // Leaving the box with the mouse commits the typed comment without waiting for the
            // form to close.
            UpdateFittingComment();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // accessories is disposed here in addition to the designer container.
                accessories.Dispose();
                
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// The layout has three rows. rowControl1 is 150 pixels high and holds the instrument panel
        /// and the comment column. rowControl2 holds the accessories. rowControl3 is 80 pixels high
        /// and holds only buttonSave, which is why removing it in wizard mode hides the save
        /// button.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEndFitting));
            this.tableControl1 = new ZalleRo.AppPlatform.Gui.TableControl();
            this.rowControl1 = new ZalleRo.AppPlatform.Gui.RowControl();
            this.columnControl2 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.captionPanelHI = new ZalleRo.AppPlatform.Gui.CaptionPanel();
            this.labelSerialLeft = new ZalleRo.AppPlatform.Gui.Label();
            this.buttonHiOptions = new ZalleRo.AppPlatform.Gui.Button();
            this.toolBarImageSet1 = new ZalleRo.FittingApp.Fentanix.ToolBarImageSet(this.components);
            this.labelSerialRight = new ZalleRo.AppPlatform.Gui.Label();
            this.label1 = new ZalleRo.AppPlatform.Gui.Label();
            this.columnControl1 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.textBoxFittingComment = new ZalleRo.AppPlatform.Gui.TextBox();
            this.labelComment = new ZalleRo.AppPlatform.Gui.Label();
            this.rowControl2 = new ZalleRo.AppPlatform.Gui.RowControl();
            this.columnControl3 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.accessories = new ZalleRo.FittingApp.Fentanix.Accessories();
            this.rowControl3 = new ZalleRo.AppPlatform.Gui.RowControl();
            this.columnControl4 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.buttonSave = new ZalleRo.AppPlatform.Gui.Button();
            this.tableControl1.SuspendLayout();
            this.rowControl1.SuspendLayout();
            this.columnControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.captionPanelHI)).BeginInit();
            this.captionPanelHI.SuspendLayout();
            this.columnControl1.SuspendLayout();
            this.rowControl2.SuspendLayout();
            this.columnControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.accessories)).BeginInit();
            this.rowControl3.SuspendLayout();
            this.columnControl4.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableControl1
            // 
            this.tableControl1.Controls.Add(this.rowControl1);
            this.tableControl1.Controls.Add(this.rowControl2);
            this.tableControl1.Controls.Add(this.rowControl3);
            resources.ApplyResources(this.tableControl1, "tableControl1");
            this.tableControl1.Name = "tableControl1";
            this.tableControl1.Rows.Add(this.rowControl1);
            this.tableControl1.Rows.Add(this.rowControl2);
            this.tableControl1.Rows.Add(this.rowControl3);
            // 
            // rowControl1
            // 
            resources.ApplyResources(this.rowControl1, "rowControl1");
            this.rowControl1.Columns.Add(this.columnControl2);
            this.rowControl1.Columns.Add(this.columnControl1);
            this.rowControl1.Controls.Add(this.columnControl2);
            this.rowControl1.Controls.Add(this.columnControl1);
            this.rowControl1.HeightPixel = 150;
            this.rowControl1.HeightTypeInt = 2;
            this.rowControl1.Name = "rowControl1";
            // 
            // columnControl2
            // 
            resources.ApplyResources(this.columnControl2, "columnControl2");
            this.columnControl2.Controls.Add(this.captionPanelHI);
            this.columnControl2.Name = "columnControl2";
            this.columnControl2.WidthPixel = 400;
            this.columnControl2.WidthTypInt = 2;
            // 
            // captionPanelHI
            // 
            this.captionPanelHI.ButtonImage = null;
            this.captionPanelHI.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.captionPanelHI.Controls.Add(this.labelSerialLeft);
            this.captionPanelHI.Controls.Add(this.buttonHiOptions);
            this.captionPanelHI.Controls.Add(this.labelSerialRight);
            this.captionPanelHI.Controls.Add(this.label1);
            resources.ApplyResources(this.captionPanelHI, "captionPanelHI");
            this.captionPanelHI.Name = "captionPanelHI";
            this.captionPanelHI.TextHeight = 20;
            // 
            // labelSerialLeft
            // 
            this.labelSerialLeft.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(24)))), ((int)(((byte)(64)))), ((int)(((byte)(212)))));
            this.labelSerialLeft.Image = null;
            resources.ApplyResources(this.labelSerialLeft, "labelSerialLeft");
            this.labelSerialLeft.Name = "labelSerialLeft";
            // 
            // buttonHiOptions
            // 
            this.buttonHiOptions.BorderSize = 3;
            resources.ApplyResources(this.buttonHiOptions, "buttonHiOptions");
            this.buttonHiOptions.ImageAndTextPadding = new System.Drawing.Size(6, 2);
            this.buttonHiOptions.ImageSet = this.toolBarImageSet1;
            this.buttonHiOptions.Name = "buttonHiOptions";
            // 
            // labelSerialRight
            // 
            this.labelSerialRight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(220)))), ((int)(((byte)(56)))), ((int)(((byte)(24)))));
            this.labelSerialRight.Image = null;
            resources.ApplyResources(this.labelSerialRight, "labelSerialRight");
            this.labelSerialRight.Name = "labelSerialRight";
            // 
            // label1
            // 
            this.label1.Image = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // columnControl1
            // 
            resources.ApplyResources(this.columnControl1, "columnControl1");
            this.columnControl1.Controls.Add(this.textBoxFittingComment);
            this.columnControl1.Controls.Add(this.labelComment);
            this.columnControl1.Name = "columnControl1";
            // 
            // textBoxFittingComment
            // 
            resources.ApplyResources(this.textBoxFittingComment, "textBoxFittingComment");
            this.textBoxFittingComment.Name = "textBoxFittingComment";
            this.textBoxFittingComment.MouseLeave += new System.EventHandler(this.textBoxFittingComment_MouseLeave);
            // 
            // labelComment
            // 
            this.labelComment.Image = null;
            resources.ApplyResources(this.labelComment, "labelComment");
            this.labelComment.Name = "labelComment";
            // 
            // rowControl2
            // 
            resources.ApplyResources(this.rowControl2, "rowControl2");
            this.rowControl2.Columns.Add(this.columnControl3);
            this.rowControl2.Controls.Add(this.columnControl3);
            this.rowControl2.Name = "rowControl2";
            // 
            // columnControl3
            // 
            resources.ApplyResources(this.columnControl3, "columnControl3");
            this.columnControl3.Controls.Add(this.accessories);
            this.columnControl3.Name = "columnControl3";
            // 
            // accessories
            // 
            resources.ApplyResources(this.accessories, "accessories");
            this.accessories.Name = "accessories";
            // 
            // rowControl3
            // 
            resources.ApplyResources(this.rowControl3, "rowControl3");
            this.rowControl3.Columns.Add(this.columnControl4);
            this.rowControl3.Controls.Add(this.columnControl4);
            this.rowControl3.HeightPixel = 80;
            this.rowControl3.HeightTypeInt = 2;
            this.rowControl3.Name = "rowControl3";
            // 
            // columnControl4
            // 
            resources.ApplyResources(this.columnControl4, "columnControl4");
            this.columnControl4.Controls.Add(this.buttonSave);
            this.columnControl4.Name = "columnControl4";
            // 
            // buttonSave
            // 
            resources.ApplyResources(this.buttonSave, "buttonSave");
            this.buttonSave.Border3DColor = System.Drawing.Color.White;
            this.buttonSave.BorderSize = 3;
            this.buttonSave.ImageSet = this.toolBarImageSet1;
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // FormEndFitting
            // 
            this.Controls.Add(this.tableControl1);
            this.Name = "FormEndFitting";
            resources.ApplyResources(this, "$this");
            this.tableControl1.ResumeLayout(false);
            this.rowControl1.ResumeLayout(false);
            this.columnControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.captionPanelHI)).EndInit();
            this.captionPanelHI.ResumeLayout(false);
            this.columnControl1.ResumeLayout(false);
            this.columnControl1.PerformLayout();
            this.rowControl2.ResumeLayout(false);
            this.columnControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.accessories)).EndInit();
            this.rowControl3.ResumeLayout(false);
            this.columnControl4.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
