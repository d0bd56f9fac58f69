namespace ZalleRo.FittingApp.Fentanix
{
    partial class PPWizardSearching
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PPWizardSearching));
            this.timerTimeout = new System.Windows.Forms.Timer(this.components);
            this.pictureAnimation = new ZalleRo.AppPlatform.Gui.PictureBox();
            this.label2 = new ZalleRo.AppPlatform.Gui.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureAnimation)).BeginInit();
            this.SuspendLayout();
            // 
            // timerTimeout
            // 
            this.timerTimeout.Enabled = true;
            this.timerTimeout.Interval = 120000;
            this.timerTimeout.Tick += new System.EventHandler(this.timerTimeout_Tick);
            // 
            // pictureAnimation
            // 
            resources.ApplyResources(this.pictureAnimation, "pictureAnimation");
            this.pictureAnimation.Name = "pictureAnimation";
            this.pictureAnimation.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.None;
            this.pictureAnimation.TabStop = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // PPWizardSearching
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pictureAnimation);
            this.Controls.Add(this.label2);
            this.Name = "PPWizardSearching";
            ((System.ComponentModel.ISupportInitialize)(this.pictureAnimation)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ZalleRo.AppPlatform.Gui.Label label2;
        private ZalleRo.AppPlatform.Gui.PictureBox pictureAnimation;
        private System.Windows.Forms.Timer timerTimeout;
    }
}
