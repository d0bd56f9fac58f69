/*
 * Shows an e-mail dialog whose address and contact fields are filled from GuiConfig and whose
 * attachment files appear as clickable link labels, then sends everything through FwkSendMail.
 * Callers pass file paths in through AddAttachments or PrepareFileToSend, and ArrangeLabels places
 * one link per file on the caption panel. Clicking a link opens the file with StartEditor. Send
 * checks the From, To and Cc addresses first. If any is refused, the dialog stays open and keeps
 * the files; otherwise the attachment files are deleted from disk whether sending worked or
 * failed, as Cancel also does.
 */
#region

using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.Utils;
using ZalleRo.AppPlatform.Gui;
using ExceptionMsgBuilder = ZalleRo.AppFramework.ExceptionMsgBuilder;
using MsgBox = ZalleRo.AppPlatform.Gui.MsgBox;
using Process = System.Diagnostics.Process;
using ProcessStartInfo = System.Diagnostics.ProcessStartInfo;
using Label = System.Windows.Forms.Label;

#endregion

namespace ZalleRo.FittingApp.Fentanix
{
    public class FormEMail : FormDialogBase
    {
        #region Fields

        /// <summary>
        /// Set by AddAttachments to the directory two levels above the first file: "C:\a\b\c.txt"
        /// gives "C:\a".
        /// </summary>
        string pathFiles = "";
        /// <summary>
        /// Position of the most recently placed attachment label; x of 0 means ArrangeLabels has
        /// placed none yet.
        /// </summary>
        private int x;
        private int y;

        #endregion

        #region Private

        private CaptionPanel captionPanel1;
        private ZalleRo.AppPlatform.Gui.Button buttonCancel;
        private ZalleRo.AppPlatform.Gui.TextBox tbTo;
        private ZalleRo.AppPlatform.Gui.TextBox tbCc;
        private ZalleRo.AppPlatform.Gui.TextBox tbMessage;
        private ZalleRo.AppPlatform.Gui.TextBox tbSubject;
        private ZalleRo.AppPlatform.Gui.Button buttonSend;
        private Label lblAttachments;
        private Label lblSubject;
        private Label lblCc;
        private Label lblTo;
        private Label lblPhone;
        private Label lblName;
        private ZalleRo.AppPlatform.Gui.TextBox tbFrom;
        private Label lblFrom;
        private LinkLabel llblAttachment2;
        private LinkLabel llblAttachment1;
        private ZalleRo.AppPlatform.Gui.TextBox tbPhone;
        private ZalleRo.AppPlatform.Gui.TextBox tbName;
        private System.ComponentModel.IContainer components;

        #endregion

        #region Methods

        public FormEMail()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // The designer's two attachment links are blanked and hidden; the links that are shown
            // are created at run time by ArrangeLabels.
            llblAttachment1.Text = "";
            llblAttachment2.Text = "";

            llblAttachment1.Hide();
            llblAttachment2.Hide();

            // Restores the values that buttonOK_Click's finally block saved; a missing key yields
            // "".
            this.tbFrom.Text = GuiConfig.GetValue("SMTPMail.From", "");
            this.tbTo.Text = GuiConfig.GetValue("SMTPMail.To", "");
            this.tbCc.Text = GuiConfig.GetValue("SMTPMail.Cc", "");
            this.tbSubject.Text = GuiConfig.GetValue("SMTPMail.Subject", "");
            this.tbName.Text = GuiConfig.GetValue("SMTPMail.Name", "");
            this.tbPhone.Text = GuiConfig.GetValue("SMTPMail.Phone", "");
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof (FormEMail));
            this.buttonCancel = new ZalleRo.AppPlatform.Gui.Button();
            this.buttonSend = new ZalleRo.AppPlatform.Gui.Button();
            this.captionPanel1 = new ZalleRo.AppPlatform.Gui.CaptionPanel();
            this.lblFrom = new System.Windows.Forms.Label();
            this.tbFrom = new ZalleRo.AppPlatform.Gui.TextBox();
            this.lblAttachments = new System.Windows.Forms.Label();
            this.lblSubject = new System.Windows.Forms.Label();
            this.lblCc = new System.Windows.Forms.Label();
            this.lblTo = new System.Windows.Forms.Label();
            this.lblPhone = new System.Windows.Forms.Label();
            this.tbPhone = new ZalleRo.AppPlatform.Gui.TextBox();
            this.tbName = new ZalleRo.AppPlatform.Gui.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.llblAttachment2 = new System.Windows.Forms.LinkLabel();
            this.llblAttachment1 = new System.Windows.Forms.LinkLabel();
            this.tbSubject = new ZalleRo.AppPlatform.Gui.TextBox();
            this.tbMessage = new ZalleRo.AppPlatform.Gui.TextBox();
            this.tbCc = new ZalleRo.AppPlatform.Gui.TextBox();
            this.tbTo = new ZalleRo.AppPlatform.Gui.TextBox();
            this.panelDialogButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.captionPanel1)).BeginInit();
            this.captionPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelDialogButtons
            // 
            this.panelDialogButtons.Controls.Add(this.buttonSend);
            this.panelDialogButtons.Controls.Add(this.buttonCancel);
            this.panelDialogButtons.Location = ((System.Drawing.Point) (resources.GetObject("panelDialogButtons.Location")));
            this.panelDialogButtons.Name = "panelDialogButtons";
            this.panelDialogButtons.Size = ((System.Drawing.Size) (resources.GetObject("panelDialogButtons.Size")));
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonCancel, 0);
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonSend, 0);
            // 
            // buttonCancel
            // 
            this.buttonCancel.AccessibleDescription = resources.GetString("buttonCancel.AccessibleDescription");
            this.buttonCancel.AccessibleName = resources.GetString("buttonCancel.AccessibleName");
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles) (resources.GetObject("buttonCancel.Anchor")));
            this.buttonCancel.BackgroundImage = ((System.Drawing.Image) (resources.GetObject("buttonCancel.BackgroundImage")));
            this.buttonCancel.BorderSize = 3;
            this.buttonCancel.BuddyButton = null;
            this.buttonCancel.ControlState = ZalleRo.AppPlatform.Gui.ControlState.Normal;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Dock = ((System.Windows.Forms.DockStyle) (resources.GetObject("buttonCancel.Dock")));
            this.buttonCancel.Enabled = ((bool) (resources.GetObject("buttonCancel.Enabled")));
            this.buttonCancel.FlatStyle = ((System.Windows.Forms.FlatStyle) (resources.GetObject("buttonCancel.FlatStyle")));
            this.buttonCancel.Font = ((System.Drawing.Font) (resources.GetObject("buttonCancel.Font")));
            this.buttonCancel.Image = ((System.Drawing.Image) (resources.GetObject("buttonCancel.Image")));
            this.buttonCancel.ImageAlign = ((System.Drawing.ContentAlignment) (resources.GetObject("buttonCancel.ImageAlign")));
            this.buttonCancel.ImageIndex = ((int) (resources.GetObject("buttonCancel.ImageIndex")));
            this.buttonCancel.ImeMode = ((System.Windows.Forms.ImeMode) (resources.GetObject("buttonCancel.ImeMode")));
            this.buttonCancel.Location = ((System.Drawing.Point) (resources.GetObject("buttonCancel.Location")));
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.RightToLeft = ((System.Windows.Forms.RightToLeft) (resources.GetObject("buttonCancel.RightToLeft")));
            this.buttonCancel.Size = ((System.Drawing.Size) (resources.GetObject("buttonCancel.Size")));
            this.buttonCancel.TabIndex = ((int) (resources.GetObject("buttonCancel.TabIndex")));
            this.buttonCancel.Text = resources.GetString("buttonCancel.Text");
            this.buttonCancel.TextAlign = ((System.Drawing.ContentAlignment) (resources.GetObject("buttonCancel.TextAlign")));
            this.buttonCancel.Visible = ((bool) (resources.GetObject("buttonCancel.Visible")));
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonSend
            // 
            this.buttonSend.AccessibleDescription = resources.GetString("buttonSend.AccessibleDescription");
            this.buttonSend.AccessibleName = resources.GetString("buttonSend.AccessibleName");
            this.buttonSend.Anchor = ((System.Windows.Forms.AnchorStyles) (resources.GetObject("buttonSend.Anchor")));
            this.buttonSend.BackgroundImage = ((System.Drawing.Image) (resources.GetObject("buttonSend.BackgroundImage")));
            this.buttonSend.BorderSize = 3;
            this.buttonSend.BuddyButton = null;
            this.buttonSend.ControlState = ZalleRo.AppPlatform.Gui.ControlState.Normal;
            this.buttonSend.Dock = ((System.Windows.Forms.DockStyle) (resources.GetObject("buttonSend.Dock")));
            this.buttonSend.Enabled = ((bool) (resources.GetObject("buttonSend.Enabled")));
            this.buttonSend.FlatStyle = ((System.Windows.Forms.FlatStyle) (resources.GetObject("buttonSend.FlatStyle")));
            this.buttonSend.Font = ((System.Drawing.Font) (resources.GetObject("buttonSend.Font")));
            this.buttonSend.Image = ((System.Drawing.Image) (resources.GetObject("buttonSend.Image")));
            this.buttonSend.ImageAlign = ((System.Drawing.ContentAlignment) (resources.GetObject("buttonSend.ImageAlign")));
            this.buttonSend.ImageIndex = ((int) (resources.GetObject("buttonSend.ImageIndex")));
            this.buttonSend.ImeMode = ((System.Windows.Forms.ImeMode) (resources.GetObject("buttonSend.ImeMode")));
            this.buttonSend.Location = ((System.Drawing.Point) (resources.GetObject("buttonSend.Location")));
            this.buttonSend.Name = "buttonSend";
            this.buttonSend.RightToLeft = ((System.Windows.Forms.RightToLeft) (resources.GetObject("buttonSend.RightToLeft")));
            this.buttonSend.Size = ((System.Drawing.Size) (resources.GetObject("buttonSend.Size")));
            this.buttonSend.TabIndex = ((int) (resources.GetObject("buttonSend.TabIndex")));
            this.buttonSend.Text = resources.GetString("buttonSend.Text");
            this.buttonSend.TextAlign = ((System.Drawing.ContentAlignment) (resources.GetObject("buttonSend.TextAlign")));
            this.buttonSend.Visible = ((bool) (resources.GetObject("buttonSend.Visible")));
            this.buttonSend.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // captionPanel1
            // 
            this.captionPanel1.AccessibleDescription = resources.GetString("captionPanel1.AccessibleDescription");
            this.captionPanel1.AccessibleName = resources.GetString("captionPanel1.AccessibleName");
            this.captionPanel1.Anchor = ((System.Windows.Forms.AnchorStyles) (resources.GetObject("captionPanel1.Anchor")));
            this.captionPanel1.AutoScroll = ((bool) (resources.GetObject("captionPanel1.AutoScroll")));
            this.captionPanel1.AutoScrollMargin = ((System.Drawing.Size) (resources.GetObject("captionPanel1.AutoScrollMargin")));
            this.captionPanel1.AutoScrollMinSize = ((System.Drawing.Size) (resources.GetObject("captionPanel1.AutoScrollMinSize")));
            this.captionPanel1.BackgroundImage = ((System.Drawing.Image) (resources.GetObject("captionPanel1.BackgroundImage")));
            this.captionPanel1.BorderSize = 3;
            this.captionPanel1.ButtonImage = ((System.Drawing.Image) (resources.GetObject("captionPanel1.ButtonImage")));
            this.captionPanel1.Controls.Add(this.lblFrom);
            this.captionPanel1.Controls.Add(this.tbFrom);
            this.captionPanel1.Controls.Add(this.lblAttachments);
            this.captionPanel1.Controls.Add(this.lblSubject);
            this.captionPanel1.Controls.Add(this.lblCc);
            this.captionPanel1.Controls.Add(this.lblTo);
            this.captionPanel1.Controls.Add(this.lblPhone);
            this.captionPanel1.Controls.Add(this.tbPhone);
            this.captionPanel1.Controls.Add(this.tbName);
            this.captionPanel1.Controls.Add(this.lblName);
            this.captionPanel1.Controls.Add(this.llblAttachment2);
            this.captionPanel1.Controls.Add(this.llblAttachment1);
            this.captionPanel1.Controls.Add(this.tbSubject);
            this.captionPanel1.Controls.Add(this.tbMessage);
            this.captionPanel1.Controls.Add(this.tbCc);
            this.captionPanel1.Controls.Add(this.tbTo);
            this.captionPanel1.Dock = ((System.Windows.Forms.DockStyle) (resources.GetObject("captionPanel1.Dock")));
            this.captionPanel1.Enabled = ((bool) (resources.GetObject("captionPanel1.Enabled")));
            this.captionPanel1.Font = ((System.Drawing.Font) (resources.GetObject("captionPanel1.Font")));
            this.captionPanel1.ImeMode = ((System.Windows.Forms.ImeMode) (resources.GetObject("captionPanel1.ImeMode")));
            this.captionPanel1.Location = ((System.Drawing.Point) (resources.GetObject("captionPanel1.Location")));
            this.captionPanel1.Name = "captionPanel1";
            this.captionPanel1.NumberingValue = ((char) (resources.GetObject("captionPanel1.NumberingValue")));
            this.captionPanel1.RightToLeft = ((System.Windows.Forms.RightToLeft) (resources.GetObject("captionPanel1.RightToLeft")));
            this.captionPanel1.Size = ((System.Drawing.Size) (resources.GetObject("captionPanel1.Size")));
            this.captionPanel1.TabIndex = ((int) (resources.GetObject("captionPanel1.TabIndex")));
            this.captionPanel1.Text = resources.GetString("captionPanel1.Text");
            this.captionPanel1.TextAlign = ((System.Drawing.ContentAlignment) (resources.GetObject("captionPanel1.TextAlign")));
            this.captionPanel1.TextHeight = 20;
            this.captionPanel1.Visible = ((bool) (resources.GetObject("captionPanel1.Visible")));
            // 
            // lblFrom
            // 
            this.lblFrom.AccessibleDescription = resources.GetString("lblFrom.AccessibleDescription");
            this.lblFrom.AccessibleName = resources.GetString("lblFrom.AccessibleName");
            this.lblFrom.Anchor = ((System.Windows.Forms.AnchorStyles) (resources.GetObject("lblFrom.Anchor")));
            this.lblFrom.AutoSize = ((bool) (resources.GetObject("lblFrom.AutoSize")));
            this.lblFrom.Dock = ((System.Windows.Forms.DockStyle) (resources.GetObject("lblFrom.Dock")));
            this.lblFrom.Enabled = ((bool) (resources.GetObject("lblFrom.Enabled")));
            this.lblFrom.Font = ((System.Drawing.Font) (resources.GetObject("lblFrom.Font")));
            this.lblFrom.Image = ((System.Drawing.Image) (resources.GetObject("lblFrom.Image")));
            this.lblFrom.ImageAlign = ((System.Drawing.ContentAlignment) (resources.GetObject("lblFrom.ImageAlign")));
            this.lblFrom.ImageIndex = ((int) (resources.GetObject("lblFrom.ImageIndex")));
            this.lblFrom.ImeMode = ((System.Windows.Forms.ImeMode) (resources.GetObject("lblFrom.ImeMode")));
            this.lblFrom.Location = ((System.Drawing.Point) (resources.GetObject("lblFrom.Location")));
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.RightToLeft = ((System.Windows.Forms.RightToLeft) (resources.GetObject("lblFrom.RightToLeft")));
            this.lblFrom.Size = ((System.Drawing.Size) (resources.GetObject("lblFrom.Size")));
            this.lblFrom.TabIndex = ((int) (resources.GetObject("lblFrom.TabIndex")));
            this.lblFrom.Text = resources.GetString("lblFrom.Text");
            this.lblFrom.TextAlign = ((System.Drawing.ContentAlignment) (resources.GetObject("lblFrom.TextAlign")));
            this.lblFrom.Visible = ((bool) (resources.GetObject("lblFrom.Visible")));
            // 
            // tbFrom
            // 
            this.tbFrom.AccessibleDescription = resources.GetString("tbFrom.AccessibleDescription");
            this.tbFrom.AccessibleName = resources.GetString("tbFrom.AccessibleName");
            this.tbFrom.Anchor = ((System.Windows.Forms.AnchorStyles) (resources.GetObject("tbFrom.Anchor")));
            this.tbFrom.AutoSize = ((bool) (resources.GetObject("tbFrom.AutoSize")));
            this.tbFrom.BackgroundImage = ((System.Drawing.Image) (resources.GetObject("tbFrom.BackgroundImage")));
            this.tbFrom.Dock = ((System.Windows.Forms.DockStyle) (resources.GetObject("tbFrom.Dock")));
            this.tbFrom.Enabled = ((bool) (resources.GetObject("tbFrom.Enabled")));
            this.tbFrom.Font = ((System.Drawing.Font) (resources.GetObject("tbFrom.Font")));
            this.tbFrom.ImeMode = ((System.Windows.Forms.ImeMode) (resources.GetObject("tbFrom.ImeMode")));
            this.tbFrom.Location = ((System.Drawing.Point) (resources.GetObject("tbFrom.Location")));
            this.tbFrom.MaxLength = ((int) (resources.GetObject("tbFrom.MaxLength")));
            this.tbFrom.Multiline = ((bool) (resources.GetObject("tbFrom.Multiline")));
            this.tbFrom.Name = "tbFrom";
            this.tbFrom.PasswordChar = ((char) (resources.GetObject("tbFrom.PasswordChar")));
            this.tbFrom.RightToLeft = ((System.Windows.Forms.RightToLeft) (resources.GetObject("tbFrom.RightToLeft")));
            this.tbFrom.ScrollBars = ((System.Windows.Forms.ScrollBars) (resources.GetObject("tbFrom.ScrollBars")));
            this.tbFrom.Size = ((System.Drawing.Size) (resources.GetObject("tbFrom.Size")));
            this.tbFrom.TabIndex = ((int) (resources.GetObject("tbFrom.TabIndex")));
            this.tbFrom.Text = resources.GetString("tbFrom.Text");
            this.tbFrom.TextAlign = ((System.Windows.Forms.HorizontalAlignment) (resources.GetObject("tbFrom.TextAlign")));
            this.tbFrom.Visible = ((bool) (resources.GetObject("tbFrom.Visible")));
            this.tbFrom.WordWrap = ((bool) (resources.GetObject("tbFrom.WordWrap")));
            // 
            // lblAttachments
            // 
            this.lblAttachments.AccessibleDescription = resources.GetString("lblAttachments.AccessibleDescription");
            this.lblAttachments.AccessibleName = resources.GetString("lblAttachments.AccessibleName");
            this.lblAttachments.Anchor = ((System.Windows.Forms.AnchorStyles) (resources.GetObject("lblAttachments.Anchor")));
            this.lblAttachments.AutoSize = ((bool) (resources.GetObject("lblAttachments.AutoSize")));
            this.lblAttachments.Dock = ((System.Windows.Forms.DockStyle) (resources.GetObject("lblAttachments.Dock")));
            this.lblAttachments.Enabled = ((bool) (resources.GetObject("lblAttachments.Enabled")));
            this.lblAttachments.Font = ((System.Drawing.Font) (resources.GetObject("lblAttachments.Font")));
            this.lblAttachments.Image = ((System.Drawing.Image) (resources.GetObject("lblAttachments.Image")));
            this.lblAttachments.ImageAlign = ((System.Drawing.ContentAlignment) (resources.GetObject("lblAttachments.ImageAlign")));
            this.lblAttachments.ImageIndex = ((int) (resources.GetObject("lblAttachments.ImageIndex")));
            this.lblAttachments.ImeMode = ((System.Windows.Forms.ImeMode) (resources.GetObject("lblAttachments.ImeMode")));
            this.lblAttachments.Location = ((System.Drawing.Point) (resources.GetObject("lblAttachments.Location")));
            this.lblAttachments.Name = "lblAttachments";
            this.lblAttachments.RightToLeft = ((System.Windows.Forms.RightToLeft) (resources.GetObject("lblAttachments.RightToLeft")));
            this.lblAttachments.Size = ((System.Drawing.Size) (resources.GetObject("lblAttachments.Size")));
            this.lblAttachments.TabIndex = ((int) (resources.GetObject("lblAttachments.TabIndex")));
            this.lblAttachments.Text = resources.GetString("lblAttachments.Text");
            this.lblAttachments.TextAlign = ((System.Drawing.ContentAlignment) (resources.GetObject("lblAttachments.TextAlign")));
            this.lblAttachments.Visible = ((bool) (resources.GetObject("lblAttachments.Visible")));
            // 
            // lblSubject
            // 
            this.lblSubject.AccessibleDescription = resources.GetString("lblSubject.AccessibleDescription");
            this.lblSubject.AccessibleName = resources.GetString("lblSubject.AccessibleName");
            this.lblSubject.Anchor = ((System.Windows.Forms.AnchorStyles) (resources.GetObject("lblSubject.Anchor")));
            this.lblSubject.AutoSize = ((bool) (resources.GetObject("lblSubject.AutoSize")));
            this.lblSubject.Dock = ((System.Windows.Forms.DockStyle) (resources.GetObject("lblSubject.Dock")));
            this.lblSubject.Enabled = ((bool) (resources.GetObject("lblSubject.Enabled")));
            this.lblSubject.Font = ((System.Drawing.Font) (resources.GetObject("lblSubject.Font")));
            this.lblSubject.Image = ((System.Drawing.Image) (resources.GetObject("lblSubject.Image")));
            this.lblSubject.ImageAlign = ((System.Drawing.ContentAlignment) (resources.GetObject("lblSubject.ImageAlign")));
            this.lblSubject.ImageIndex = ((int) (resources.GetObject("lblSubject.ImageIndex")));
            this.lblSubject.ImeMode = ((System.Windows.Forms.ImeMode) (resources.GetObject("lblSubject.ImeMode")));
            this.lblSubject.Location = ((System.Drawing.Point) (resources.GetObject("lblSubject.Location")));
            this.lblSubject.Name = "lblSubject";
            this.lblSubject.RightToLeft = ((System.Windows.Forms.RightToLeft) (resources.GetObject("lblSubject.RightToLeft")));
            this.lblSubject.Size = ((System.Drawing.Size) (resources.GetObject("lblSubject.Size")));
            this.lblSubject.TabIndex = ((int) (resources.GetObject("lblSubject.TabIndex")));
            this.lblSubject.Text = resources.GetString("lblSubject.Text");
            this.lblSubject.TextAlign = ((System.Drawing.ContentAlignment) (resources.GetObject("lblSubject.TextAlign")));
            this.lblSubject.Visible = ((bool) (resources.GetObject("lblSubject.Visible")));
            // 
            // lblCc
            // 
            this.lblCc.AccessibleDescription = resources.GetString("lblCc.AccessibleDescription");
            this.lblCc.AccessibleName = resources.GetString("lblCc.AccessibleName");
            this.lblCc.Anchor = ((System.Windows.Forms.AnchorStyles) (resources.GetObject("lblCc.Anchor")));
            this.lblCc.AutoSize = ((bool) (resources.GetObject("lblCc.AutoSize")));
            this.lblCc.Dock = ((System.Windows.Forms.DockStyle) (resources.GetObject("lblCc.Dock")));
            this.lblCc.Enabled = ((bool) (resources.GetObject("lblCc.Enabled")));
            this.lblCc.Font = ((System.Drawing.Font) (resources.GetObject("lblCc.Font")));
            this.lblCc.Image = ((System.Drawing.Image) (resources.GetObject("lblCc.Image")));
            this.lblCc.ImageAlign = ((System.Drawing.ContentAlignment) (resources.GetObject("lblCc.ImageAlign")));
            this.lblCc.ImageIndex = ((int) (resources.GetObject("lblCc.ImageIndex")));
            this.lblCc.ImeMode = ((System.Windows.Forms.ImeMode) (resources.GetObject("lblCc.ImeMode")));
            this.lblCc.Location = ((System.Drawing.Point) (resources.GetObject("lblCc.Location")));
            this.lblCc.Name = "lblCc";
            this.lblCc.RightToLeft = ((System.Windows.Forms.RightToLeft) (resources.GetObject("lblCc.RightToLeft")));
            this.lblCc.Size = ((System.Drawing.Size) (resources.GetObject("lblCc.Size")));
            this.lblCc.TabIndex = ((int) (resources.GetObject("lblCc.TabIndex")));
            this.lblCc.Text = resources.GetString("lblCc.Text");
            this.lblCc.TextAlign = ((System.Drawing.ContentAlignment) (resources.GetObject("lblCc.TextAlign")));
            this.lblCc.Visible = ((bool) (resources.GetObject("lblCc.Visible")));
            // 
            // lblTo
            // 
            this.lblTo.AccessibleDescription = resources.GetString("lblTo.AccessibleDescription");
            this.lblTo.AccessibleName = resources.GetString("lblTo.AccessibleName");
            this.lblTo.Anchor = ((System.Windows.Forms.AnchorStyles) (resources.GetObject("lblTo.Anchor")));
            this.lblTo.AutoSize = ((bool) (resources.GetObject("lblTo.AutoSize")));
            this.lblTo.Dock = ((System.Windows.Forms.DockStyle) (resources.GetObject("lblTo.Dock")));
            this.lblTo.Enabled = ((bool) (resources.GetObject("lblTo.Enabled")));
            this.lblTo.Font = ((System.Drawing.Font) (resources.GetObject("lblTo.Font")));
            this.lblTo.Image = ((System.Drawing.Image) (resources.GetObject("lblTo.Image")));
            this.lblTo.ImageAlign = ((System.Drawing.ContentAlignment) (resources.GetObject("lblTo.ImageAlign")));
            this.lblTo.ImageIndex = ((int) (resources.GetObject("lblTo.ImageIndex")));
            this.lblTo.ImeMode = ((System.Windows.Forms.ImeMode) (resources.GetObject("lblTo.ImeMode")));
            this.lblTo.Location = ((System.Drawing.Point) (resources.GetObject("lblTo.Location")));
            this.lblTo.Name = "lblTo";
            this.lblTo.RightToLeft = ((System.Windows.Forms.RightToLeft) (resources.GetObject("lblTo.RightToLeft")));
            this.lblTo.Size = ((System.Drawing.Size) (resources.GetObject("lblTo.Size")));
            this.lblTo.TabIndex = ((int) (resources.GetObject("lblTo.TabIndex")));
            this.lblTo.Text = resources.GetString("lblTo.Text");
            this.lblTo.TextAlign = ((System.Drawing.ContentAlignment) (resources.GetObject("lblTo.TextAlign")));
            this.lblTo.Visible = ((bool) (resources.GetObject("lblTo.Visible")));
            // 
            // lblPhone
            // 
            this.lblPhone.AccessibleDescription = resources.GetString("lblPhone.AccessibleDescription");
            this.lblPhone.AccessibleName = resources.GetString("lblPhone.AccessibleName");
            this.lblPhone.Anchor = ((System.Windows.Forms.AnchorStyles) (resources.GetObject("lblPhone.Anchor")));
            this.lblPhone.AutoSize = ((bool) (resources.GetObject("lblPhone.AutoSize")));
            this.lblPhone.Dock = ((System.Windows.Forms.DockStyle) (resources.GetObject("lblPhone.Dock")));
            this.lblPhone.Enabled = ((bool) (resources.GetObject("lblPhone.Enabled")));
            this.lblPhone.Font = ((System.Drawing.Font) (resources.GetObject("lblPhone.Font")));
            this.lblPhone.Image = ((System.Drawing.Image) (resources.GetObject("lblPhone.Image")));
            this.lblPhone.ImageAlign = ((System.Drawing.ContentAlignment) (resources.GetObject("lblPhone.ImageAlign")));
            this.lblPhone.ImageIndex = ((int) (resources.GetObject("lblPhone.ImageIndex")));
            this.lblPhone.ImeMode = ((System.Windows.Forms.ImeMode) (resources.GetObject("lblPhone.ImeMode")));
            this.lblPhone.Location = ((System.Drawing.Point) (resources.GetObject("lblPhone.Location")));
            this.lblPhone.Name = "lblPhone";
            this.lblPhone.RightToLeft = ((System.Windows.Forms.RightToLeft) (resources.GetObject("lblPhone.RightToLeft")));
            this.lblPhone.Size = ((System.Drawing.Size) (resources.GetObject("lblPhone.Size")));
            this.lblPhone.TabIndex = ((int) (resources.GetObject("lblPhone.TabIndex")));
            this.lblPhone.Text = resources.GetString("lblPhone.Text");
            this.lblPhone.TextAlign = ((System.Drawing.ContentAlignment) (resources.GetObject("lblPhone.TextAlign")));
            this.lblPhone.Visible = ((bool) (resources.GetObject("lblPhone.Visible")));
            // 
            // tbPhone
            // 
            this.tbPhone.AccessibleDescription = resources.GetString("tbPhone.AccessibleDescription");
            this.tbPhone.AccessibleName = resources.GetString("tbPhone.AccessibleName");
            this.tbPhone.Anchor = ((System.Windows.Forms.AnchorStyles) (resources.GetObject("tbPhone.Anchor")));
            this.tbPhone.AutoSize = ((bool) (resources.GetObject("tbPhone.AutoSize")));
            this.tbPhone.BackgroundImage = ((System.Drawing.Image) (resources.GetObject("tbPhone.BackgroundImage")));
            this.tbPhone.Dock = ((System.Windows.Forms.DockStyle) (resources.GetObject("tbPhone.Dock")));
            this.tbPhone.Enabled = ((bool) (resources.GetObject("tbPhone.Enabled")));
            this.tbPhone.Font = ((System.Drawing.Font) (resources.GetObject("tbPhone.Font")));
            this.tbPhone.ImeMode = ((System.Windows.Forms.ImeMode) (resources.GetObject("tbPhone.ImeMode")));
            this.tbPhone.Location = ((System.Drawing.Point) (resources.GetObject("tbPhone.Location")));
            this.tbPhone.MaxLength = ((int) (resources.GetObject("tbPhone.MaxLength")));
            this.tbPhone.Multiline = ((bool) (resources.GetObject("tbPhone.Multiline")));
            this.tbPhone.Name = "tbPhone";
            this.tbPhone.PasswordChar = ((char) (resources.GetObject("tbPhone.PasswordChar")));
            this.tbPhone.RightToLeft = ((System.Windows.Forms.RightToLeft) (resources.GetObject("tbPhone.RightToLeft")));
            this.tbPhone.ScrollBars = ((System.Windows.Forms.ScrollBars) (resources.GetObject("tbPhone.ScrollBars")));
            this.tbPhone.Size = ((System.Drawing.Size) (resources.GetObject("tbPhone.Size")));
            this.tbPhone.TabIndex = ((int) (resources.GetObject("tbPhone.TabIndex")));
            this.tbPhone.Text = resources.GetString("tbPhone.Text");
            this.tbPhone.TextAlign = ((System.Windows.Forms.HorizontalAlignment) (resources.GetObject("tbPhone.TextAlign")));
            this.tbPhone.Visible = ((bool) (resources.GetObject("tbPhone.Visible")));
            this.tbPhone.WordWrap = ((bool) (resources.GetObject("tbPhone.WordWrap")));
            // 
            // tbName
            // 
            this.tbName.AccessibleDescription = resources.GetString("tbName.AccessibleDescription");
            this.tbName.AccessibleName = resources.GetString("tbName.AccessibleName");
            this.tbName.Anchor = ((System.Windows.Forms.AnchorStyles) (resources.GetObject("tbName.Anchor")));
            this.tbName.AutoSize = ((bool) (resources.GetObject("tbName.AutoSize")));
            this.tbName.BackgroundImage = ((System.Drawing.Image) (resources.GetObject("tbName.BackgroundImage")));
            this.tbName.Dock = ((System.Windows.Forms.DockStyle) (resources.GetObject("tbName.Dock")));
            this.tbName.Enabled = ((bool) (resources.GetObject("tbName.Enabled")));
            this.tbName.Font = ((System.Drawing.Font) (resources.GetObject("tbName.Font")));
            this.tbName.ImeMode = ((System.Windows.Forms.ImeMode) (resources.GetObject("tbName.ImeMode")));
            this.tbName.Location = ((System.Drawing.Point) (resources.GetObject("tbName.Location")));
            this.tbName.MaxLength = ((int) (resources.GetObject("tbName.MaxLength")));
            this.tbName.Multiline = ((bool) (resources.GetObject("tbName.Multiline")));
            this.tbName.Name = "tbName";
            this.tbName.PasswordChar = ((char) (resources.GetObject("tbName.PasswordChar")));
            this.tbName.RightToLeft = ((System.Windows.Forms.RightToLeft) (resources.GetObject("tbName.RightToLeft")));
            this.tbName.ScrollBars = ((System.Windows.Forms.ScrollBars) (resources.GetObject("tbName.ScrollBars")));
            this.tbName.Size = ((System.Drawing.Size) (resources.GetObject("tbName.Size")));
            this.tbName.TabIndex = ((int) (resources.GetObject("tbName.TabIndex")));
            this.tbName.Text = resources.GetString("tbName.Text");
            this.tbName.TextAlign = ((System.Windows.Forms.HorizontalAlignment) (resources.GetObject("tbName.TextAlign")));
            this.tbName.Visible = ((bool) (resources.GetObject("tbName.Visible")));
            this.tbName.WordWrap = ((bool) (resources.GetObject("tbName.WordWrap")));
            // 
            // lblName
            // 
            this.lblName.AccessibleDescription = resources.GetString("lblName.AccessibleDescription");
            this.lblName.AccessibleName = resources.GetString("lblName.AccessibleName");
            this.lblName.Anchor = ((System.Windows.Forms.AnchorStyles) (resources.GetObject("lblName.Anchor")));
            this.lblName.AutoSize = ((bool) (resources.GetObject("lblName.AutoSize")));
            this.lblName.Dock = ((System.Windows.Forms.DockStyle) (resources.GetObject("lblName.Dock")));
            this.lblName.Enabled = ((bool) (resources.GetObject("lblName.Enabled")));
            this.lblName.Font = ((System.Drawing.Font) (resources.GetObject("lblName.Font")));
            this.lblName.Image = ((System.Drawing.Image) (resources.GetObject("lblName.Image")));
            this.lblName.ImageAlign = ((System.Drawing.ContentAlignment) (resources.GetObject("lblName.ImageAlign")));
            this.lblName.ImageIndex = ((int) (resources.GetObject("lblName.ImageIndex")));
            this.lblName.ImeMode = ((System.Windows.Forms.ImeMode) (resources.GetObject("lblName.ImeMode")));
            this.lblName.Location = ((System.Drawing.Point) (resources.GetObject("lblName.Location")));
            this.lblName.Name = "lblName";
            this.lblName.RightToLeft = ((System.Windows.Forms.RightToLeft) (resources.GetObject("lblName.RightToLeft")));
            this.lblName.Size = ((System.Drawing.Size) (resources.GetObject("lblName.Size")));
            this.lblName.TabIndex = ((int) (resources.GetObject("lblName.TabIndex")));
            this.lblName.Text = resources.GetString("lblName.Text");
            this.lblName.TextAlign = ((System.Drawing.ContentAlignment) (resources.GetObject("lblName.TextAlign")));
            this.lblName.Visible = ((bool) (resources.GetObject("lblName.Visible")));
            // 
            // llblAttachment2
            // 
            this.llblAttachment2.AccessibleDescription = resources.GetString("llblAttachment2.AccessibleDescription");
            this.llblAttachment2.AccessibleName = resources.GetString("llblAttachment2.AccessibleName");
            this.llblAttachment2.Anchor = ((System.Windows.Forms.AnchorStyles) (resources.GetObject("llblAttachment2.Anchor")));
            this.llblAttachment2.AutoSize = ((bool) (resources.GetObject("llblAttachment2.AutoSize")));
            this.llblAttachment2.Dock = ((System.Windows.Forms.DockStyle) (resources.GetObject("llblAttachment2.Dock")));
            this.llblAttachment2.Enabled = ((bool) (resources.GetObject("llblAttachment2.Enabled")));
            this.llblAttachment2.Font = ((System.Drawing.Font) (resources.GetObject("llblAttachment2.Font")));
            this.llblAttachment2.Image = ((System.Drawing.Image) (resources.GetObject("llblAttachment2.Image")));
            this.llblAttachment2.ImageAlign = ((System.Drawing.ContentAlignment) (resources.GetObject("llblAttachment2.ImageAlign")));
            this.llblAttachment2.ImageIndex = ((int) (resources.GetObject("llblAttachment2.ImageIndex")));
            this.llblAttachment2.ImeMode = ((System.Windows.Forms.ImeMode) (resources.GetObject("llblAttachment2.ImeMode")));
            this.llblAttachment2.LinkArea = ((System.Windows.Forms.LinkArea) (resources.GetObject("llblAttachment2.LinkArea")));
            this.llblAttachment2.LinkColor = System.Drawing.Color.Black;
            this.llblAttachment2.Location = ((System.Drawing.Point) (resources.GetObject("llblAttachment2.Location")));
            this.llblAttachment2.Name = "llblAttachment2";
            this.llblAttachment2.RightToLeft = ((System.Windows.Forms.RightToLeft) (resources.GetObject("llblAttachment2.RightToLeft")));
            this.llblAttachment2.Size = ((System.Drawing.Size) (resources.GetObject("llblAttachment2.Size")));
            this.llblAttachment2.TabIndex = ((int) (resources.GetObject("llblAttachment2.TabIndex")));
            this.llblAttachment2.TabStop = true;
            this.llblAttachment2.Text = resources.GetString("llblAttachment2.Text");
            this.llblAttachment2.TextAlign = ((System.Drawing.ContentAlignment) (resources.GetObject("llblAttachment2.TextAlign")));
            this.llblAttachment2.Visible = ((bool) (resources.GetObject("llblAttachment2.Visible")));
            // 
            // llblAttachment1
            // 
            this.llblAttachment1.AccessibleDescription = resources.GetString("llblAttachment1.AccessibleDescription");
            this.llblAttachment1.AccessibleName = resources.GetString("llblAttachment1.AccessibleName");
            this.llblAttachment1.Anchor = ((System.Windows.Forms.AnchorStyles) (resources.GetObject("llblAttachment1.Anchor")));
            this.llblAttachment1.AutoSize = ((bool) (resources.GetObject("llblAttachment1.AutoSize")));
            this.llblAttachment1.Dock = ((System.Windows.Forms.DockStyle) (resources.GetObject("llblAttachment1.Dock")));
            this.llblAttachment1.Enabled = ((bool) (resources.GetObject("llblAttachment1.Enabled")));
            this.llblAttachment1.Font = ((System.Drawing.Font) (resources.GetObject("llblAttachment1.Font")));
            this.llblAttachment1.Image = ((System.Drawing.Image) (resources.GetObject("llblAttachment1.Image")));
            this.llblAttachment1.ImageAlign = ((System.Drawing.ContentAlignment) (resources.GetObject("llblAttachment1.ImageAlign")));
            this.llblAttachment1.ImageIndex = ((int) (resources.GetObject("llblAttachment1.ImageIndex")));
            this.llblAttachment1.ImeMode = ((System.Windows.Forms.ImeMode) (resources.GetObject("llblAttachment1.ImeMode")));
            this.llblAttachment1.LinkArea = ((System.Windows.Forms.LinkArea) (resources.GetObject("llblAttachment1.LinkArea")));
            this.llblAttachment1.LinkColor = System.Drawing.Color.Black;
            this.llblAttachment1.Location = ((System.Drawing.Point) (resources.GetObject("llblAttachment1.Location")));
            this.llblAttachment1.Name = "llblAttachment1";
            this.llblAttachment1.RightToLeft = ((System.Windows.Forms.RightToLeft) (resources.GetObject("llblAttachment1.RightToLeft")));
            this.llblAttachment1.Size = ((System.Drawing.Size) (resources.GetObject("llblAttachment1.Size")));
            this.llblAttachment1.TabIndex = ((int) (resources.GetObject("llblAttachment1.TabIndex")));
            this.llblAttachment1.TabStop = true;
            this.llblAttachment1.Text = resources.GetString("llblAttachment1.Text");
            this.llblAttachment1.TextAlign = ((System.Drawing.ContentAlignment) (resources.GetObject("llblAttachment1.TextAlign")));
            this.llblAttachment1.Visible = ((bool) (resources.GetObject("llblAttachment1.Visible")));
            // 
            // tbSubject
            // 
            this.tbSubject.AccessibleDescription = resources.GetString("tbSubject.AccessibleDescription");
            this.tbSubject.AccessibleName = resources.GetString("tbSubject.AccessibleName");
            this.tbSubject.Anchor = ((System.Windows.Forms.AnchorStyles) (resources.GetObject("tbSubject.Anchor")));
            this.tbSubject.AutoSize = ((bool) (resources.GetObject("tbSubject.AutoSize")));
            this.tbSubject.BackgroundImage = ((System.Drawing.Image) (resources.GetObject("tbSubject.BackgroundImage")));
            this.tbSubject.Dock = ((System.Windows.Forms.DockStyle) (resources.GetObject("tbSubject.Dock")));
            this.tbSubject.Enabled = ((bool) (resources.GetObject("tbSubject.Enabled")));
            this.tbSubject.Font = ((System.Drawing.Font) (resources.GetObject("tbSubject.Font")));
            this.tbSubject.ImeMode = ((System.Windows.Forms.ImeMode) (resources.GetObject("tbSubject.ImeMode")));
            this.tbSubject.Location = ((System.Drawing.Point) (resources.GetObject("tbSubject.Location")));
            this.tbSubject.MaxLength = ((int) (resources.GetObject("tbSubject.MaxLength")));
            this.tbSubject.Multiline = ((bool) (resources.GetObject("tbSubject.Multiline")));
            this.tbSubject.Name = "tbSubject";
            this.tbSubject.PasswordChar = ((char) (resources.GetObject("tbSubject.PasswordChar")));
            this.tbSubject.RightToLeft = ((System.Windows.Forms.RightToLeft) (resources.GetObject("tbSubject.RightToLeft")));
            this.tbSubject.ScrollBars = ((System.Windows.Forms.ScrollBars) (resources.GetObject("tbSubject.ScrollBars")));
            this.tbSubject.Size = ((System.Drawing.Size) (resources.GetObject("tbSubject.Size")));
            this.tbSubject.TabIndex = ((int) (resources.GetObject("tbSubject.TabIndex")));
            this.tbSubject.Text = resources.GetString("tbSubject.Text");
            this.tbSubject.TextAlign = ((System.Windows.Forms.HorizontalAlignment) (resources.GetObject("tbSubject.TextAlign")));
            this.tbSubject.Visible = ((bool) (resources.GetObject("tbSubject.Visible")));
            this.tbSubject.WordWrap = ((bool) (resources.GetObject("tbSubject.WordWrap")));
            // 
            // tbMessage
            // 
            this.tbMessage.AcceptsReturn = true;
            this.tbMessage.AccessibleDescription = resources.GetString("tbMessage.AccessibleDescription");
            this.tbMessage.AccessibleName = resources.GetString("tbMessage.AccessibleName");
            this.tbMessage.Anchor = ((System.Windows.Forms.AnchorStyles) (resources.GetObject("tbMessage.Anchor")));
            this.tbMessage.AutoSize = ((bool) (resources.GetObject("tbMessage.AutoSize")));
            this.tbMessage.BackgroundImage = ((System.Drawing.Image) (resources.GetObject("tbMessage.BackgroundImage")));
            this.tbMessage.Dock = ((System.Windows.Forms.DockStyle) (resources.GetObject("tbMessage.Dock")));
            this.tbMessage.Enabled = ((bool) (resources.GetObject("tbMessage.Enabled")));
            this.tbMessage.Font = ((System.Drawing.Font) (resources.GetObject("tbMessage.Font")));
            this.tbMessage.ImeMode = ((System.Windows.Forms.ImeMode) (resources.GetObject("tbMessage.ImeMode")));
            this.tbMessage.Location = ((System.Drawing.Point) (resources.GetObject("tbMessage.Location")));
            this.tbMessage.MaxLength = ((int) (resources.GetObject("tbMessage.MaxLength")));
            this.tbMessage.Multiline = ((bool) (resources.GetObject("tbMessage.Multiline")));
            this.tbMessage.Name = "tbMessage";
            this.tbMessage.PasswordChar = ((char) (resources.GetObject("tbMessage.PasswordChar")));
            this.tbMessage.RightToLeft = ((System.Windows.Forms.RightToLeft) (resources.GetObject("tbMessage.RightToLeft")));
            this.tbMessage.ScrollBars = ((System.Windows.Forms.ScrollBars) (resources.GetObject("tbMessage.ScrollBars")));
            this.tbMessage.Size = ((System.Drawing.Size) (resources.GetObject("tbMessage.Size")));
            this.tbMessage.TabIndex = ((int) (resources.GetObject("tbMessage.TabIndex")));
            this.tbMessage.Text = resources.GetString("tbMessage.Text");
            this.tbMessage.TextAlign = ((System.Windows.Forms.HorizontalAlignment) (resources.GetObject("tbMessage.TextAlign")));
            this.tbMessage.Visible = ((bool) (resources.GetObject("tbMessage.Visible")));
            this.tbMessage.WordWrap = ((bool) (resources.GetObject("tbMessage.WordWrap")));
            // 
            // tbCc
            // 
            this.tbCc.AccessibleDescription = resources.GetString("tbCc.AccessibleDescription");
            this.tbCc.AccessibleName = resources.GetString("tbCc.AccessibleName");
            this.tbCc.Anchor = ((System.Windows.Forms.AnchorStyles) (resources.GetObject("tbCc.Anchor")));
            this.tbCc.AutoSize = ((bool) (resources.GetObject("tbCc.AutoSize")));
            this.tbCc.BackgroundImage = ((System.Drawing.Image) (resources.GetObject("tbCc.BackgroundImage")));
            this.tbCc.Dock = ((System.Windows.Forms.DockStyle) (resources.GetObject("tbCc.Dock")));
            this.tbCc.Enabled = ((bool) (resources.GetObject("tbCc.Enabled")));
            this.tbCc.Font = ((System.Drawing.Font) (resources.GetObject("tbCc.Font")));
            this.tbCc.ImeMode = ((System.Windows.Forms.ImeMode) (resources.GetObject("tbCc.ImeMode")));
            this.tbCc.Location = ((System.Drawing.Point) (resources.GetObject("tbCc.Location")));
            this.tbCc.MaxLength = ((int) (resources.GetObject("tbCc.MaxLength")));
            this.tbCc.Multiline = ((bool) (resources.GetObject("tbCc.Multiline")));
            this.tbCc.Name = "tbCc";
            this.tbCc.PasswordChar = ((char) (resources.GetObject("tbCc.PasswordChar")));
            this.tbCc.RightToLeft = ((System.Windows.Forms.RightToLeft) (resources.GetObject("tbCc.RightToLeft")));
            this.tbCc.ScrollBars = ((System.Windows.Forms.ScrollBars) (resources.GetObject("tbCc.ScrollBars")));
            this.tbCc.Size = ((System.Drawing.Size) (resources.GetObject("tbCc.Size")));
            this.tbCc.TabIndex = ((int) (resources.GetObject("tbCc.TabIndex")));
            this.tbCc.Text = resources.GetString("tbCc.Text");
            this.tbCc.TextAlign = ((System.Windows.Forms.HorizontalAlignment) (resources.GetObject("tbCc.TextAlign")));
            this.tbCc.Visible = ((bool) (resources.GetObject("tbCc.Visible")));
            this.tbCc.WordWrap = ((bool) (resources.GetObject("tbCc.WordWrap")));
            // 
            // tbTo
            // 
            this.tbTo.AccessibleDescription = resources.GetString("tbTo.AccessibleDescription");
            this.tbTo.AccessibleName = resources.GetString("tbTo.AccessibleName");
            this.tbTo.Anchor = ((System.Windows.Forms.AnchorStyles) (resources.GetObject("tbTo.Anchor")));
            this.tbTo.AutoSize = ((bool) (resources.GetObject("tbTo.AutoSize")));
            this.tbTo.BackgroundImage = ((System.Drawing.Image) (resources.GetObject("tbTo.BackgroundImage")));
            this.tbTo.Dock = ((System.Windows.Forms.DockStyle) (resources.GetObject("tbTo.Dock")));
            this.tbTo.Enabled = ((bool) (resources.GetObject("tbTo.Enabled")));
            this.tbTo.Font = ((System.Drawing.Font) (resources.GetObject("tbTo.Font")));
            this.tbTo.ImeMode = ((System.Windows.Forms.ImeMode) (resources.GetObject("tbTo.ImeMode")));
            this.tbTo.Location = ((System.Drawing.Point) (resources.GetObject("tbTo.Location")));
            this.tbTo.MaxLength = ((int) (resources.GetObject("tbTo.MaxLength")));
            this.tbTo.Multiline = ((bool) (resources.GetObject("tbTo.Multiline")));
            this.tbTo.Name = "tbTo";
            this.tbTo.PasswordChar = ((char) (resources.GetObject("tbTo.PasswordChar")));
            this.tbTo.RightToLeft = ((System.Windows.Forms.RightToLeft) (resources.GetObject("tbTo.RightToLeft")));
            this.tbTo.ScrollBars = ((System.Windows.Forms.ScrollBars) (resources.GetObject("tbTo.ScrollBars")));
            this.tbTo.Size = ((System.Drawing.Size) (resources.GetObject("tbTo.Size")));
            this.tbTo.TabIndex = ((int) (resources.GetObject("tbTo.TabIndex")));
            this.tbTo.Text = resources.GetString("tbTo.Text");
            this.tbTo.TextAlign = ((System.Windows.Forms.HorizontalAlignment) (resources.GetObject("tbTo.TextAlign")));
            this.tbTo.Visible = ((bool) (resources.GetObject("tbTo.Visible")));
            this.tbTo.WordWrap = ((bool) (resources.GetObject("tbTo.WordWrap")));
            // 
            // FormEMail
            // 
            this.AcceptButton = this.buttonSend;
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size) (resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool) (resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size) (resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size) (resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image) (resources.GetObject("$this.BackgroundImage")));
            this.CancelButton = this.buttonCancel;
            this.ClientSize = ((System.Drawing.Size) (resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this.captionPanel1);
            this.Enabled = ((bool) (resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font) (resources.GetObject("$this.Font")));
            this.Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode) (resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point) (resources.GetObject("$this.Location")));
            this.MaximumSize = ((System.Drawing.Size) (resources.GetObject("$this.MaximumSize")));
            this.MinimumSize = ((System.Drawing.Size) (resources.GetObject("$this.MinimumSize")));
            this.Name = "FormEMail";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft) (resources.GetObject("$this.RightToLeft")));
            this.StartPosition = ((System.Windows.Forms.FormStartPosition) (resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.Controls.SetChildIndex(this.captionPanel1, 0);
            this.Controls.SetChildIndex(this.panelDialogButtons, 0);
            this.panelDialogButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.captionPanel1)).EndInit();
            this.captionPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// File paths to attach and, after sending or cancelling, to delete; AddAttachments stores
        /// the caller's list object itself, not a copy of it.
        /// </summary>
        private ArrayList attachments = new ArrayList();
        /// <summary>
        /// Link labels in the order ArrangeLabels placed them; the entry before the newest one
        /// supplies the offset for the next x.
        /// </summary>
        private ArrayList labels = new ArrayList();

        /// <summary>
        /// An empty list makes files[0] throw, which is shown in a message box; by then attachments
        /// is already replaced and ArrangeLabels is skipped.
        /// </summary>
        public void AddAttachments(ArrayList files)
        {
            try
            {
                attachments = files;
                pathFiles = Path.GetDirectoryName(Path.GetDirectoryName((string) files[0]));

                ArrangeLabels();
            }
            catch (Exception ex)
            {
                MsgBox.Show(ex.Message);
            }
        }

        public void PrepareFileToSend(string inFile)
        {
            try
            {
                if (File.Exists(inFile))
                {
                    string userName = System.Environment.UserName;

                    string path = Path.GetDirectoryName(inFile);
                    path = Path.Combine(path, userName + "_" + Path.GetFileName(inFile));

                    File.Copy(inFile, path, true);
                    attachments.Add(path);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Adds one link label per attachment in a single row, shortening the names when the
        /// estimated total width (6.5 px per character) exceeds the form width; errors are
        /// swallowed.
        /// </summary>
        public void ArrangeLabels()
        {
            string sname;

            int totalLength = 0;

            try
            {
                for (int j = 0; j < attachments.Count; j++)
                {
                    totalLength += (int) (Path.GetFileName((string) attachments[j]).Length*6.5);
                }

                for (int i = 0; i < attachments.Count; i++)
                {
                    LinkLabel label = new LinkLabel();
                    label.Click += new EventHandler(Attachment_Click);
                    sname = Path.GetFileName((string) attachments[i]);
                    // The full path is kept here because the shown text may be shortened;
                    // Attachment_Click reads it back.
                    label.Tag = attachments[i];

                    // Example: names of 20 and 30 characters estimate 130 + 195 = 325 px, so on a
                    // 300 px form "abcdefghijkl.txt" (16 characters) becomes its first 10
                    // characters plus "...".
                    if (totalLength > Size.Width)
                    {
                        sname = sname.Substring(0, (int) (sname.Length/1.5)) + "...";
                    }

                    label.Text = sname;
                    // The link area covers the text from its start over up to 100 characters, so
                    // the whole name is clickable.
                    label.LinkArea = new LinkArea(0, 100);
                    // Width is 6 px per shown character, height 16 px.
                    label.Size = new System.Drawing.Size(sname.Length*6, 16);

                    labels.Add(label);

                    // The first label goes at (88, 160); each later label moves right by the
                    // previous label's text length times 6, matching that label's width. Because x
                    // is a field, a second call continues the row where the last one ended.
                    if (x == 0)
                    {
                        x = 88;
                        y = 160;
                    }
                    else
                    {
                        sname = ((LinkLabel) labels[labels.Count - 2]).Text;
                        x = x + sname.Length*6;
                    }

                    System.Drawing.Point point = new System.Drawing.Point(x, y);
                    label.Location = point;

                    captionPanel1.Controls.Add(label);
                    label.Show();
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Any extension other than exactly ".txt" (the comparison is case-sensitive, so ".TXT"
        /// included) opens in Notepad; quoting keeps a path with spaces as one argument.
        /// </summary>
        private void StartEditor(string file)
        {
            ProcessStartInfo info;

            if (Path.GetExtension(file) != ".txt")
            {
                info = new ProcessStartInfo("notepad.exe", "\"" + file + "\"");
            }
            else
            {
                // A .txt file is opened through the shell, so its registered application starts.
                info = new ProcessStartInfo(file);
                info.UseShellExecute = true;
            }
            info.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
            try
            {
                Process.Start(info);
            }
            catch
            {
                // Format with no arguments returns the text unchanged.
                MsgBox.Show(string.Format("Application not found", new object[0]),
                            "Send Client Data",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Each file is tried on its own, so a locked or failing file does not stop the rest;
        /// neither the list nor the labels are cleared.
        /// </summary>
        private void DeleteFiles()
        {
            for (int i = 0; i < attachments.Count; i++)
            {
                try
                {
                    if (File.Exists((string) attachments[i]))
                    {
                        File.Delete((string) attachments[i]);
                    }
                }
                catch (Exception ex)
                {
                }
            }
        }

        /// <summary>
        /// Every invalid address adds its own line, so one message lists all the bad fields
        /// together. Cc is checked with true where From and To pass false.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            bool fieldsRefused = false;
            try
            {
                string sErrorField = "";
                if (!FwkSendMail.isValidEmailAddress(this.tbFrom.Text, false))
                {
                    sErrorField = sErrorField + "\n\r" +
                                  GuiStrings.GetString("Msg.SendFAlogRegExpr", lblFrom.Text, tbFrom.Text.Trim()) + "\n\r";
                }
                if (!FwkSendMail.isValidEmailAddress(this.tbTo.Text, false))
                {
                    sErrorField = sErrorField + "\n\r" +
                                  GuiStrings.GetString("Msg.SendFAlogRegExpr", lblTo.Text, tbTo.Text.Trim()) + "\n\r";
                }
                if (!FwkSendMail.isValidEmailAddress(this.tbCc.Text, true))
                {
                    sErrorField = sErrorField + "\n\r" +
                                  GuiStrings.GetString("Msg.SendFAlogRegExpr", lblCc.Text, tbCc.Text.Trim()) + "\n\r";
                }
                if (sErrorField.Length != 0)
                {
                    MsgBox.Show(GuiStrings.GetString("Msg.EMail.WrongFieldFormat") + "\n\r" + sErrorField,
                                GuiStrings.GetString("Msg.EMail.ClientData"),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation
                        );
                    // This return still runs the finally block. The addresses and contact details
                    // are saved; the attachments are kept for the corrected fields.
                    fieldsRefused = true;
                    return;
                }

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                // Body layout: name, tab, phone, two "\n\r" breaks, then the typed text, e.g.
                // "Ann\t555\n\r\n\rHello".
                string message = tbName.Text + "\t" + tbPhone.Text + "\n\r" + "\n\r" + tbMessage.Text;

                FwkSendMail m = new FwkSendMail(tbFrom.Text, tbTo.Text, tbCc.Text, "", tbSubject.Text, message);

                // Attached in list order, including any copies added by PrepareFileToSend.
                for (int i = 0; i < attachments.Count; i++)
                {
                    m.Attach((string) attachments[i]);
                }

                m.SendMail();

                MsgBox.Show(
                    GuiStrings.GetString("Msg.EMail.Success"),
                    GuiStrings.GetString("Msg.EMail.ClientData"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
            }
            catch (Exception ex)
            {
                // Errors from building or sending the mail are logged. The message shown depends
                // on the Windows version: NT 3.51, NT4 and Windows 2000 get the wrong-system text,
                // and all others get the no-connection text.
                AppFramework.ExceptionMsgBuilder.LogExceptionMessage("Send Fitting by mail", ex, null);

                switch (ProductInfo.WindowsMainVersion)
                {
                    case WindowsMainVersion.NT351:
                    case WindowsMainVersion.NT4:
                    case WindowsMainVersion.Win2k:
                        MsgBox.Show(GuiStrings.GetString("Msg.EMail.WrongOperatingSystem"),
                                    GuiStrings.GetString("Msg.EMail.ClientData"),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation
                            );
                        break;
                    default:
                        MsgBox.Show(GuiStrings.GetString("Msg.EMail.NoConnection"),
                                    GuiStrings.GetString("Msg.EMail.ClientData"),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation
                            );
                        break;
                }
            }
            finally
            {
                // Runs after success, failure and refusal alike, so the next dialog reopens with
                // what was typed.
                GuiConfig.SetValue("SMTPMail.From", this.tbFrom.Text);
                GuiConfig.SetValue("SMTPMail.To", this.tbTo.Text);
                GuiConfig.SetValue("SMTPMail.Cc", this.tbCc.Text);
                GuiConfig.SetValue("SMTPMail.Subject", this.tbSubject.Text);
                GuiConfig.SetValue("SMTPMail.Name", this.tbName.Text);
                GuiConfig.SetValue("SMTPMail.Phone", this.tbPhone.Text);
                
                // On success or a send error the temporary files are removed even though the
                // dialog then closes.
                if (!fieldsRefused)
                    DeleteFiles();
            }

            // Reached only when validation passed; the wait cursor is reset before closing.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Files are deleted before closing; the designer also gives this button
            // DialogResult.Cancel.
            DeleteFiles();
            
            Close();
        }

        private void Attachment_Click(object sender, EventArgs e)
        {
            LinkLabel l = sender as LinkLabel;
            // Opens the full path stored in the clicked label's Tag.
            StartEditor((string) l.Tag);
        }

        #endregion

        #endregion
    }
}
