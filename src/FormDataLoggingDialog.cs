using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// Modal host for the data logging screens (DataLoggingSelector) on the data of one
	/// DataLoggingHelper.
	/// </summary>
	public class FormDataLoggingDialog : FormDialogBase
	{
		#region Controls

		private DataLoggingSelector dataLoggingSelector;
		private ZalleRo.AppPlatform.Gui.Button buttonClose;

		#endregion

		public FormDataLoggingDialog(ZalleRo.AppPlatform.Gui.DataLoggingHelper dlHelper)
		{
			// The selector reads its helper while it is built and opened.
			DataLoggingSelector.DLHelper = dlHelper;
			InitializeComponent();
		}

		#region Overrides

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			dataLoggingSelector.Open();
			ClientSize = new Size(dataLoggingSelector.Width, dataLoggingSelector.Height + panelDialogButtons.Height);
			CenterToParent();
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			base.OnClosing(e);
			dataLoggingSelector.Close();
		}

		#endregion

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.dataLoggingSelector = new DataLoggingSelector();
			this.panelDialogButtons.SuspendLayout();
			this.SuspendLayout();
			//
			// panelDialogButtons
			//
			this.buttonClose = AddDialogButton("buttonClose", DialogResult.OK, "Text.Close");
			//
			// dataLoggingSelector
			//
			this.dataLoggingSelector.CanCache = false;
			this.dataLoggingSelector.Dock = DockStyle.Fill;
			this.dataLoggingSelector.Name = "dataLoggingSelector";
			this.dataLoggingSelector.Navigator = null;
			//
			// FormDataLoggingDialog
			//
			// the dialog takes the hosted form's designed size, which the docked form then keeps
			this.ClientSize = new Size(this.dataLoggingSelector.Width, this.dataLoggingSelector.Height + this.panelDialogButtons.Height);
			this.AcceptButton = this.buttonClose;
			this.CancelButton = this.buttonClose;
			this.Controls.Add(this.dataLoggingSelector);
			this.Name = "FormDataLoggingDialog";
			this.Text = GuiStrings.GetString("Caption.DataLogging");
			this.Controls.SetChildIndex(this.dataLoggingSelector, 0);
			this.panelDialogButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
