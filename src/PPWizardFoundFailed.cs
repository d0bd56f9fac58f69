/*
 * Shows the wizard page for a device whose serial number is stored in
 * Exchange.FailingSerialnumber. Init fills the label with a localized message formatted with that
 * serial and logs it, so Exchange must be set first. The next button reads Retry and sends the
 * wizard back to the Searching screen.
 */
namespace ZalleRo.FittingApp.Fentanix
{
    using ZalleRo.AppPlatform.Gui;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;
    using ZalleRo.AppPlatform.PropertyProgram;
    using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;

    public class PPWizardFoundFailed : PPWizardBaseControl
    {
        private System.ComponentModel.IContainer components = null;
        private ZalleRo.AppPlatform.Gui.Label labelMsg;

        public PPWizardFoundFailed()
        {
            components = null;
            InitializeComponent();
        }

        protected override string GetButtonNextText()
        {
            return "Text.Retry";
        }

        protected override PropertyProgramScreens GetButtonNextScreen()
        {
            return PropertyProgramScreens.Searching;
        }

        protected override string GetPictureResource()
        {
            return "WFD.png";
        }

        internal override void Init()
        {
            // The serial number is the format argument of the localized message, and the label
            // keeps its "--" placeholder until this runs.
            labelMsg.Text = GuiStrings.GetString("Msg.WFD.ApplTooOld", Exchange.FailingSerialnumber);
            FALogHelper.TraceCommand(this, "Init", null, "SerialNr", Exchange.FailingSerialnumber);
        }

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
            labelMsg = new ZalleRo.AppPlatform.Gui.Label();
            SuspendLayout();
            labelMsg.Dock = DockStyle.Fill;
            labelMsg.ImeMode = ImeMode.NoControl;
            labelMsg.Location = new Point(10, 10);
            labelMsg.Name = "labelMsg";
            labelMsg.Size = new Size(495, 181);
            labelMsg.TabIndex = 5;
            labelMsg.Text = "--";
            labelMsg.TextAlign = ContentAlignment.MiddleLeft;
            AutoScaleDimensions = new SizeF(6F, 13F);
            Controls.Add(labelMsg);
            Name = "PPWizardFoundFailed";
            Size = new Size(515, 201);
            ResumeLayout(false);
        }
    }
}
