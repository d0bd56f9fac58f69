namespace ZalleRo.FittingApp.Fentanix
{
    partial class WizSmartAccessoryControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizSmartAccessoryControl));
            this.groupBox = new ZalleRo.AppPlatform.Gui.GroupBox();
            this.panelControls = new ZalleRo.AppPlatform.Gui.Panel();
            this.textBoxSerialNumber = new ZalleRo.AppPlatform.Gui.TextBox();
            this.labelSerialNumber = new ZalleRo.AppPlatform.Gui.Label();
            this.labelStatus = new ZalleRo.AppPlatform.Gui.Label();
            this.checkBoxSelect = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.groupBox.SuspendLayout();
            this.panelControls.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox
            // 
            this.groupBox.BorderSize = 1;
            this.groupBox.Controls.Add(this.panelControls);
            resources.ApplyResources(this.groupBox, "groupBox");
            this.groupBox.Name = "groupBox";
            this.groupBox.TabStop = false;
            // 
            // panelControls
            // 
            this.panelControls.Controls.Add(this.textBoxSerialNumber);
            this.panelControls.Controls.Add(this.labelSerialNumber);
            this.panelControls.Controls.Add(this.labelStatus);
            this.panelControls.Controls.Add(this.checkBoxSelect);
            resources.ApplyResources(this.panelControls, "panelControls");
            this.panelControls.Name = "panelControls";
            this.panelControls.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.None;
            // 
            // textBoxSerialNumber
            // 
            resources.ApplyResources(this.textBoxSerialNumber, "textBoxSerialNumber");
            this.textBoxSerialNumber.Name = "textBoxSerialNumber";
            // 
            // labelSerialNumber
            // 
            resources.ApplyResources(this.labelSerialNumber, "labelSerialNumber");
            this.labelSerialNumber.Name = "labelSerialNumber";
            // 
            // labelStatus
            // 
            resources.ApplyResources(this.labelStatus, "labelStatus");
            this.labelStatus.Name = "labelStatus";
            // 
            // checkBoxSelect
            // 
            resources.ApplyResources(this.checkBoxSelect, "checkBoxSelect");
            this.checkBoxSelect.Name = "checkBoxSelect";
            this.checkBoxSelect.UseVisualStyleBackColor = true;
            this.checkBoxSelect.CheckedChanged += new System.EventHandler(this.checkBoxSelect_CheckedChanged);
            // 
            // WizSmartAccessoryControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.groupBox);
            this.Name = "WizSmartAccessoryControl";
            resources.ApplyResources(this, "$this");
            this.groupBox.ResumeLayout(false);
            this.panelControls.ResumeLayout(false);
            this.panelControls.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private ZalleRo.AppPlatform.Gui.GroupBox groupBox;
        private ZalleRo.AppPlatform.Gui.CheckBox checkBoxSelect;
        private ZalleRo.AppPlatform.Gui.TextBox textBoxSerialNumber;
        private ZalleRo.AppPlatform.Gui.Label labelSerialNumber;
        private ZalleRo.AppPlatform.Gui.Label labelStatus;
        private ZalleRo.AppPlatform.Gui.Panel panelControls;
    }
}
