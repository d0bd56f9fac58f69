/*
 * Dialog offering three radio choices for the fitting-log size limit: raise the limit by 20 MB in
 * GuiConfig, open the log transfer dialog, or trim the log folder through FLogFileTools. Nothing
 * is done until OK is clicked; Cancel closes without change.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalleRo.AppPlatform.Gui;

namespace ZalleRo.FittingApp.Fentanix.IpfgFittingLogging
{
    public class FormFLogSizeLimit : FormDialogBase
    {
        private IContainer components = null;
        private ZalleRo.AppPlatform.Gui.Button buttonOK;
        private ZalleRo.AppPlatform.Gui.Button buttonCancel;
        private ZalleRo.AppPlatform.Gui.Label label1;
        private ZalleRo.AppPlatform.Gui.RadioButton radioButtonIncreaseLimit;
        private ZalleRo.AppPlatform.Gui.RadioButton radioButtonSendFiles;
        private ZalleRo.AppPlatform.Gui.RadioButton radioButtonDeleteOldest;

        public FormFLogSizeLimit()
        {
            InitializeComponent();
            // The localized caption is used as a format string and filled with the raised limit,
            // e.g. 120 when the current limit is 100.
            radioButtonIncreaseLimit.Text = string.Format(radioButtonIncreaseLimit.Text, LimitMBIncreased);
        }

        static int LimitMBIncreased
        {
            // Read fresh from GuiConfig on every use, so the stored limit grows by 20 each time
            // this option is confirmed.
            get { return GuiConfig.FittingLoggingMaxLogSizeMB + 20; }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Exactly one branch runs, tested in this order, with the increase option checked by
            // default; the form closes afterwards whichever branch ran.
            if (radioButtonIncreaseLimit.Checked)
            {
                GuiConfig.FittingLoggingMaxLogSizeMB = LimitMBIncreased;
            }
            else if (radioButtonSendFiles.Checked)
            {
                using (FormFLogTransferData form = new FormFLogTransferData())
                {
                    form.ShowDialog();
                }
            }
            else if (radioButtonDeleteOldest.Checked)
            {
                FLogFileTools.LimitFolderSize();
            }
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
              new System.ComponentModel.ComponentResourceManager(typeof(FormFLogSizeLimit));
            this.buttonOK = new ZalleRo.AppPlatform.Gui.Button();
            this.buttonCancel = new ZalleRo.AppPlatform.Gui.Button();
            this.label1 = new ZalleRo.AppPlatform.Gui.Label();
            this.radioButtonIncreaseLimit = new ZalleRo.AppPlatform.Gui.RadioButton();
            this.radioButtonSendFiles = new ZalleRo.AppPlatform.Gui.RadioButton();
            this.radioButtonDeleteOldest = new ZalleRo.AppPlatform.Gui.RadioButton();
            this.panelDialogButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelDialogButtons
            // 
            this.panelDialogButtons.Controls.Add(this.buttonOK);
            this.panelDialogButtons.Controls.Add(this.buttonCancel);
            resources.ApplyResources(this.panelDialogButtons, "panelDialogButtons");
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonCancel, 0);
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonOK, 0);
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Border3DColor = global::System.Drawing.Color.White;
            this.buttonOK.BorderSize = 3;
            this.buttonOK.DialogResult = global::System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Click += new global::System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Border3DColor = global::System.Drawing.Color.White;
            this.buttonCancel.BorderSize = 3;
            this.buttonCancel.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Click += new global::System.EventHandler(this.buttonCancel_Click);
            // 
            // label1
            // 
            this.label1.Image = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // radioButtonIncreaseLimit
            // 
            this.radioButtonIncreaseLimit.Checked = true;
            resources.ApplyResources(this.radioButtonIncreaseLimit, "radioButtonIncreaseLimit");
            this.radioButtonIncreaseLimit.Name = "radioButtonIncreaseLimit";
            this.radioButtonIncreaseLimit.TabStop = true;
            this.radioButtonIncreaseLimit.UseVisualStyleBackColor = true;
            // 
            // radioButtonSendFiles
            // 
            resources.ApplyResources(this.radioButtonSendFiles, "radioButtonSendFiles");
            this.radioButtonSendFiles.Name = "radioButtonSendFiles";
            this.radioButtonSendFiles.TabStop = true;
            this.radioButtonSendFiles.UseVisualStyleBackColor = true;
            // 
            // radioButtonDeleteOldest
            // 
            resources.ApplyResources(this.radioButtonDeleteOldest, "radioButtonDeleteOldest");
            this.radioButtonDeleteOldest.Name = "radioButtonDeleteOldest";
            this.radioButtonDeleteOldest.TabStop = true;
            this.radioButtonDeleteOldest.UseVisualStyleBackColor = true;
            // 
            // FormFLogSizeLimit
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.radioButtonSendFiles);
            this.Controls.Add(this.radioButtonDeleteOldest);
            this.Controls.Add(this.radioButtonIncreaseLimit);
            this.Controls.Add(this.label1);
            this.Name = "FormFLogSizeLimit";
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.radioButtonIncreaseLimit, 0);
            this.Controls.SetChildIndex(this.radioButtonDeleteOldest, 0);
            this.Controls.SetChildIndex(this.radioButtonSendFiles, 0);
            this.Controls.SetChildIndex(this.panelDialogButtons, 0);
            this.panelDialogButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
