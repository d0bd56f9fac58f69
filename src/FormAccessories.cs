/*
 * Wraps an Accessories control, with its own buttons hidden, in a dialog with OK and Cancel
 * buttons. The constructor initializes the control and records whether the current patient already
 * has a remote control accessory. OK writes the control's selections back through UpdateSelections
 * and closes with an OK result, while Cancel closes without that call.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.FittingApp.Fentanix.Properties;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// Summary description for FormAccessories.
	/// </summary>
	public class FormAccessories : FormDialogBase
	{
		private ZalleRo.AppPlatform.Gui.Button buttonOK;
		private ZalleRo.AppPlatform.Gui.Button buttonCancel;
		private Accessories accessories;
		private System.ComponentModel.Container components;
        private bool _wasRCSelected;

		public FormAccessories()
		{
			InitializeComponent();

			accessories.Initialize();
            // Taken right after Initialize and before any user edit, so it holds the state at the
            // time the dialog opens.
            _wasRCSelected = IsRemoteSelected;
		}
        
        private bool IsRemoteSelected
        {
            get
            {
                PatientAccessory[] selectedRCs = FittingUtils.CurrentPatient.GetAccessories().RemoteControl;
                // A null and an empty remote control array both count as no remote selected.
                return (selectedRCs != null && selectedRCs.Length > 0);
            }
        }

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			accessories.UpdateSelections();
		}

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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAccessories));
            this.buttonOK = new ZalleRo.AppPlatform.Gui.Button();
            this.buttonCancel = new ZalleRo.AppPlatform.Gui.Button();
            this.accessories = new ZalleRo.FittingApp.Fentanix.Accessories();
            this.panelDialogButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.accessories)).BeginInit();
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
            // accessories
            // 
            resources.ApplyResources(this.accessories, "accessories");
            this.accessories.Name = "accessories";
            this.accessories.ShowButtons = false;
            // 
            // FormAccessories
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.accessories);
            this.Name = "FormAccessories";
            this.Controls.SetChildIndex(this.accessories, 0);
            this.Controls.SetChildIndex(this.panelDialogButtons, 0);
            this.panelDialogButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.accessories)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
