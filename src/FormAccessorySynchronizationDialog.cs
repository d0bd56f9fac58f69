/*
 * Wraps an embedded FormAccessorySynchronization control in a dialog and keeps its Close button
 * disabled while a synchronization is running. The constructor builds the controls, then
 * initializes the embedded control and subscribes to its start and end events. Dispose removes
 * those subscriptions. The Autostart setter is passed straight through to the embedded control.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace ZalleRo.FittingApp.Fentanix
{
    public class FormAccessorySynchronizationDialog : FormDialogBase
    {
        private ZalleRo.AppPlatform.Gui.Button buttonClose;
        private FormAccessorySynchronization formAccessorySynchronization;

        public FormAccessorySynchronizationDialog()
        {
            InitializeComponent();
            // Initialize has to run after InitializeComponent because it uses
            // formAccessorySynchronization, which is created there.
            Initialize();
        }

        /// <summary>
        /// Write-only. It replaces the false value that InitializeComponent gives the embedded
        /// control.
        /// </summary>
        internal bool Autostart
        {
            set
            {
                formAccessorySynchronization.Autostart = value;
            }
        }

        private void Initialize()
        {
            formAccessorySynchronization.Initialize();
            SubscribeForEvents();
        }

        private void SubscribeForEvents()
        {
            formAccessorySynchronization.SynchronizationStart += new EventHandler(this.SynchronizationStartNotification);
            formAccessorySynchronization.SynchronizationEnd += new EventHandler(this.SynchronizationEndNotification);
        }


        private void UnsubscribeFromEvents()
        {
            // Removing a newly created delegate works because delegates compare equal when their
            // target and method are the same.
            formAccessorySynchronization.SynchronizationStart -= new EventHandler(this.SynchronizationStartNotification);
            formAccessorySynchronization.SynchronizationEnd -= new EventHandler(this.SynchronizationEndNotification);
        }

        private void SynchronizationStartNotification(object sender, EventArgs e)
        {
            // Close returns DialogResult.Cancel, so disabling it stops the user from dismissing
            // the dialog until SynchronizationEnd re-enables it.
            buttonClose.Enabled = false;
        }

        private void SynchronizationEndNotification(object sender, EventArgs e)
        {
            buttonClose.Enabled = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // This runs only on explicit disposal, before the base class disposes the child
                // controls.
                UnsubscribeFromEvents();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAccessorySynchronizationDialog));
            this.buttonClose = new ZalleRo.AppPlatform.Gui.Button();
            this.formAccessorySynchronization = new FormAccessorySynchronization();
            this.panelDialogButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelDialogButtons
            // 
            this.panelDialogButtons.Controls.Add(this.buttonClose);
            resources.ApplyResources(this.panelDialogButtons, "panelDialogButtons");
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonClose, 0);
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.Border3DColor = System.Drawing.Color.White;
            this.buttonClose.BorderSize = 3;
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Name = "buttonClose";
            // 
            // formAccessorySynchronization
            // 
            resources.ApplyResources(this.formAccessorySynchronization, "formAccessorySynchronization");
            this.formAccessorySynchronization.Autostart = false;
            this.formAccessorySynchronization.CanCache = false;
            this.formAccessorySynchronization.Name = "formAccessorySynchronization";
            this.formAccessorySynchronization.Navigator = null;
            // 
            // FormAccessorySynchronizationDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.formAccessorySynchronization);
            this.Name = "FormAccessorySynchronizationDialog";
            this.Controls.SetChildIndex(this.formAccessorySynchronization, 0);
            this.Controls.SetChildIndex(this.panelDialogButtons, 0);
            this.panelDialogButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
