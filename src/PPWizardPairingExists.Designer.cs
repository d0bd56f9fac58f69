namespace ZalleRo.FittingApp.Fentanix
{
    partial class PPWizardPairingExists
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PPWizardPairingExists));
            this.label3 = new ZalleRo.AppPlatform.Gui.Label();
            this.label5 = new ZalleRo.AppPlatform.Gui.Label();
            this.pnICubePairings = new ZalleRo.AppPlatform.Gui.Panel();
            this.pnICubeList = new ZalleRo.AppPlatform.Gui.Panel();
            this.panelTitle = new ZalleRo.AppPlatform.Gui.Panel();
            this.label2 = new ZalleRo.AppPlatform.Gui.Label();
            this.label4 = new ZalleRo.AppPlatform.Gui.Label();
            this.label7 = new ZalleRo.AppPlatform.Gui.Label();
            this.label1 = new ZalleRo.AppPlatform.Gui.Label();
            this.panelSpace = new ZalleRo.AppPlatform.Gui.Panel();
            this.panelTop = new ZalleRo.AppPlatform.Gui.Panel();
            this.label6 = new ZalleRo.AppPlatform.Gui.Label();
            this.bAddNew = new ZalleRo.AppPlatform.Gui.Button();
            this.pnICubePairings.SuspendLayout();
            this.panelTitle.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Image = null;
            this.label3.Name = "label3";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Image = null;
            this.label5.Name = "label5";
            // 
            // pnICubePairings
            // 
            this.pnICubePairings.Controls.Add(this.pnICubeList);
            this.pnICubePairings.Controls.Add(this.panelTitle);
            this.pnICubePairings.Controls.Add(this.panelSpace);
            this.pnICubePairings.Controls.Add(this.panelTop);
            resources.ApplyResources(this.pnICubePairings, "pnICubePairings");
            this.pnICubePairings.Name = "pnICubePairings";
            this.pnICubePairings.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.None;
            // 
            // pnICubeList
            // 
            resources.ApplyResources(this.pnICubeList, "pnICubeList");
            this.pnICubeList.Name = "pnICubeList";
            this.pnICubeList.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.None;
            // 
            // panelTitle
            // 
            this.panelTitle.Controls.Add(this.label2);
            this.panelTitle.Controls.Add(this.label4);
            this.panelTitle.Controls.Add(this.label7);
            this.panelTitle.Controls.Add(this.label1);
            resources.ApplyResources(this.panelTitle, "panelTitle");
            this.panelTitle.Name = "panelTitle";
            this.panelTitle.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.None;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.FontStyle = System.Drawing.FontStyle.Bold;
            this.label2.Image = null;
            this.label2.Name = "label2";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.FontStyle = System.Drawing.FontStyle.Bold;
            this.label4.Image = null;
            this.label4.Name = "label4";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.FontStyle = System.Drawing.FontStyle.Bold;
            this.label7.Image = null;
            this.label7.Name = "label7";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.FontStyle = System.Drawing.FontStyle.Bold;
            this.label1.Image = null;
            this.label1.Name = "label1";
            // 
            // panelSpace
            // 
            resources.ApplyResources(this.panelSpace, "panelSpace");
            this.panelSpace.Name = "panelSpace";
            this.panelSpace.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.None;
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.label3);
            this.panelTop.Controls.Add(this.label6);
            this.panelTop.Controls.Add(this.bAddNew);
            resources.ApplyResources(this.panelTop, "panelTop");
            this.panelTop.Name = "panelTop";
            this.panelTop.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.None;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.EdgeSize = new System.Drawing.Size(8, 3);
            this.label6.Image = null;
            this.label6.Name = "label6";
            // 
            // bAddNew
            // 
            resources.ApplyResources(this.bAddNew, "bAddNew");
            this.bAddNew.Name = "bAddNew";
            this.bAddNew.UseVisualStyleBackColor = true;
            this.bAddNew.Click += new System.EventHandler(this.bAddNew_Click);
            // 
            // PPWizardPairingExists
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.label5);
            this.Controls.Add(this.pnICubePairings);
            this.Name = "PPWizardPairingExists";
            this.pnICubePairings.ResumeLayout(false);
            this.panelTitle.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private ZalleRo.AppPlatform.Gui.Label label3;
        private ZalleRo.AppPlatform.Gui.Label label5;
        private ZalleRo.AppPlatform.Gui.Panel pnICubePairings;
        private ZalleRo.AppPlatform.Gui.Panel panelTitle;
        private ZalleRo.AppPlatform.Gui.Label label4;
        private ZalleRo.AppPlatform.Gui.Label label2;
        private ZalleRo.AppPlatform.Gui.Label label1;
        private ZalleRo.AppPlatform.Gui.Panel panelTop;
        private ZalleRo.AppPlatform.Gui.Label label6;
        private ZalleRo.AppPlatform.Gui.Button bAddNew;
        private ZalleRo.AppPlatform.Gui.Label label7;
        private ZalleRo.AppPlatform.Gui.Panel pnICubeList;
        private ZalleRo.AppPlatform.Gui.Panel panelSpace;

    }
}
