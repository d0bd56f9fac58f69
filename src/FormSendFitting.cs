/*
 * A modal dialog collects a sender name or, in e-mail mode, a recipient address, and checks it. On
 * OK it either stores the name as the logging sender, or dumps the current patient to a
 * timestamped file in the log directory and sends that file. Sending goes through MAPI when the
 * EMailOutlook setting is "true", which is also its default; otherwise it goes through a FormEMail
 * dialog. The static _TempFittingFile is shared by the save, the send and CleanTempFittingFile, so
 * a save has to run before the send and the cleanup after it. EmailCommand must be set before OK
 * for the anonymized output to be chosen.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using ZalleRo.AppPlatform.Patients;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppFramework.Utils.CommonTools;
using ZalleRo.AppFramework.Utils;
using ZalleRo.AppFramework.Data;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;
using System.IO;
using DataTable = System.Data.DataTable;

namespace ZalleRo.FittingApp.Fentanix {
  [IpfgFittingLogging.EventsCaptureFiltering(Exclude = true)]
  public class FormSendFitting : FormDialogBase {

    /// <summary>
    /// Shared by all instances: SaveFittingData4ActualPerson sets it, the send path reads it and
    /// CleanTempFittingFile deletes the file it names. It stays empty until a patient has been
    /// saved.
    /// </summary>
    private static string _TempFittingFile = "";
    private ZalleRo.AppPlatform.Gui.CaptionPanel captionPanel1;
    private ZalleRo.AppPlatform.Gui.Button buttonOK;
    private ZalleRo.AppPlatform.Gui.Button buttonCancel;
    private ZalleRo.AppPlatform.Gui.TextBox txtSender;
    private System.Windows.Forms.Label lblSender;
    private System.ComponentModel.IContainer components;
    private bool bSendByEmail = false;
    private string emailCommand = null;
    /// <summary>
    /// Holds the file paths handed to the MAPI send as its attachment array.
    /// </summary>
    private System.Collections.ArrayList attachments = new ArrayList();

    public FormSendFitting() {
      InitializeComponent();
    }

    /// <summary>
    /// True relabels the field as the recipient and prefills it with the stored SMTP recipient;
    /// false prefills it with the remembered logging sender.
    /// </summary>
    public FormSendFitting(bool bSendMode) {
      InitializeComponent();
      this.bSendByEmail = bSendMode;
      if (bSendByEmail) {
        lblSender.Text = GuiStrings.GetString("EMail.SendTo");
        txtSender.Text = GuiConfig.GetValue("SMTPMail.To", "");
      }
      else
        txtSender.Text = GuiConfig.GetValue("ActionLogging.Sender","");
    }

    public bool SendByEmail {
      get { return bSendByEmail; }
      set { bSendByEmail = value; }
    }

    public string EmailCommand {
      set { emailCommand = value; }
    }

    protected override void Dispose(bool disposing) {
      if (disposing) {
        if (components != null) {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(FormSendFitting));
			this.captionPanel1 = new ZalleRo.AppPlatform.Gui.CaptionPanel();
			this.lblSender = new System.Windows.Forms.Label();
			this.txtSender = new ZalleRo.AppPlatform.Gui.TextBox();
			this.buttonOK = new ZalleRo.AppPlatform.Gui.Button();
			this.buttonCancel = new ZalleRo.AppPlatform.Gui.Button();
			this.panelDialogButtons.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.captionPanel1)).BeginInit();
			this.captionPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelDialogButtons
			// 
			this.panelDialogButtons.Controls.Add(this.buttonCancel);
			this.panelDialogButtons.Controls.Add(this.buttonOK);
			resources.ApplyResources(this.panelDialogButtons, "panelDialogButtons");
			this.panelDialogButtons.Controls.SetChildIndex(this.buttonOK, 0);
			this.panelDialogButtons.Controls.SetChildIndex(this.buttonCancel, 0);
			// 
			// captionPanel1
			// 
			this.captionPanel1.BorderSize = 3;
			this.captionPanel1.ButtonImage = null;
			this.captionPanel1.CaptionInflateSize = new System.Drawing.Size(2, 2);
			this.captionPanel1.Controls.Add(this.lblSender);
			this.captionPanel1.Controls.Add(this.txtSender);
			resources.ApplyResources(this.captionPanel1, "captionPanel1");
			this.captionPanel1.Name = "captionPanel1";
			this.captionPanel1.TextHeight = 20;
			// 
			// lblSender
			// 
			resources.ApplyResources(this.lblSender, "lblSender");
			this.lblSender.Name = "lblSender";
			// 
			// txtSender
			// 
			resources.ApplyResources(this.txtSender, "txtSender");
			this.txtSender.Name = "txtSender";
			// 
			// buttonOK
			// 
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.BorderSize = 3;
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.BorderSize = 3;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// FormSendFitting
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.captionPanel1);
			this.Name = "FormSendFitting";
			this.Controls.SetChildIndex(this.captionPanel1, 0);
			this.Controls.SetChildIndex(this.panelDialogButtons, 0);
			this.panelDialogButtons.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.captionPanel1)).EndInit();
			this.captionPanel1.ResumeLayout(false);
			this.captionPanel1.PerformLayout();
			this.ResumeLayout(false);

    }

    private void buttonCancel_Click(object sender, System.EventArgs e) {
      this.Close();
    }

    private void buttonOK_Click(object sender, System.EventArgs e) {
      string senderName=null;
      // Empty input falls back to the OS user name and skips the address check.
      if ((txtSender.Text == "")) {
        senderName = System.Environment.UserName;
      }
      else {
        senderName = txtSender.Text;
        // check validity of the entered email; if invalid issue a warning
        if (FwkSendMail.isValidEmailAddress(senderName, false) == false) {
          MsgBox.Show(
            GuiStrings.GetString("Msg.SendFAlogRegExpr", new Object[] { lblSender.Text + ": ", senderName }),
            GuiStrings.GetString("Caption.SendFAlogRegExpr"), MessageBoxButtons.OK, MessageBoxIcon.Error);
          txtSender.Focus();
          // buttonOK carries DialogResult.OK, so resetting it to None keeps the dialog open for
          // correction.
          this.DialogResult = DialogResult.None;
          return;
        }
      }
      if (bSendByEmail ){
        // save fitting data to file and send this file
        if (emailCommand == Commands.CmdSendFittingStatusAnonymized.Value || emailCommand == Commands.CmdSendFittingActionLogs.Value) {
          // if email command "CmdSendFittingStatusAnonymized" or "CmdSendFittingActionLogs" anonymize the file!
          SaveFittingData4ActualPerson(true, true); //anonymize = true
        }
        else {
          SaveFittingData4ActualPerson(true, false); //anonymize = false
        }
        // The stored value is lower-cased before the comparison, so "TRUE" also selects MAPI; a
        // missing value defaults to "true".
        if (ChinookConfig.GetValue(ChinookConfigurationConst.EMailOutlook,"true").ToLower()=="true") {
          try {
              FwkSendMailMapi sendMapi = new FwkSendMailMapi();
              // A single recipient is built with an empty address; the entered text is passed only
              // as its display name.
              Recipient[] recipients = new Recipient[1];
              recipients[0] = new Recipient();
              recipients[0].Cc = false;
              recipients[0].Email = "";
              recipients[0].Name = senderName;
              // An empty path means no patient file was written, so nothing is attached.
              if (_TempFittingFile!="")
              attachments.Add(_TempFittingFile);
              sendMapi.SendEmail(recipients, "", "", (string[])attachments.ToArray(typeof(string)));
              // The recipient is remembered only when SendEmail did not throw.
              GuiConfig.SetValue("SMTPMail.To",txtSender.Text);
          }
          catch ( Exception ex) {
            // The exception message is used as the key for the localized string lookup.
            MsgBox.Show(GuiStrings.GetString(ex.Message), GuiStrings.GetString("Caption.SendFAlogDataMapi"),MessageBoxButtons.OK,MessageBoxIcon.Warning);
          }
        }
        else {
          GuiConfig.SetValue("SMTPMail.To",txtSender.Text);
          FormEMail formEmail = new FormEMail();
          try {
            if (emailCommand == Commands.CmdSendFittingStatusAnonymized.Value || emailCommand == Commands.CmdSendFittingActionLogs.Value) {
              // if email command "CmdSendFittingStatusAnonymized" or "CmdSendFittingActionLogs" anonymize the file!
              formEmail.Text = formEmail.Text+ " " + GuiStrings.GetString("Caption.Anonymized");
            }
            formEmail.PrepareFileToSend(_TempFittingFile);
            formEmail.ArrangeLabels();
            formEmail.ShowDialog();
          }
          finally {
            if (formEmail!=null)
              formEmail.Dispose();
          }
        }
      }
      else {
        // Outside e-mail mode the only effect of OK is to persist the sender name.
        GuiConfig.SetValue("ActionLogging.Sender", txtSender.Text);
      }
      //delete temporary fitting file
      CleanTempFittingFile();
      Close();
    }

    /// <summary>
    /// File.Exists returns false for an empty path, so calling this before any save does nothing.
    /// </summary>
    public static void CleanTempFittingFile() {
      // delete temporary file
      if (File.Exists(_TempFittingFile))
        File.Delete(_TempFittingFile);
    }

    /// <summary>
    /// Save fitting data of actual person to temporary file
    /// </summary>
    /// <param name="anonymize">if true then anonymize the data else ignore it</param>
    public static void SaveFittingData4ActualPerson(bool saveFile, bool anonymize) {

      IPersonalDataIterator personIter=FittingUtils.PatientNode.GetPersonalDataIterator();
      // Fetching one entry only confirms that the patient node holds at least one person; the data
      // actually dumped comes from CurrentPatient.
      IPersonalData[] person= personIter.GetNext(1);
      if (person.Length > 0 && FittingUtils.CurrentPatient != null) {
        // for Actual patient
        IPersonalData personData = FittingUtils.CurrentPatient.GetPersonalData();
        // The name is the system ID, then the patient number, then the current time as 14 digits
        // (yyyyMMddHHmmss), joined by underscores. For example, ID X and patient 42 give "X_42_"
        // plus those digits and ".iPFG". With one-second resolution, two saves within the same
        // second produce the same name.
        _TempFittingFile = FALogInfoHelper.UniqueSystemID + "_" + personData.PatientNumber + "_" +
          string.Format("{0:yyyyMMddHHmmss}", System.DateTime.Now) + ".iPFG";

        _TempFittingFile = Path.Combine(ZalleRo.AppFramework.Utils.AppEnvironment.ApplicationEnvironment.Instance.LogDirectory, _TempFittingFile);
        // The anonymize flag is passed straight through, so the choice of whether the file is
        // anonymized is made entirely by the caller.
        FittingUtils.PatientNode.DumpPatientsToFile(new IPersonalData[] { personData }, _TempFittingFile, anonymize);                
      }
    }

  }
}
