using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// Modal host for FormHiOptions. The hosted form gets the dialog's result before it closes,
	/// so it applies its changes only on OK.
	/// </summary>
	public class FormHiOptionsDialog : FormDialogBase
	{
		#region Controls

		private FormHiOptions formHiOptions;
		private ZalleRo.AppPlatform.Gui.Button buttonOK;
		private ZalleRo.AppPlatform.Gui.Button buttonCancel;

		#endregion

		public FormHiOptionsDialog()
		{
			InitializeComponent();
		}

		#region Overrides

		/// <summary>The hosted form is opened after the base load and closed in OnClosing, so each Open has its Close.</summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			formHiOptions.Open();
			ClientSize = new Size(formHiOptions.Width, formHiOptions.Height + panelDialogButtons.Height);
			CenterToParent();
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			base.OnClosing(e);
			formHiOptions.DialogResult = DialogResult;
			formHiOptions.Close();
		}

		#endregion

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.formHiOptions = new FormHiOptions();
			this.panelDialogButtons.SuspendLayout();
			this.SuspendLayout();
			//
			// panelDialogButtons
			//
			this.buttonOK = AddDialogButton("buttonOK", DialogResult.OK, "Text.OK");
			this.buttonCancel = AddDialogButton("buttonCancel", DialogResult.Cancel, "Text.Cancel");
			//
			// formHiOptions
			//
			this.formHiOptions.CanCache = false;
			this.formHiOptions.Dock = DockStyle.Fill;
			this.formHiOptions.Name = "formHiOptions";
			this.formHiOptions.Navigator = null;
			//
			// FormHiOptionsDialog
			//
			// the dialog takes the hosted form's designed size, which the docked form then keeps
			this.ClientSize = new Size(this.formHiOptions.Width, this.formHiOptions.Height + this.panelDialogButtons.Height);
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.Controls.Add(this.formHiOptions);
			this.Name = "FormHiOptionsDialog";
			this.Text = GuiStrings.GetString("Caption.HiOptions");
			this.Controls.SetChildIndex(this.formHiOptions, 0);
			this.panelDialogButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
