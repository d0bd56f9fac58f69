/*
 * Asks for the protected-fitting password for one side. The constructor appends the localized side
 * name to the prompt. The OK click compares the typed text with the configured password and
 * cancels the close when they differ.
 */
using System;
using System.Windows.Forms;
using ZalleRo.AppFramework.Utils;
using ZalleRo.AppPlatform.Facade;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// Protected fitting: the instruments open only with the password set in the system setup.
	/// OK is accepted only when the password matches; a wrong one is refused and the dialog stays.
	/// </summary>
	public class FormPassword : FormDialogBase
	{
		#region Controls

		private Label labelMessage;
		private TextBox textBoxPassword;
		private ZalleRo.AppPlatform.Gui.Button buttonOK;
		private ZalleRo.AppPlatform.Gui.Button buttonCancel;

		#endregion

		public FormPassword(WorkflowEventArgs args)
		{
			InitializeComponent();
			labelMessage.Text += " (" + GuiStrings.GetString("Side." + args.Side) + ")";
		}

		#region Event handlers

		private void buttonOK_Click(object sender, EventArgs e)
		{
			string password = ChinookConfig.ProtectedFittingPassword;
			// An empty or missing configured password refuses every entry.
			if (String.IsNullOrEmpty(password) || textBoxPassword.Text != password)
			{
				MessageBox.Show(this, GuiStrings.GetString("Msg.WrongPassword"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				// Selecting the wrong text lets the next typing replace it.
				textBoxPassword.SelectAll();
				textBoxPassword.Focus();
				// Resetting DialogResult to None stops the modal form from closing with OK.
				DialogResult = DialogResult.None;
			}
		}

		#endregion

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.labelMessage = new Label();
			this.textBoxPassword = new TextBox();
			this.panelDialogButtons.SuspendLayout();
			this.SuspendLayout();
			//
			// panelDialogButtons
			//
			this.buttonOK = AddDialogButton("buttonOK", DialogResult.OK, "Text.OK");
			this.buttonCancel = AddDialogButton("buttonCancel", DialogResult.Cancel, "Text.Cancel");
			this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
			//
			// labelMessage
			//
			this.labelMessage.Location = new System.Drawing.Point(12, 12);
			this.labelMessage.Name = "labelMessage";
			this.labelMessage.Size = new System.Drawing.Size(336, 40);
			this.labelMessage.Text = GuiStrings.GetString("Msg.ProtectedFitting");
			//
			// textBoxPassword
			//
			this.textBoxPassword.Location = new System.Drawing.Point(12, 58);
			this.textBoxPassword.Name = "textBoxPassword";
			this.textBoxPassword.Size = new System.Drawing.Size(336, 20);
			this.textBoxPassword.UseSystemPasswordChar = true;
			//
			// FormPassword
			//
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(360, 130);
			this.Controls.Add(this.labelMessage);
			this.Controls.Add(this.textBoxPassword);
			this.Name = "FormPassword";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = GuiStrings.GetString("Caption.ProtectedFitting");
			this.panelDialogButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
