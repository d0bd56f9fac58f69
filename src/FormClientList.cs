/*
 * Shows the patient list in a ClientList control so an existing patient can be opened. The list is
 * initialized once in the constructor. Each time the form opens or reloads, it refreshes the
 * list's selection and then the selected patient.
 */
using System;
using System.ComponentModel;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;
using ZalleRo.AppPlatform.GuiFramework;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// Displays and maintains the list of patients to make it simple to
	/// open an existing one.
	/// </summary>
	[EventsCaptureFiltering( Exclude=true )]
	public class FormClientList : FormBase
	{
		#region Private members
		private ClientList clientList;

		private System.ComponentModel.Container components = null;
		#endregion
		#region Constructors and destructors

		public FormClientList() : base()
		{
            // Required for Windows Form Designer support
            //
            InitializeComponent();

			CanCache = true;
			// Runs once per form instance. Opening and reloading only refresh the selection and do
			// not initialize the list again.
			clientList.Initialize();
		}
		#endregion

		#region Overrides
		protected override void OnOpening( EventArgs e )
		{
			base.OnOpening( e );
			UpdateSelectedPatient();
		}

		protected override void OnClosing( System.ComponentModel.CancelEventArgs e )
		{
			base.OnClosing (e);
		}

		protected override void OnReloading( EventArgs e )
		{
			base.OnReloading (e);
			UpdateSelectedPatient();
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
		#endregion

		private void UpdateSelectedPatient()
		{
			clientList.UpdateSelection();
			clientList.UpdateSelectedPatient();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormClientList));
			this.clientList = new ClientList();
			this.SuspendLayout();
			// 
			// clientList
			// 
            this.clientList.AccessibleDescription = ((string)(resources.GetObject("clientList.AccessibleDescription")));
            this.clientList.AccessibleName = ((string)(resources.GetObject("clientList.AccessibleName")));
            this.clientList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("clientList.Anchor")));
            this.clientList.AutoScroll = ((bool)(resources.GetObject("clientList.AutoScroll")));
            this.clientList.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("clientList.AutoScrollMargin")));
            this.clientList.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("clientList.AutoScrollMinSize")));
            this.clientList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("clientList.BackgroundImage")));
            this.clientList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("clientList.Dock")));
			this.clientList.DockPadding.Top = 32;
            this.clientList.Enabled = ((bool)(resources.GetObject("clientList.Enabled")));
            this.clientList.Font = ((System.Drawing.Font)(resources.GetObject("clientList.Font")));
            this.clientList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("clientList.ImeMode")));
            this.clientList.Location = ((System.Drawing.Point)(resources.GetObject("clientList.Location")));
            this.clientList.Name = "clientList";
            this.clientList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("clientList.RightToLeft")));
            this.clientList.Size = ((System.Drawing.Size)(resources.GetObject("clientList.Size")));
            this.clientList.TabIndex = ((int)(resources.GetObject("clientList.TabIndex")));
            this.clientList.Visible = ((bool)(resources.GetObject("clientList.Visible")));
			// 
			// FormClientList
			// 
            this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
            this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.clientList);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "FormClientList";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.ResumeLayout(false);

		}
		#endregion
	}
}
