/*
 * A message dialog whose text comes from SetMessage and whose check box is read and set through
 * DontShow.
 */
using System;
using System.Windows.Forms;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// A message with a "Don't show this message again" box; the caller stores DontShow when the
	/// dialog closes with OK.
	/// </summary>
	public class FormDontShowThisMessageAgain : FormDialogBase
	{
		#region Controls

		private Label labelMessage;
		private CheckBox checkBoxDontShow;
		private ZalleRo.AppPlatform.Gui.Button buttonOK;

		#endregion

		public FormDontShowThisMessageAgain()
		{
			InitializeComponent();
		}

		#region Properties and methods

		public bool DontShow
		{
			get { return checkBoxDontShow.Checked; }
			set { checkBoxDontShow.Checked = value; }
		}

		public void SetMessage(string message)
		{
			labelMessage.Text = message;
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// The label fills the space above the check box, which is docked to the bottom.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelMessage = new Label();
			this.checkBoxDontShow = new CheckBox();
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
			//
			// checkBoxDontShow
			//
			this.checkBoxDontShow.Dock = DockStyle.Bottom;
			this.checkBoxDontShow.Name = "checkBoxDontShow";
			this.checkBoxDontShow.Padding = new Padding(12, 0, 12, 0);
			this.checkBoxDontShow.Text = GuiStrings.GetString("Text.DontShowThisMessageAgain");
			//
			// FormDontShowThisMessageAgain
			//
			this.AcceptButton = this.buttonOK;
			this.ClientSize = new System.Drawing.Size(420, 180);
			this.Controls.Add(this.labelMessage);
			this.Controls.Add(this.checkBoxDontShow);
			this.Name = "FormDontShowThisMessageAgain";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Controls.SetChildIndex(this.checkBoxDontShow, 0);
			this.Controls.SetChildIndex(this.labelMessage, 0);
			this.panelDialogButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
