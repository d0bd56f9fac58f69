/*
 * A USB instruction page with localized labels and a picture. Init loads the "iCubeOnUSB.png"
 * picture onto a background matching the page. Next leads to the USBDone page, which marks the
 * wizard result as OK.
 */
#region Using

using System.Windows.Forms;

using ZalleRo.AppPlatform.Gui;

#endregion


namespace ZalleRo.FittingApp.Fentanix
{
    public class PPWizardUSBInfo : PPWizardBaseControl
    {
        private System.ComponentModel.IContainer components;
        private ZalleRo.AppPlatform.Gui.Label label3;
        private ZalleRo.AppPlatform.Gui.PictureBox pictureBox;
        private ZalleRo.AppPlatform.Gui.Panel panelControl;
        private ZalleRo.AppPlatform.Gui.Label label1;
        private ZalleRo.AppPlatform.Gui.Label label2;

		#region Constructor

        public PPWizardUSBInfo()
		{
            this.InitializeComponent();
		}

		#endregion
		
		/// <summary>
		/// Initialize page.
		/// </summary>
        internal override void Init()
		{
            // Matching the page colour makes transparent image areas blend with the page.
            this.pictureBox.BackColor = BackColor;
            // The image is loaded here and not in the designer, so the picture box stays empty
            // until Init has run.
            this.pictureBox.Image = GetPicture("iCubeOnUSB.png");
		}

        protected override PropertyProgramScreens GetButtonNextScreen()
        {
            return PropertyProgramScreens.USBDone;
        }

        #region Clean up

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PPWizardUSBInfo));
            this.label3 = new ZalleRo.AppPlatform.Gui.Label();
            this.pictureBox = new ZalleRo.AppPlatform.Gui.PictureBox();
            this.panelControl = new ZalleRo.AppPlatform.Gui.Panel();
            this.label1 = new ZalleRo.AppPlatform.Gui.Label();
            this.label2 = new ZalleRo.AppPlatform.Gui.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.panelControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // pictureBox
            // 
            resources.ApplyResources(this.pictureBox, "pictureBox");
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.TabStop = false;
            // 
            // panelControl
            // 
            this.panelControl.Controls.Add(this.label1);
            this.panelControl.Controls.Add(this.label2);
            resources.ApplyResources(this.panelControl, "panelControl");
            this.panelControl.Name = "panelControl";
            this.panelControl.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.None;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // PPWizardUSBInfo
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panelControl);
            this.Controls.Add(this.pictureBox);
            this.Controls.Add(this.label3);
            this.Name = "PPWizardUSBInfo";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.panelControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
