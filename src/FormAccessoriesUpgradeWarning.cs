/*
 * Shows a top-most dialog that warns before an accessory upgrade, with caller-supplied action text
 * and two captioned panels, each holding an image and translated text. The OK and Cancel buttons
 * close it with DialogResult.OK or DialogResult.Cancel. InitializeComponent lays out the controls
 * from resources, and the constructor then sets their images and texts.
 */
using System.Windows.Forms;
using ZalleRo.AppPlatform.Gui;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// Summary description for FormAccessoriesUpgradeWarning.
	/// </summary>
	public class FormAccessoriesUpgradeWarning : FormDialogBase
	{
		private System.ComponentModel.IContainer components;
		private ZalleRo.AppPlatform.Gui.Button buttonOK;
		private ZalleRo.AppPlatform.Gui.Button buttonCancel;
		private ZalleRo.AppPlatform.Gui.CaptionPanel captionPanelTakesTime;
		private System.Windows.Forms.PictureBox pictureBoxTakesTime;
		private ZalleRo.AppPlatform.Gui.Label labelTakesTime;
		private ZalleRo.AppPlatform.Gui.CaptionPanel captionPanelNotDisconnect;
		private System.Windows.Forms.PictureBox pictureBoxNotDisconnect;
		private ZalleRo.AppPlatform.Gui.Label labelNotDisconnect;
		private ZalleRo.AppPlatform.Gui.Label labelUpgradeAction;

		public FormAccessoriesUpgradeWarning(string actionText)
		{
			// This must run first, because it creates the controls that the following lines
			// assign.
			InitializeComponent();
			// The caller's text is shown exactly as passed.
			labelUpgradeAction.Text = actionText;
			// Set images
			pictureBoxNotDisconnect.Image = GuiTools.GetImage("Images200.connect_accessory.png");
			pictureBoxTakesTime.Image = GuiTools.GetImage("Images200.Time.png");
			// Set translated labels
			labelNotDisconnect.Text = GuiStrings.GetString("AccessoryUpgrade.DoNotDisconnect");
			labelTakesTime.Text = GuiStrings.GetString("FirmwareUpgrade.TakesLongTime");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				// The check skips disposal whenever components was never assigned.
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base class is disposed after this form's own components.
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAccessoriesUpgradeWarning));
			this.buttonOK = new ZalleRo.AppPlatform.Gui.Button();
			this.buttonCancel = new ZalleRo.AppPlatform.Gui.Button();
			this.captionPanelTakesTime = new ZalleRo.AppPlatform.Gui.CaptionPanel();
			this.pictureBoxTakesTime = new System.Windows.Forms.PictureBox();
			this.labelTakesTime = new ZalleRo.AppPlatform.Gui.Label();
			this.captionPanelNotDisconnect = new ZalleRo.AppPlatform.Gui.CaptionPanel();
			this.pictureBoxNotDisconnect = new System.Windows.Forms.PictureBox();
			this.labelNotDisconnect = new ZalleRo.AppPlatform.Gui.Label();
			this.labelUpgradeAction = new ZalleRo.AppPlatform.Gui.Label();
			this.panelDialogButtons.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.captionPanelTakesTime)).BeginInit();
			this.captionPanelTakesTime.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxTakesTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.captionPanelNotDisconnect)).BeginInit();
			this.captionPanelNotDisconnect.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxNotDisconnect)).BeginInit();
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
			this.buttonOK.BorderSize = 3;
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.Name = "buttonOK";
			// 
			// buttonCancel
			// 
			this.buttonCancel.BorderSize = 3;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.Name = "buttonCancel";
			// 
			// captionPanelTakesTime
			// 
			this.captionPanelTakesTime.BackColor = System.Drawing.Color.Silver;
			this.captionPanelTakesTime.BorderColor = System.Drawing.Color.Gainsboro;
			this.captionPanelTakesTime.BorderSize = 3;
			this.captionPanelTakesTime.ButtonImage = null;
			this.captionPanelTakesTime.CaptionInflateSize = new System.Drawing.Size(2, 2);
			this.captionPanelTakesTime.CausesValidation = false;
			this.captionPanelTakesTime.Controls.Add(this.pictureBoxTakesTime);
			this.captionPanelTakesTime.Controls.Add(this.labelTakesTime);
			this.captionPanelTakesTime.EdgeSize = new System.Drawing.Size(10, 10);
			resources.ApplyResources(this.captionPanelTakesTime, "captionPanelTakesTime");
			this.captionPanelTakesTime.Name = "captionPanelTakesTime";
			this.captionPanelTakesTime.Text = null;
			this.captionPanelTakesTime.TextBackColor = System.Drawing.Color.Silver;
			this.captionPanelTakesTime.TextHeight = 20;
			// 
			// pictureBoxTakesTime
			// 
			resources.ApplyResources(this.pictureBoxTakesTime, "pictureBoxTakesTime");
			this.pictureBoxTakesTime.Name = "pictureBoxTakesTime";
			this.pictureBoxTakesTime.TabStop = false;
			// 
			// labelTakesTime
			// 
			this.labelTakesTime.BackColor = System.Drawing.Color.DimGray;
			this.labelTakesTime.FontSize = ZalleRo.AppPlatform.Gui.FontSize.Medium;
			this.labelTakesTime.FontStyle = System.Drawing.FontStyle.Bold;
			this.labelTakesTime.ForeColor = System.Drawing.Color.White;
			this.labelTakesTime.Image = null;
			resources.ApplyResources(this.labelTakesTime, "labelTakesTime");
			this.labelTakesTime.Name = "labelTakesTime";
			// 
			// captionPanelNotDisconnect
			// 
			this.captionPanelNotDisconnect.BackColor = System.Drawing.Color.Silver;
			this.captionPanelNotDisconnect.BorderColor = System.Drawing.Color.Gainsboro;
			this.captionPanelNotDisconnect.BorderSize = 3;
			this.captionPanelNotDisconnect.ButtonImage = null;
			this.captionPanelNotDisconnect.CaptionInflateSize = new System.Drawing.Size(2, 2);
			this.captionPanelNotDisconnect.CausesValidation = false;
			this.captionPanelNotDisconnect.Controls.Add(this.pictureBoxNotDisconnect);
			this.captionPanelNotDisconnect.Controls.Add(this.labelNotDisconnect);
			this.captionPanelNotDisconnect.EdgeSize = new System.Drawing.Size(10, 10);
			resources.ApplyResources(this.captionPanelNotDisconnect, "captionPanelNotDisconnect");
			this.captionPanelNotDisconnect.Name = "captionPanelNotDisconnect";
			this.captionPanelNotDisconnect.Text = null;
			this.captionPanelNotDisconnect.TextBackColor = System.Drawing.Color.Silver;
			this.captionPanelNotDisconnect.TextHeight = 20;
			// 
			// pictureBoxNotDisconnect
			// 
			resources.ApplyResources(this.pictureBoxNotDisconnect, "pictureBoxNotDisconnect");
			this.pictureBoxNotDisconnect.Name = "pictureBoxNotDisconnect";
			this.pictureBoxNotDisconnect.TabStop = false;
			// 
			// labelNotDisconnect
			// 
			this.labelNotDisconnect.BackColor = System.Drawing.Color.DimGray;
			this.labelNotDisconnect.FontSize = ZalleRo.AppPlatform.Gui.FontSize.Medium;
			this.labelNotDisconnect.FontStyle = System.Drawing.FontStyle.Bold;
			this.labelNotDisconnect.ForeColor = System.Drawing.Color.White;
			this.labelNotDisconnect.Image = null;
			resources.ApplyResources(this.labelNotDisconnect, "labelNotDisconnect");
			this.labelNotDisconnect.Name = "labelNotDisconnect";
			// 
			// labelUpgradeAction
			// 
			this.labelUpgradeAction.BackColor = System.Drawing.Color.DimGray;
			this.labelUpgradeAction.FontSize = ZalleRo.AppPlatform.Gui.FontSize.Medium;
			this.labelUpgradeAction.FontStyle = System.Drawing.FontStyle.Bold;
			this.labelUpgradeAction.ForeColor = System.Drawing.Color.White;
			this.labelUpgradeAction.Image = null;
			resources.ApplyResources(this.labelUpgradeAction, "labelUpgradeAction");
			this.labelUpgradeAction.Name = "labelUpgradeAction";
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.labelUpgradeAction);
			this.Controls.Add(this.captionPanelNotDisconnect);
			this.Controls.Add(this.captionPanelTakesTime);
			this.Name = "FormAccessoriesUpgradeWarning";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.TopMost = true;
			this.Controls.SetChildIndex(this.panelDialogButtons, 0);
			this.Controls.SetChildIndex(this.captionPanelTakesTime, 0);
			this.Controls.SetChildIndex(this.captionPanelNotDisconnect, 0);
			this.Controls.SetChildIndex(this.labelUpgradeAction, 0);
			this.panelDialogButtons.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.captionPanelTakesTime)).EndInit();
			this.captionPanelTakesTime.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxTakesTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.captionPanelNotDisconnect)).EndInit();
			this.captionPanelNotDisconnect.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxNotDisconnect)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
