/*
 * Hosts a FormFeedback control in a dialog with OK and Cancel buttons, and exposes three of its
 * results as read-only properties. Loading the dialog opens the feedback control inside a
 * MeasureTime scope. Closing ends the test (cancelling measurements when the dialog result is
 * Cancel), calls ResolveMismatch on the current patient's current node, then closes the control.
 * OK stays disabled between the control's TestStarted and TestTerminated events.
 */
using System.Drawing;
using System.Windows.Forms;
using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.FittingApp.Fentanix;
using Button = ZalleRo.AppPlatform.Gui.Button;

namespace ZalleRo.FittingApp.Fentanix
{
    public class FormFeedbackDialog : FormDialogBase
    {
        private Button buttonCancel;
        private Button buttonOk;
        private FormFeedback formFeedback;
        private System.ComponentModel.IContainer components = null;

        public FormFeedbackDialog() : base()
        {
            InitializeComponent();
            // These subscriptions must come after InitializeComponent, because formFeedback is
            // created there and is null before it.
            formFeedback.TestStarted += new System.EventHandler(formFeedback_TestStarted);
            formFeedback.TestTerminated += new System.EventHandler(formFeedback_TestTerminated);
        }

        public bool ThresholdChanged
        {
            get
            {
                // True for any value other than Side.NotSet, whichever side changed.
                return formFeedback.SideThresholdChanged != Side.NotSet;
            }
        }

        public bool IsMeasuredFBThresholdApplied
        {
            get
            {
                return formFeedback.IsMeasuredFBThresholdApplied;
            }
        }

        public bool RecalculateCheckBoxChecked
        {
            get
            {
                return formFeedback.RecalculateCheckBoxChecked;
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        protected override void SetFormDesktopBounds(Rectangle mainFormDesktopBounds)
        {
            Rectangle desktopBounds = mainFormDesktopBounds;
            // Moving the top down by 60 and shrinking the height by 60 keeps the bottom edge
            // fixed. For example, Y=0 and H=1000 become Y=60 and H=940.
            desktopBounds.Y += 60;
            desktopBounds.Height -= 60;
            GuiTools.MaximizeFormBounds(this, desktopBounds);
            GuiTools.CenterFormBounds(this, desktopBounds);
        }

        protected override void OnLoad(System.EventArgs e)
        {
            using (new MeasureTime(MeasureTime.Types.FeedbackTestDialog))
            {
                base.OnLoad(e);
                formFeedback.Open();
            }
        }


        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // The cleanup below runs after the base handler whatever e.Cancel holds, so it also
            // runs if closing was cancelled.
            base.OnClosing(e);

            // cancel measurements if the user clicked cancel
            formFeedback.EndTest(this.DialogResult == DialogResult.Cancel);

            FittingUtils.CurrentPatient.GetCurrentHiNode().ResolveMismatch();

            formFeedback.Close();
        }

        private void formFeedback_TestStarted(object sender, System.EventArgs e)
        {
            buttonOk.Enabled = false;
        }

        private void formFeedback_TestTerminated(object sender, System.EventArgs e)
        {
            buttonOk.Enabled = true;
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFeedbackDialog));
            this.buttonCancel = new ZalleRo.AppPlatform.Gui.Button();
            this.buttonOk = new ZalleRo.AppPlatform.Gui.Button();
            this.formFeedback = new ZalleRo.FittingApp.Fentanix.FormFeedback();
            this.panelDialogButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelDialogButtons
            // 
            this.panelDialogButtons.Controls.Add(this.buttonOk);
            this.panelDialogButtons.Controls.Add(this.buttonCancel);
            resources.ApplyResources(this.panelDialogButtons, "panelDialogButtons");
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonCancel, 0);
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonOk, 0);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.BorderSize = 3;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            // 
            // buttonOk
            // 
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.BorderSize = 3;
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Name = "buttonOk";
            // 
            // formFeedback
            // 
            resources.ApplyResources(this.formFeedback, "formFeedback");
            this.formFeedback.CanCache = false;
            this.formFeedback.Name = "formFeedback";
            this.formFeedback.Navigator = null;
            // 
            // FormFeedbackDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.formFeedback);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Name = "FormFeedbackDialog";
            this.ShowIcon = false;
            this.Controls.SetChildIndex(this.formFeedback, 0);
            this.Controls.SetChildIndex(this.panelDialogButtons, 0);
            this.panelDialogButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

    }
}
