/*
 * Hosts the acoustic parameters form in a dialog and sizes the dialog to fit it. Loading opens the
 * embedded form while the dialog is hidden, then fits the height and centres the dialog before
 * showing it. The OK button applies the edits and is enabled only while the embedded form reports
 * an undefined or valid coupling code.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZalleRo.FittingApp.Fentanix
{
	public class FormAcousticParamsDialog : FormDialogBase
	{
		private FormAcousticParams formAcousticParams;
		private ZalleRo.AppPlatform.Gui.Button buttonOK;
		private ZalleRo.AppPlatform.Gui.Button buttonCancel;
		private System.ComponentModel.IContainer components;


		public FormAcousticParamsDialog()
		{
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}


		/// <summary>
		/// The client height is the embedded form's height plus the button panel, so it follows the
		/// form whenever the form resizes.
		/// </summary>
		private void AdjustHeight()
		{
			ClientSize = new Size(
				ClientSize.Width, formAcousticParams.Height + panelDialogButtons.Height);
		}

		protected override void OnLoad(EventArgs e)
		{
		
			// The dialog stays hidden while the embedded form opens and the height is adjusted, so
			// it is first shown at its final size and position.
			this.Visible = false;
			base.OnLoad (e);

			formAcousticParams.Open();
			AdjustHeight();
			CenterToParent();

			this.Visible = true;
			formAcousticParams.CouplingCodeChanged += new CouplingCodeChangedHandler(this.OnCouplingCodeChanged);
		}

        private void OnCouplingCodeChanged(object sender, CouplingCodeChangedEventArgs eventArgs)
        {
            // An Undefined or Valid state enables OK, and any other state disables it, which
            // blocks applying an unusable coupling code.
            if((eventArgs.State == CouplingCodeState.Undefined)||(eventArgs.State == CouplingCodeState.Valid))
            {
                this.buttonOK.Enabled = true;
            }
            else
            {
                this.buttonOK.Enabled = false;
            }
        }

		protected override void OnClosing(CancelEventArgs e)
		{
			if (this.DialogResult == DialogResult.OK)
			{
                formAcousticParams.Close();
                base.OnClosing(e);
            }
            else
            {
                formAcousticParams.Close();
                base.OnClosing(e);
            }

			formAcousticParams.Close();
			base.OnClosing (e);

            

		}

		/// <summary>
		/// Only OK applies changes. Cancel has no click handler, so edits made in the embedded form
		/// are simply not applied.
		/// </summary>
		private void buttonOK_Click(object sender, EventArgs e)
		{
			formAcousticParams.ApplyChanges();
		}

		private void formAcousticParams_Resize(object sender, System.EventArgs e)
		{
			AdjustHeight();
		}

		#region Dispose

		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAcousticParamsDialog));
			this.formAcousticParams = new ZalleRo.FittingApp.Fentanix.FormAcousticParams();
			this.buttonOK = new ZalleRo.AppPlatform.Gui.Button();
			this.buttonCancel = new ZalleRo.AppPlatform.Gui.Button();
			this.panelDialogButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelDialogButtons
			// 
			this.panelDialogButtons.Controls.Add(this.buttonOK);
			this.panelDialogButtons.Controls.Add(this.buttonCancel);
			resources.ApplyResources(this.panelDialogButtons, "panelDialogButtons");
			this.panelDialogButtons.Controls.SetChildIndex(this.buttonCancel, 0);
			this.panelDialogButtons.Controls.SetChildIndex(this.buttonOK, 0);
			// 
			// formAcousticParams
			// 
			this.formAcousticParams.CanCache = false;
			resources.ApplyResources(this.formAcousticParams, "formAcousticParams");
			this.formAcousticParams.Name = "formAcousticParams";
			this.formAcousticParams.Navigator = null;
			this.formAcousticParams.Resize += new System.EventHandler(this.formAcousticParams_Resize);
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
			// 
			// FormAcousticParamsDialog
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.formAcousticParams);
			this.Name = "FormAcousticParamsDialog";
			this.Controls.SetChildIndex(this.formAcousticParams, 0);
			this.Controls.SetChildIndex(this.panelDialogButtons, 0);
			this.panelDialogButtons.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#endregion
		

	}
}
