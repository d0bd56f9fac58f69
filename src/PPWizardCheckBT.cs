/*
 * A wizard page with one resource-localized label that relabels the Next button with the
 * "Text.Retry" key and points it at CheckBT, this page's own screen. Pressing Next therefore
 * re-enters the same Bluetooth check instead of moving forward.
 */
#region Using

using System.Windows.Forms;

using ZalleRo.AppPlatform.Gui;

#endregion


namespace ZalleRo.FittingApp.Fentanix
{
    public class PPWizardCheckBT : PPWizardBaseControl
    {
        private System.ComponentModel.IContainer components;
        private ZalleRo.AppPlatform.Gui.Label label2;


        #region Constructor

        public PPWizardCheckBT()
        {
            this.InitializeComponent();
        }

        #endregion

        protected override string GetButtonNextText()
        {
            // This is a string key rather than display text.
            return "Text.Retry";
        }

        protected override PropertyProgramScreens GetButtonNextScreen()
        {
            // Because Next targets this same screen, each press repeats the check.
            return PropertyProgramScreens.CheckBT;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PPWizardCheckBT));
            this.label2 = new ZalleRo.AppPlatform.Gui.Label();
            this.SuspendLayout();
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // PPWizardCheckBT
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.label2);
            this.Name = "PPWizardCheckBT";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
