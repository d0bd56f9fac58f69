/*
 * Embeds an accessory options form in a dialog and forwards the dialog's life cycle to it. Loading
 * the dialog opens the embedded form and closing the dialog closes it. In between, the OK button
 * commits the form's edits and Cancel discards them, so the form's changes take effect only
 * through those two buttons.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZalleRo.FittingApp.Fentanix
{
	public class FormAccessoryOptionsDialog : FormDialogBase
	{
		private ZalleRo.AppPlatform.Gui.Button buttonOK;
		private FormAccessoryOptions formAccessoryOptions;
		private ZalleRo.AppPlatform.Gui.Button buttonCancel;

		public FormAccessoryOptionsDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}


		/// <summary>
		/// buttonOK is also the AcceptButton, so pressing Enter commits the same way a click does.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			this.formAccessoryOptions.CommitChanges();		
		}
		/// <summary>
		/// buttonCancel is the CancelButton, so pressing Escape also discards the edits.
		/// </summary>
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			this.formAccessoryOptions.DiscardChanges();		
		}


		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
			this.formAccessoryOptions.Open();
		}
		protected override void OnClosing(CancelEventArgs e)
		{
			base.OnClosing (e);
			this.formAccessoryOptions.Close();
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing )
		{
			base.Dispose( disposing );
		}
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAccessoryOptionsDialog));
			this.buttonOK = new ZalleRo.AppPlatform.Gui.Button();
			this.buttonCancel = new ZalleRo.AppPlatform.Gui.Button();
			this.formAccessoryOptions = new ZalleRo.FittingApp.Fentanix.FormAccessoryOptions();
			this.panelDialogButtons.SuspendLayout();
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
			// buttonOK
			// 
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.Border3DColor = System.Drawing.Color.White;
			this.buttonOK.BorderSize = 3;
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.Border3DColor = System.Drawing.Color.White;
			this.buttonCancel.BorderSize = 3;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// formAccessoryOptions
			// 
			resources.ApplyResources(this.formAccessoryOptions, "formAccessoryOptions");
			this.formAccessoryOptions.CanCache = false;
			this.formAccessoryOptions.Name = "formAccessoryOptions";
			this.formAccessoryOptions.Navigator = null;
			// 
			// FormAccessoryOptionsDialog
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.formAccessoryOptions);
			this.Name = "FormAccessoryOptionsDialog";
			this.Controls.SetChildIndex(this.formAccessoryOptions, 0);
			this.Controls.SetChildIndex(this.panelDialogButtons, 0);
			this.panelDialogButtons.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
