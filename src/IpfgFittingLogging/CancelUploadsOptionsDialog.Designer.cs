namespace ZalleRo.FittingApp.Fentanix.IpfgFittingLogging
{
    partial class CancelUploadsOptionsDialog
    {
        private System.ComponentModel.IContainer components;
        private ZalleRo.AppPlatform.Gui.RadioButton radioButtonDelete;
        private ZalleRo.AppPlatform.Gui.Button buttonOK;
        private ZalleRo.AppPlatform.Gui.RadioButton radioButtonRestore;
        private ZalleRo.AppPlatform.Gui.Label label1;
        private ZalleRo.AppPlatform.Gui.Button buttonCancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CancelUploadsOptionsDialog));
            this.radioButtonDelete = new ZalleRo.AppPlatform.Gui.RadioButton();
            this.buttonOK = new ZalleRo.AppPlatform.Gui.Button();
            this.radioButtonRestore = new ZalleRo.AppPlatform.Gui.RadioButton();
            this.label1 = new ZalleRo.AppPlatform.Gui.Label();
            this.buttonCancel = new ZalleRo.AppPlatform.Gui.Button();
            this.panelDialogButtons.SuspendLayout();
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
            // radioButtonDelete
            // 
            resources.ApplyResources(this.radioButtonDelete, "radioButtonDelete");
            this.radioButtonDelete.Name = "radioButtonDelete";
            this.radioButtonDelete.TabStop = true;
            this.radioButtonDelete.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Border3DColor = System.Drawing.Color.White;
            this.buttonOK.BorderSize = 3;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // radioButtonRestore
            // 
            this.radioButtonRestore.Checked = true;
            resources.ApplyResources(this.radioButtonRestore, "radioButtonRestore");
            this.radioButtonRestore.Name = "radioButtonRestore";
            this.radioButtonRestore.TabStop = true;
            this.radioButtonRestore.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Border3DColor = System.Drawing.Color.White;
            this.buttonCancel.BorderSize = 3;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // CancelUploadsOptionsDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.radioButtonDelete);
            this.Controls.Add(this.radioButtonRestore);
            this.Controls.Add(this.label1);
            this.Name = "CancelUploadsOptionsDialog";
            this.Controls.SetChildIndex(this.panelDialogButtons, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.radioButtonRestore, 0);
            this.Controls.SetChildIndex(this.radioButtonDelete, 0);
            this.panelDialogButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
