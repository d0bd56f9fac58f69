/*
 * Shows a dialog that sends or saves a support report through an embedded FormExceptionUserDetails
 * control, with the Send and Save buttons forwarding to it. The constructor keeps the Save
 * button's enabled state in step with the control's IsSaveEnabled value. On closing, the values in
 * the control are copied into static Previous properties of FormExceptionUserDetails, which every
 * instance of that type shares.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.GUIResource;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.FittingApp.Fentanix.IpfgForms;

namespace ZalleRo.FittingApp.Fentanix
{
   #pragma warning disable 1591
	public class FormSupportReport : FormDialogBase
	{
        #region Controls

        private System.ComponentModel.IContainer components;
        private ZalleRo.AppPlatform.Gui.Button btnSave;
        private ZalleRo.AppPlatform.Gui.Button btnSend;
        private ZalleRo.AppPlatform.Gui.Button buttonClose;
        private ZalleRo.AppPlatform.Gui.GroupBox groupBox1;
        private ZalleRo.AppPlatform.Gui.Label labelSupport;
        private ZalleRo.AppPlatform.Gui.Label labelIntro;
        private FormExceptionUserDetails formExceptionUserDetails;
        private ZalleRo.AppPlatform.Gui.GroupBox groupBox2;
        /// <summary>
        /// The details control shown in groupBox2; every handler in this dialog reads from or
        /// forwards to this instance, not formExceptionUserDetails.
        /// </summary>
        private FormExceptionUserDetails controlUserDetails;

        #endregion

        #region Constructor
        
        /// <summary>
		/// Default Constructor.
		/// </summary>
        public FormSupportReport()
		{
			// Must run first, because the next lines use controlUserDetails, which
			// InitializeComponent creates.
			InitializeComponent();

            // necessary, because ExceptionDetails control raises this event only when used for exception handling
            controlUserDetails.SelectionChanged += new EventHandler(controlUserDetails_SelectionChanged);

            controlUserDetails.WriteNotesLabel(false);

        }

        #endregion

        #region Event handling

        private void controlUserDetails_SelectionChanged(object sender, EventArgs e)
        {
            // Re-reads IsSaveEnabled on each selection change; before the first change btnSave
            // keeps its initial state.
            btnSave.Enabled = controlUserDetails.IsSaveEnabled;
        }

        /// <summary>
        /// set default back to static on close
        /// </summary>
        private void FormSupportReport_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any exception is swallowed so the dialog still closes; the copies run in order, so a
            // failure can leave earlier Previous values updated and later ones not.
            try
            {
                // The current language is stored in CountryPrevious.
                FormExceptionUserDetails.CountryPrevious = controlUserDetails.LanguageCurrent;
                FormExceptionUserDetails.NamePrevious = controlUserDetails.NameCurrent;
                FormExceptionUserDetails.AddressPrevious = controlUserDetails.AddressCurrent;
                FormExceptionUserDetails.CommentsPrevious = controlUserDetails.CommentsCurrent;
                FormExceptionUserDetails.PatientIdPrevious = controlUserDetails.PatientIdCurrent;
            }
            catch 
            {
                // do nothing
            }           
        }

        private void buttonSend_Click(object sender, System.EventArgs e)
        {
            // Sending is left to the details control, and the dialog stays open, since only
            // buttonClose carries a DialogResult.
            controlUserDetails.SendReport();
        }

        private void buttonSave_Click(object sender, System.EventArgs e)
        {
            controlUserDetails.SaveReport();
        }

        #endregion

        #region Windows Form Designer generated code
      /// <summary>
      /// Releases the unmanaged resources used by the form and optionally releases the managed resources.
      /// </summary>
      /// <param name="disposing">True to release both managed and unmanaged resources; False to release only unmanaged resources.</param>
      protected override void Dispose(bool disposing)
      {
         if (disposing && components != null) 
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSupportReport));
         this.buttonClose = new ZalleRo.AppPlatform.Gui.Button();
         this.btnSend = new ZalleRo.AppPlatform.Gui.Button();
         this.btnSave = new ZalleRo.AppPlatform.Gui.Button();
         this.groupBox1 = new ZalleRo.AppPlatform.Gui.GroupBox();
         this.labelSupport = new ZalleRo.AppPlatform.Gui.Label();
         this.labelIntro = new ZalleRo.AppPlatform.Gui.Label();
         this.formExceptionUserDetails = new ZalleRo.FittingApp.Fentanix.IpfgForms.FormExceptionUserDetails();
         this.groupBox2 = new ZalleRo.AppPlatform.Gui.GroupBox();
         this.controlUserDetails = new ZalleRo.FittingApp.Fentanix.IpfgForms.FormExceptionUserDetails();
         this.panelDialogButtons.SuspendLayout();
         this.groupBox1.SuspendLayout();
         this.groupBox2.SuspendLayout();
         this.SuspendLayout();
         // 
         // panelDialogButtons
         // 
         this.panelDialogButtons.Controls.Add(this.btnSave);
         this.panelDialogButtons.Controls.Add(this.btnSend);
         this.panelDialogButtons.Controls.Add(this.buttonClose);
         resources.ApplyResources(this.panelDialogButtons, "panelDialogButtons");
         this.panelDialogButtons.Controls.SetChildIndex(this.buttonClose, 0);
         this.panelDialogButtons.Controls.SetChildIndex(this.btnSend, 0);
         this.panelDialogButtons.Controls.SetChildIndex(this.btnSave, 0);
         // 
         // buttonClose
         // 
         this.buttonClose.BorderSize = 3;
         this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         resources.ApplyResources(this.buttonClose, "buttonClose");
         this.buttonClose.Name = "buttonClose";
         // 
         // btnSend
         // 
         this.btnSend.BorderSize = 3;
         resources.ApplyResources(this.btnSend, "btnSend");
         this.btnSend.Name = "btnSend";
         this.btnSend.Click += new System.EventHandler(this.buttonSend_Click);
         // 
         // btnSave
         // 
         this.btnSave.BorderSize = 3;
         resources.ApplyResources(this.btnSave, "btnSave");
         this.btnSave.Name = "btnSave";
         this.btnSave.Click += new System.EventHandler(this.buttonSave_Click);
         // 
         // groupBox1
         // 
         this.groupBox1.BorderSize = 1;
         this.groupBox1.Controls.Add(this.labelSupport);
         this.groupBox1.Controls.Add(this.labelIntro);
         resources.ApplyResources(this.groupBox1, "groupBox1");
         this.groupBox1.Name = "groupBox1";
         this.groupBox1.TabStop = false;
         // 
         // labelSupport
         // 
         resources.ApplyResources(this.labelSupport, "labelSupport");
         this.labelSupport.Image = null;
         this.labelSupport.MaximumSize = new System.Drawing.Size(550, 0);
         this.labelSupport.Name = "labelSupport";
         // 
         // labelIntro
         // 
         resources.ApplyResources(this.labelIntro, "labelIntro");
         this.labelIntro.FontStyle = System.Drawing.FontStyle.Bold;
         this.labelIntro.Image = null;
         this.labelIntro.MaximumSize = new System.Drawing.Size(550, 0);
         this.labelIntro.Name = "labelIntro";
         // 
         // formExceptionUserDetails
         // 
         this.formExceptionUserDetails.IsSaveEnabled = true;
         resources.ApplyResources(this.formExceptionUserDetails, "formExceptionUserDetails");
         this.formExceptionUserDetails.Name = "formExceptionUserDetails";
         this.formExceptionUserDetails.Stacktrace = "";
         // 
         // groupBox2
         // 
         this.groupBox2.BorderSize = 1;
         this.groupBox2.Controls.Add(this.controlUserDetails);
         resources.ApplyResources(this.groupBox2, "groupBox2");
         this.groupBox2.Name = "groupBox2";
         this.groupBox2.TabStop = false;
         // 
         // controlUserDetails
         // 
         this.controlUserDetails.IsSaveEnabled = true;
         resources.ApplyResources(this.controlUserDetails, "controlUserDetails");
         this.controlUserDetails.Name = "controlUserDetails";
         this.controlUserDetails.Stacktrace = "";
         // 
         // FormSupportReport
         // 
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
         this.BackColor = System.Drawing.Color.WhiteSmoke;
         resources.ApplyResources(this, "$this");
         this.Controls.Add(this.groupBox2);
         this.Controls.Add(this.groupBox1);
         this.Name = "FormSupportReport";
         this.ShowHelpButton = false;
         this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormSupportReport_FormClosing);
         this.Controls.SetChildIndex(this.panelDialogButtons, 0);
         this.Controls.SetChildIndex(this.groupBox1, 0);
         this.Controls.SetChildIndex(this.groupBox2, 0);
         this.panelDialogButtons.ResumeLayout(false);
         this.groupBox1.ResumeLayout(false);
         this.groupBox1.PerformLayout();
         this.groupBox2.ResumeLayout(false);
         this.ResumeLayout(false);

      }
      #endregion        
    }
    #pragma warning restore 1591
}
