/*
 * Shows a dialog with two radio-button choices per ear, named AC and in-situ, with right-ear
 * buttons and left-ear buttons kept in separate containers. The constructor builds the controls
 * from resources and then lets InitControls set them from the side carried by the workflow event.
 * The OK button closes the dialog with DialogResult.OK, and callers read the public radio buttons
 * afterwards.
 */
#region Using Directives
using System;
using System.Drawing;
using System.Windows.Forms;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppFramework;
using System.ComponentModel;

using Button = ZalleRo.AppPlatform.Gui.Button;
using Label = ZalleRo.AppPlatform.Gui.Label;
using Panel = ZalleRo.AppPlatform.Gui.Panel;
using RadioButton = ZalleRo.AppPlatform.Gui.RadioButton;
#endregion

namespace ZalleRo.FittingApp.Fentanix
{
	public class FormAudiogramType : FormDialogBase
	{
		private Button buttonOK;
		private Panel panelOpenFitting;
		private Label labelRight;
		private Label labelLeft;
		private Label lblInsituAudiogram;
		private Label lblACAudiogram;
		private Label label1;
		public RadioButton rbACRight;
		public RadioButton rbInsituRight;
		public RadioButton rbInsightRight;
		public RadioButton rbACLeft;
		public RadioButton rbInsituLeft;
		private System.Windows.Forms.Panel panel1;
		private System.ComponentModel.IContainer components;

		public FormAudiogramType( WorkflowEventArgs e )
		{
			InitializeComponent();
			InitControls( e );
		}

		/// <summary>
		/// Each ear is handled on its own. If the event's side includes that ear (or is Both), the
		/// AC button is preselected. Otherwise both of that ear's buttons are disabled and stay
		/// unchecked. For example, Side.Right checks rbACRight and greys out rbACLeft and
		/// rbInsituLeft.
		/// </summary>
		private void InitControls( WorkflowEventArgs e )
		{
			if ( e.Side == Side.Left || e.Side == Side.Both )
				rbACLeft.Checked = true;
			else
			{
				rbACLeft.Enabled = false;
				rbInsituLeft.Enabled = false;
			}

			if ( e.Side == Side.Right || e.Side == Side.Both )
				rbACRight.Checked = true;
			else
			{
				rbACRight.Enabled = false;
				rbInsituRight.Enabled = false;
			}
		}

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
		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAudiogramType));
			this.panelOpenFitting = new ZalleRo.AppPlatform.Gui.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.rbACRight = new ZalleRo.AppPlatform.Gui.RadioButton();
			this.rbInsituRight = new ZalleRo.AppPlatform.Gui.RadioButton();
			this.rbACLeft = new ZalleRo.AppPlatform.Gui.RadioButton();
			this.rbInsituLeft = new ZalleRo.AppPlatform.Gui.RadioButton();
			this.lblInsituAudiogram = new ZalleRo.AppPlatform.Gui.Label();
			this.lblACAudiogram = new ZalleRo.AppPlatform.Gui.Label();
			this.labelLeft = new ZalleRo.AppPlatform.Gui.Label();
			this.labelRight = new ZalleRo.AppPlatform.Gui.Label();
			this.rbInsightRight = new ZalleRo.AppPlatform.Gui.RadioButton();
			this.buttonOK = new ZalleRo.AppPlatform.Gui.Button();
			this.label1 = new ZalleRo.AppPlatform.Gui.Label();
			this.panelDialogButtons.SuspendLayout();
			this.panelOpenFitting.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelDialogButtons
			// 
			this.panelDialogButtons.Controls.Add(this.buttonOK);
			resources.ApplyResources(this.panelDialogButtons, "panelDialogButtons");
			this.panelDialogButtons.Controls.SetChildIndex(this.buttonOK, 0);
			// 
			// panelOpenFitting
			// 
			this.panelOpenFitting.Controls.Add(this.panel1);
			this.panelOpenFitting.Controls.Add(this.rbACLeft);
			this.panelOpenFitting.Controls.Add(this.rbInsituLeft);
			this.panelOpenFitting.Controls.Add(this.lblInsituAudiogram);
			this.panelOpenFitting.Controls.Add(this.lblACAudiogram);
			this.panelOpenFitting.Controls.Add(this.labelLeft);
			this.panelOpenFitting.Controls.Add(this.labelRight);
			resources.ApplyResources(this.panelOpenFitting, "panelOpenFitting");
			this.panelOpenFitting.Name = "panelOpenFitting";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.rbACRight);
			this.panel1.Controls.Add(this.rbInsituRight);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// rbACRight
			// 
			this.rbACRight.BoxSize = new System.Drawing.Size(20, 20);
			resources.ApplyResources(this.rbACRight, "rbACRight");
			this.rbACRight.Name = "rbACRight";
			// 
			// rbInsituRight
			// 
			this.rbInsituRight.BoxSize = new System.Drawing.Size(20, 20);
			resources.ApplyResources(this.rbInsituRight, "rbInsituRight");
			this.rbInsituRight.Name = "rbInsituRight";
			// 
			// rbACLeft
			// 
			this.rbACLeft.BoxSize = new System.Drawing.Size(20, 20);
			resources.ApplyResources(this.rbACLeft, "rbACLeft");
			this.rbACLeft.Name = "rbACLeft";
			// 
			// rbInsituLeft
			// 
			this.rbInsituLeft.BoxSize = new System.Drawing.Size(20, 20);
			resources.ApplyResources(this.rbInsituLeft, "rbInsituLeft");
			this.rbInsituLeft.Name = "rbInsituLeft";
			// 
			// lblInsituAudiogram
			// 
			this.lblInsituAudiogram.FontStyle = System.Drawing.FontStyle.Bold;
			resources.ApplyResources(this.lblInsituAudiogram, "lblInsituAudiogram");
			this.lblInsituAudiogram.Name = "lblInsituAudiogram";
			// 
			// lblACAudiogram
			// 
			this.lblACAudiogram.FontStyle = System.Drawing.FontStyle.Bold;
			resources.ApplyResources(this.lblACAudiogram, "lblACAudiogram");
			this.lblACAudiogram.Name = "lblACAudiogram";
			// 
			// labelLeft
			// 
			this.labelLeft.FontStyle = System.Drawing.FontStyle.Bold;
			this.labelLeft.ForeColor = System.Drawing.Color.Blue;
			resources.ApplyResources(this.labelLeft, "labelLeft");
			this.labelLeft.Name = "labelLeft";
			// 
			// labelRight
			// 
			this.labelRight.FontStyle = System.Drawing.FontStyle.Bold;
			this.labelRight.ForeColor = System.Drawing.Color.Red;
			resources.ApplyResources(this.labelRight, "labelRight");
			this.labelRight.Name = "labelRight";
			// 
			// rbInsightRight
			// 
			this.rbInsightRight.BoxSize = new System.Drawing.Size(20, 20);
			resources.ApplyResources(this.rbInsightRight, "rbInsightRight");
			this.rbInsightRight.Name = "rbInsightRight";
			// 
			// buttonOK
			// 
			this.buttonOK.BorderSize = 3;
			this.buttonOK.BuddyButton = null;
			this.buttonOK.DialogResult = DialogResult.OK;
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// FormAudiogramType
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.label1);
			this.Controls.Add(this.panelOpenFitting);
			this.Name = "FormAudiogramType";
			this.Controls.SetChildIndex(this.panelOpenFitting, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.panelDialogButtons, 0);
			this.panelDialogButtons.ResumeLayout(false);
			this.panelOpenFitting.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void buttonOK_Click(object sender, System.EventArgs e)
		{

		}
	}
}
