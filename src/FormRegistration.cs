/*
 * Builds the office label from configuration when the form is created, one value per line. The
 * Register click answers with a message only.
 */
using System;
using System.Windows.Forms;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// Product registration: shows the office data that a registration sends. No registration
	/// service is reachable from here, so Register reports that the product could not be
	/// registered and the product stays unregistered.
	/// </summary>
	public class FormRegistration : FormDialogBase
	{
		#region Controls

		private Label labelInfo;
		private Label labelOffice;
		private ZalleRo.AppPlatform.Gui.Button buttonRegister;
		private ZalleRo.AppPlatform.Gui.Button buttonClose;

		#endregion

		public FormRegistration()
		{
			InitializeComponent();
			// Unset contact entries become empty strings and still take a line; for example, with
			// no Address2 the fourth line is blank.
			labelOffice.Text = String.Join(Environment.NewLine, new string[] {
				GuiConfig.CompanyName,
				GuiConfig.GetValue("FitterContactData.Name", String.Empty),
				GuiConfig.GetValue("FitterContactData.Address1", String.Empty),
				GuiConfig.GetValue("FitterContactData.Address2", String.Empty),
				GuiConfig.OfficeCity });
		}

		#region Event handlers

		private void buttonRegister_Click(object sender, EventArgs e)
		{
			MessageBox.Show(this, GuiStrings.GetString("Msg.Registration.NotPossible"), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// labelInfo is added after labelOffice, so it docks first at the top and labelOffice fills
		/// the rest.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelInfo = new Label();
			this.labelOffice = new Label();
			this.panelDialogButtons.SuspendLayout();
			this.SuspendLayout();
			//
			// panelDialogButtons
			//
			this.buttonRegister = AddDialogButton("buttonRegister", DialogResult.None, "Registration.Register");
			this.buttonClose = AddDialogButton("buttonClose", DialogResult.Cancel, "Text.Close");
			this.buttonRegister.Click += new EventHandler(this.buttonRegister_Click);
			//
			// labelInfo
			//
			this.labelInfo.Dock = DockStyle.Top;
			this.labelInfo.Height = 60;
			this.labelInfo.Name = "labelInfo";
			this.labelInfo.Padding = new Padding(12, 12, 12, 0);
			this.labelInfo.Text = GuiStrings.GetString("Registration.Text");
			//
			// labelOffice
			//
			this.labelOffice.Dock = DockStyle.Fill;
			this.labelOffice.Name = "labelOffice";
			this.labelOffice.Padding = new Padding(12);
			//
			// FormRegistration
			//
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(420, 260);
			this.Controls.Add(this.labelOffice);
			this.Controls.Add(this.labelInfo);
			this.Name = "FormRegistration";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = GuiStrings.GetString("Caption.Registration");
			this.panelDialogButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
