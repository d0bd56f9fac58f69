/*
 * A wizard page where the user picks Bluetooth or USB, with Bluetooth checked by default. Init
 * shows a bold warning when the current fitting lacks the IWirelessB feature, and the warning
 * stays hidden when there is no current fitting. DeInit logs the warning state and the choice.
 * Next then goes to CheckBT for Bluetooth and to USBInfo otherwise.
 */
#region Using

using System.Collections.Generic;
using System.Windows.Forms;

using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.Hipi;

using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;

#endregion


namespace ZalleRo.FittingApp.Fentanix
{
    public class PPWizardSelection : PPWizardBaseControl
    {
        private System.ComponentModel.IContainer components;
        private ZalleRo.AppPlatform.Gui.Label label2;
        private ZalleRo.AppPlatform.Gui.Panel panel1;
        private ZalleRo.AppPlatform.Gui.RadioButton radioUseBT;
        private ZalleRo.AppPlatform.Gui.RadioButton radioUseUSB;
        private ZalleRo.AppPlatform.Gui.Label labelIncompatibleHIs;
        private ImageSet imageSet1;

        #region Constructor

        public PPWizardSelection()
        {
            this.InitializeComponent();
        }

        #endregion

        /// <summary>
        /// Initialize page.
        /// </summary>
        internal override void Init()
        {
            bool incompatibleHABurned = false;

            IFittingNode fittingNode = FittingUtils.CurrentFitting;

            if (fittingNode != null)
            {
                // The cast throws InvalidCastException if the fitting node does not implement
                // IFeatureAccess.
                incompatibleHABurned = !((IFeatureAccess)fittingNode).IsFeatureAvailable(typeof(IWirelessB));
            }

            this.labelIncompatibleHIs.Visible = incompatibleHABurned;
        }

        internal override void DeInit()
        {
            IDictionary<string, object> parameters = new Dictionary<string, object>();
            // The logged value is read back from the label instead of being stored separately.
            parameters.Add("IncompatibleHIs", this.labelIncompatibleHIs.Visible);
            parameters.Add("UseBT", this.radioUseBT.Checked);
            FALogHelper.TraceCommand(this, "DeInit", this, parameters);
        }

        protected override PropertyProgramScreens GetButtonNextScreen()
        {
            // Any state where Bluetooth is unchecked, not only an explicit USB choice, leads to
            // USBInfo.
            if (!this.radioUseBT.Checked)
                return PropertyProgramScreens.USBInfo;
            else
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PPWizardSelection));
            this.label2 = new ZalleRo.AppPlatform.Gui.Label();
            this.panel1 = new ZalleRo.AppPlatform.Gui.Panel();
            this.radioUseBT = new ZalleRo.AppPlatform.Gui.RadioButton();
            this.radioUseUSB = new ZalleRo.AppPlatform.Gui.RadioButton();
            this.labelIncompatibleHIs = new ZalleRo.AppPlatform.Gui.Label();
            this.imageSet1 = new AppPlatform.Gui.ImageSet(this.components);
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.radioUseBT);
            this.panel1.Controls.Add(this.radioUseUSB);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.panel1.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.None;
            // 
            // radioUseBT
            // 
            this.radioUseBT.Checked = true;
            resources.ApplyResources(this.radioUseBT, "radioUseBT");
            this.radioUseBT.Name = "radioUseBT";
            this.radioUseBT.TabStop = true;
            this.radioUseBT.UseVisualStyleBackColor = true;
            // 
            // radioUseUSB
            // 
            resources.ApplyResources(this.radioUseUSB, "radioUseUSB");
            this.radioUseUSB.Name = "radioUseUSB";
            this.radioUseUSB.UseVisualStyleBackColor = true;
            // 
            // labelIncompatibleHIs
            // 
            resources.ApplyResources(this.labelIncompatibleHIs, "labelIncompatibleHIs");
            this.labelIncompatibleHIs.FontStyle = System.Drawing.FontStyle.Bold;
            this.labelIncompatibleHIs.Name = "labelIncompatibleHIs";
            // 
            // PPWizardSelection
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.labelIncompatibleHIs);
            this.Name = "PPWizardSelection";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
