/*
 * The last page of the USB path. The Next button is disabled and the quit button is relabeled with
 * the "Text.Finish" key, so the wizard can only be left by quitting. Init records success for
 * whoever reads the shared exchange object.
 */
#region Using

using System;
using System.Windows.Forms;

using ZalleRo.AppPlatform.Gui;

#endregion


namespace ZalleRo.FittingApp.Fentanix
{
    public class PPWizardUSBDone : PPWizardBaseControl
    {
        private System.ComponentModel.IContainer components;
        private ZalleRo.AppPlatform.Gui.Label labelSuccess;

        #region Constructor

        public PPWizardUSBDone()
        {
            this.InitializeComponent();
        }

        #endregion

        /// <summary>
        /// Page quit text.
        /// </summary>
        protected override string GetButtonQuitText()
        {
            return "Text.Finish";
        }

        /// <summary>
        /// Page next enabled state.
        /// </summary>
        protected override bool GetButtonNextEnabled()
        {
            return false;
        }
		
		/// <summary>
		/// Initialize page.
		/// </summary>
        internal override void Init()
		{
            // Without this line the shared Result keeps its Cancel default, so it is the only
            // place on this path that reports success.
            Exchange.Result = System.Windows.Forms.DialogResult.OK;

            // This sets the process exit code to 1 as soon as the page is initialized, and the
            // value holds until the process ends unless other code overwrites it.
            Environment.ExitCode = 1;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PPWizardUSBDone));
            this.labelSuccess = new ZalleRo.AppPlatform.Gui.Label();
            this.SuspendLayout();
            // 
            // labelSuccess
            // 
            resources.ApplyResources(this.labelSuccess, "labelSuccess");
            this.labelSuccess.Name = "labelSuccess";
            // 
            // PPWizardUSBDone
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.labelSuccess);
            this.Name = "PPWizardUSBDone";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
