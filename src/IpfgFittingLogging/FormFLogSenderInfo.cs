/*
 * Loads the three sender fields from GuiConfig, lets the user edit them, and writes them back
 * trimmed only when OK is clicked; Cancel stores nothing. OK stays disabled while the identity
 * code is blank, and is rechecked on each change of that box.
 */
using System;
using System.Windows.Forms;

namespace ZalleRo.FittingApp.Fentanix.IpfgFittingLogging
{
	/// <summary>
	/// Who sends the fitting logs: identity code, company and city, stored in the module's
	/// settings and put into every transfer. OK needs an identity code.
	/// </summary>
	public class FormFLogSenderInfo : FormDialogBase
	{
		#region Controls

		private Label labelIdentityCode;
		private TextBox textBoxIdentityCode;
		private Label labelCompany;
		private TextBox textBoxCompany;
		private Label labelCity;
		private TextBox textBoxCity;
		private ZalleRo.AppPlatform.Gui.Button buttonOK;
		private ZalleRo.AppPlatform.Gui.Button buttonCancel;

		#endregion

		public FormFLogSenderInfo()
		{
			InitializeComponent();
			textBoxIdentityCode.Text = GuiConfig.DataTransferIdentityCode;
			textBoxCompany.Text = GuiConfig.CompanyName;
			textBoxCity.Text = GuiConfig.OfficeCity;
			// Setting an empty stored code into the empty box raises no TextChanged, so without
			// this call OK would keep its default state instead of being disabled.
			UpdateOK();
		}

		#region Event handlers

		private void textBoxIdentityCode_TextChanged(object sender, EventArgs e)
		{
			UpdateOK();
		}

		private void UpdateOK()
		{
			// Trimming makes a code of only spaces count as empty, so "   " disables OK.
			buttonOK.Enabled = textBoxIdentityCode.Text.Trim().Length > 0;
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			// The stored values are trimmed, matching the test that enabled OK.
			GuiConfig.DataTransferIdentityCode = textBoxIdentityCode.Text.Trim();
			GuiConfig.CompanyName = textBoxCompany.Text.Trim();
			GuiConfig.OfficeCity = textBoxCity.Text.Trim();
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Puts a label at the given top and its text box 20 pixels below it; the rows start at 12,
		/// 60 and 108, so each pair takes 48 pixels.
		/// </summary>
		private static void Place(Label label, TextBox textBox, string name, string textKey, int top)
		{
			label.Location = new System.Drawing.Point(12, top);
			label.Name = "label" + name;
			label.Size = new System.Drawing.Size(336, 18);
			label.Text = GuiStrings.GetString(textKey);
			textBox.Location = new System.Drawing.Point(12, top + 20);
			textBox.Name = "textBox" + name;
			textBox.Size = new System.Drawing.Size(336, 20);
		}

		private void InitializeComponent()
		{
			this.labelIdentityCode = new Label();
			this.textBoxIdentityCode = new TextBox();
			this.labelCompany = new Label();
			this.textBoxCompany = new TextBox();
			this.labelCity = new Label();
			this.textBoxCity = new TextBox();
			this.panelDialogButtons.SuspendLayout();
			this.SuspendLayout();
			//
			// panelDialogButtons
			//
			this.buttonOK = AddDialogButton("buttonOK", DialogResult.OK, "Text.OK");
			this.buttonCancel = AddDialogButton("buttonCancel", DialogResult.Cancel, "Text.Cancel");
			this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
			//
			// fields
			//
			Place(this.labelIdentityCode, this.textBoxIdentityCode, "IdentityCode", "FLog.Sender.IdentityCode", 12);
			Place(this.labelCompany, this.textBoxCompany, "Company", "FLog.Sender.Company", 60);
			Place(this.labelCity, this.textBoxCity, "City", "FLog.Sender.City", 108);
			this.textBoxIdentityCode.TextChanged += new EventHandler(this.textBoxIdentityCode_TextChanged);
			//
			// FormFLogSenderInfo
			//
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(360, 210);
			this.Controls.AddRange(new Control[] { this.labelIdentityCode, this.textBoxIdentityCode, this.labelCompany, this.textBoxCompany, this.labelCity, this.textBoxCity });
			this.Name = "FormFLogSenderInfo";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = GuiStrings.GetString("Caption.FLogSenderInfo");
			this.panelDialogButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
