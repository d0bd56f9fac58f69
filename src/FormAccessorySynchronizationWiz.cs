/*
 * Hosts a FormAccessorySynchronization control as a wizard page, docked to fill it, and passes its
 * synchronization start and end events on to AccessoriesHelper as a running flag. On opening, the
 * inner control is first initialized for the wizard and only then are the two handlers attached.
 * On closing, the handlers are detached before the inner control is closed and before the base
 * close runs, so no notification is sent from a closed control.
 */
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.GuiFramework;
using System.Windows.Forms;
using System.Drawing;
using System;
using ZalleRo.AppPlatform;
using ZalleRo.FittingApp.Fentanix.Models;
using System.ComponentModel;

namespace ZalleRo.FittingApp.Fentanix
{
	public class FormAccessorySynchronizationWiz : FormBase
	{
        private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Created in InitializeComponent with Autostart and CanCache set to false, and filled into
		/// the page's five-pixel padding.
		/// </summary>
		private FormAccessorySynchronization							formAccessorySynchronization1;

		public FormAccessorySynchronizationWiz()
		{
			InitializeComponent();
		}

        protected override void OnOpening(EventArgs e)
		{
			base.OnOpening(e);
			this.formAccessorySynchronization1.InitializeFromWiz();
            this.formAccessorySynchronization1.SynchronizationStart += formAccessorySynchronization_SynchronizationStart;
            this.formAccessorySynchronization1.SynchronizationEnd += formAccessorySynchronization_SynchronizationEnd;
        }
        protected override void OnClosing(CancelEventArgs e)
        {
            this.formAccessorySynchronization1.SynchronizationStart -= formAccessorySynchronization_SynchronizationStart;
            this.formAccessorySynchronization1.SynchronizationEnd -= formAccessorySynchronization_SynchronizationEnd;
            formAccessorySynchronization1.Close();
            base.OnClosing(e);
		}

        /// <summary>
        /// Raised by the inner control when a run begins; it tells AccessoriesHelper that
        /// synchronization is running, with this page as the sender.
        /// </summary>
        private void formAccessorySynchronization_SynchronizationStart(object sender, EventArgs e)
        {
                    AccessoriesHelper.NotifyAccessorySynchronizationRunning(this, new
                        AccessoriesHelper.AccessorySynchronizationRunningEventArgs(true));
        }

        /// <summary>
        /// Counterpart of the start handler. Sending false clears the running flag, so each start
        /// notification is paired with this one at the end of a run.
        /// </summary>
        private void formAccessorySynchronization_SynchronizationEnd(object sender, EventArgs e)
        {
                    AccessoriesHelper.NotifyAccessorySynchronizationRunning(this, new
                        AccessoriesHelper.AccessorySynchronizationRunningEventArgs(false));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.formAccessorySynchronization1 = new ZalleRo.FittingApp.Fentanix.FormAccessorySynchronization();
            this.SuspendLayout();
            // 
            // formAccessorySynchronization1
            // 
            this.formAccessorySynchronization1.Autostart = false;
            this.formAccessorySynchronization1.CanCache = false;
            this.formAccessorySynchronization1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.formAccessorySynchronization1.Location = new System.Drawing.Point(5, 5);
            this.formAccessorySynchronization1.Name = "formAccessorySynchronization1";
            this.formAccessorySynchronization1.Navigator = null;
            this.formAccessorySynchronization1.Size = new System.Drawing.Size(888, 561);
            this.formAccessorySynchronization1.TabIndex = 0;
            // 
            // FormAccessorySynchronizationWiz
            // 
            this.Controls.Add(this.formAccessorySynchronization1);
            this.Name = "FormAccessorySynchronizationWiz";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.Size = new System.Drawing.Size(898, 571);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
