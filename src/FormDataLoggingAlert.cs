/*
 * A dialog with one close button that lists the data logging alerts in a DataLoggingAlert control.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// The data logging alerts of the current instruments (DataLoggingAlert and its items).
	/// </summary>
	public class FormDataLoggingAlert : FormDialogBase
	{
		#region Controls

		private DataLoggingAlert dataLoggingAlert;
		private ZalleRo.AppPlatform.Gui.Button buttonClose;

		#endregion

		public FormDataLoggingAlert()
		{
			InitializeComponent();
		}

		#region Overrides

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			ZalleRo.AppPlatform.Gui.DataLoggingHelper dlHelper = ZalleRo.AppPlatform.Gui.DataLoggingHelper.Instance;
			// The alerts are fetched on every load from the shared helper's provider with
			// GetAlerts(true). With no provider, the control gets an empty list.
			ArrayList alerts = dlHelper.DLAlertProvider != null
				? new ArrayList(dlHelper.DLAlertProvider.GetAlerts(true))
				: new ArrayList();
			dataLoggingAlert.Initialize(alerts);
		}

		#endregion

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.dataLoggingAlert = new DataLoggingAlert();
			this.panelDialogButtons.SuspendLayout();
			this.SuspendLayout();
			//
			// panelDialogButtons
			//
			this.buttonClose = AddDialogButton("buttonClose", DialogResult.OK, "Text.Close");
			//
			// dataLoggingAlert
			//
			this.dataLoggingAlert.Dock = DockStyle.Fill;
			this.dataLoggingAlert.Name = "dataLoggingAlert";
			//
			// FormDataLoggingAlert
			//
			this.AcceptButton = this.buttonClose;
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(600, 450);
			this.Controls.Add(this.dataLoggingAlert);
			this.Name = "FormDataLoggingAlert";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = GuiStrings.GetString("Caption.DataLoggingAlerts");
			this.Controls.SetChildIndex(this.dataLoggingAlert, 0);
			this.panelDialogButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
