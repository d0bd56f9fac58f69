/*
 * A fixed message dialog with a single OK button that is both the accept and the cancel button, so
 * Enter and Escape both close it with OK.
 */
using System;
using System.Windows.Forms;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// Tells the user that the instruments have applied the volume corrections they learnt from
	/// the client (user preference learning).
	/// </summary>
	public class FormDataLoggingUPLWarning : FormDialogBase
	{
		#region Controls

		private Label labelMessage;
		private ZalleRo.AppPlatform.Gui.Button buttonOK;

		#endregion

		public FormDataLoggingUPLWarning()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.labelMessage = new Label();
			this.panelDialogButtons.SuspendLayout();
			this.SuspendLayout();
			//
			// panelDialogButtons
			//
			this.buttonOK = AddDialogButton("buttonOK", DialogResult.OK, "Text.OK");
			//
			// labelMessage
			//
			this.labelMessage.Dock = DockStyle.Fill;
			this.labelMessage.Name = "labelMessage";
			this.labelMessage.Padding = new Padding(12);
			this.labelMessage.Text = GuiStrings.GetString("Msg.DataLogging.UserPreferenceLearning");
			//
			// FormDataLoggingUPLWarning
			//
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonOK;
			this.ClientSize = new System.Drawing.Size(420, 180);
			this.Controls.Add(this.labelMessage);
			this.Name = "FormDataLoggingUPLWarning";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = GuiStrings.GetString("DataLogging.UserPreferenceLearning");
			this.Controls.SetChildIndex(this.labelMessage, 0);
			this.panelDialogButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
