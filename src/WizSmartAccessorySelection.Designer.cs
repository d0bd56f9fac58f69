namespace ZalleRo.FittingApp.Fentanix
{
    partial class WizSmartAccessorySelection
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizSmartAccessorySelection));
            this.captionPanel = new ZalleRo.AppPlatform.Gui.CaptionPanel();
            this.tableControl = new ZalleRo.AppPlatform.Gui.TableControl();
            this.rowControl1 = new ZalleRo.AppPlatform.Gui.RowControl();
            this.columnControl1 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.wizSmartAccessoryControl1 = new ZalleRo.FittingApp.Fentanix.WizSmartAccessoryControl();
            this.columnControl2 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.wizSmartAccessoryControl2 = new ZalleRo.FittingApp.Fentanix.WizSmartAccessoryControl();
            this.rowControl2 = new ZalleRo.AppPlatform.Gui.RowControl();
            this.columnControl3 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.labelInstructions = new ZalleRo.AppPlatform.Gui.Label();
            ((System.ComponentModel.ISupportInitialize)(this.captionPanel)).BeginInit();
            this.captionPanel.SuspendLayout();
            this.tableControl.SuspendLayout();
            this.rowControl1.SuspendLayout();
            this.columnControl1.SuspendLayout();
            this.columnControl2.SuspendLayout();
            this.rowControl2.SuspendLayout();
            this.columnControl3.SuspendLayout();
            this.SuspendLayout();
            // 
            // captionPanel
            // 
            this.captionPanel.ButtonImage = null;
            this.captionPanel.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.captionPanel.Controls.Add(this.tableControl);
            resources.ApplyResources(this.captionPanel, "captionPanel");
            this.captionPanel.Name = "captionPanel";
            this.captionPanel.TextHeight = 20;
            // 
            // tableControl
            // 
            this.tableControl.Controls.Add(this.rowControl1);
            this.tableControl.Controls.Add(this.rowControl2);
            resources.ApplyResources(this.tableControl, "tableControl");
            this.tableControl.Name = "tableControl";
            this.tableControl.Rows.Add(this.rowControl1);
            this.tableControl.Rows.Add(this.rowControl2);
            // 
            // rowControl1
            // 
            resources.ApplyResources(this.rowControl1, "rowControl1");
            this.rowControl1.Columns.Add(this.columnControl1);
            this.rowControl1.Columns.Add(this.columnControl2);
            this.rowControl1.Controls.Add(this.columnControl1);
            this.rowControl1.Controls.Add(this.columnControl2);
            this.rowControl1.Name = "rowControl1";
            // 
            // columnControl1
            // 
            resources.ApplyResources(this.columnControl1, "columnControl1");
            this.columnControl1.Controls.Add(this.wizSmartAccessoryControl1);
            this.columnControl1.Name = "columnControl1";
            // 
            // wizSmartAccessoryControl1
            // 
            resources.ApplyResources(this.wizSmartAccessoryControl1, "wizSmartAccessoryControl1");
            this.wizSmartAccessoryControl1.Name = "wizSmartAccessoryControl1";
            // 
            // columnControl2
            // 
            resources.ApplyResources(this.columnControl2, "columnControl2");
            this.columnControl2.Controls.Add(this.wizSmartAccessoryControl2);
            this.columnControl2.Name = "columnControl2";
            // 
            // wizSmartAccessoryControl2
            // 
            resources.ApplyResources(this.wizSmartAccessoryControl2, "wizSmartAccessoryControl2");
            this.wizSmartAccessoryControl2.Name = "wizSmartAccessoryControl2";
            // 
            // rowControl2
            // 
            resources.ApplyResources(this.rowControl2, "rowControl2");
            this.rowControl2.Columns.Add(this.columnControl3);
            this.rowControl2.Controls.Add(this.columnControl3);
            this.rowControl2.HeightPercent = 33;
            this.rowControl2.HeightTypeInt = 1;
            this.rowControl2.Name = "rowControl2";
            // 
            // columnControl3
            // 
            resources.ApplyResources(this.columnControl3, "columnControl3");
            this.columnControl3.Controls.Add(this.labelInstructions);
            this.columnControl3.Name = "columnControl3";
            // 
            // labelInstructions
            // 
            resources.ApplyResources(this.labelInstructions, "labelInstructions");
            this.labelInstructions.Name = "labelInstructions";
            // 
            // WizSmartAccessorySelection
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.captionPanel);
            this.Name = "WizSmartAccessorySelection";
            ((System.ComponentModel.ISupportInitialize)(this.captionPanel)).EndInit();
            this.captionPanel.ResumeLayout(false);
            this.tableControl.ResumeLayout(false);
            this.rowControl1.ResumeLayout(false);
            this.columnControl1.ResumeLayout(false);
            this.columnControl2.ResumeLayout(false);
            this.rowControl2.ResumeLayout(false);
            this.columnControl3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private ZalleRo.AppPlatform.Gui.CaptionPanel captionPanel;
        private ZalleRo.AppPlatform.Gui.TableControl tableControl;
        private ZalleRo.AppPlatform.Gui.RowControl rowControl1;
        private ZalleRo.AppPlatform.Gui.ColumnControl columnControl1;
        private ZalleRo.AppPlatform.Gui.ColumnControl columnControl2;
        private ZalleRo.AppPlatform.Gui.RowControl rowControl2;
        private ZalleRo.AppPlatform.Gui.ColumnControl columnControl3;
        private WizSmartAccessoryControl wizSmartAccessoryControl2;
        private ZalleRo.AppPlatform.Gui.Label labelInstructions;
        private WizSmartAccessoryControl wizSmartAccessoryControl1;

    }
}
