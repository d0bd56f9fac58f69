using System.Drawing;

using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform;

namespace ZalleRo.FittingApp.Fentanix
{
	partial class FormAudiogramSource
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAudiogramSource));
			this.buttonOK = new ZalleRo.AppPlatform.Gui.Button();
			this.radioButtonLinked = new ZalleRo.AppPlatform.Gui.RadioButton();
			this.labelTitle = new ZalleRo.AppPlatform.Gui.Label();
			this.radioButtonGlobal = new ZalleRo.AppPlatform.Gui.RadioButton();
			this.panelDialogButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelDialogButtons
			// 
			this.panelDialogButtons.Controls.Add(this.buttonOK);
			resources.ApplyResources(this.panelDialogButtons, "panelDialogButtons");
			this.panelDialogButtons.Controls.SetChildIndex(this.buttonOK, 0);
			// 
			// buttonOK
			// 
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.Border3DColor = System.Drawing.Color.White;
			this.buttonOK.BorderSize = 3;
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Name = "buttonOK";
			// 
			// radioButtonLinked
			// 
			resources.ApplyResources(this.radioButtonLinked, "radioButtonLinked");
			this.radioButtonLinked.Checked = true;
			this.radioButtonLinked.HighlightStyle = ZalleRo.AppPlatform.Gui.HighlightStyle.Default;
			this.radioButtonLinked.Name = "radioButtonLinked";
			this.radioButtonLinked.TabStop = true;
			this.radioButtonLinked.UseVisualStyleBackColor = true;
			// 
			// labelTitle
			// 
			resources.ApplyResources(this.labelTitle, "labelTitle");
			this.labelTitle.FontStyle = System.Drawing.FontStyle.Bold;
			this.labelTitle.Image = null;
			this.labelTitle.Name = "labelTitle";
			// 
			// radioButtonGlobal
			// 
			resources.ApplyResources(this.radioButtonGlobal, "radioButtonGlobal");
			this.radioButtonGlobal.HighlightStyle = ZalleRo.AppPlatform.Gui.HighlightStyle.Default;
			this.radioButtonGlobal.Name = "radioButtonGlobal";
			this.radioButtonGlobal.UseVisualStyleBackColor = true;
			// 
			// FormAudiogramSource
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.radioButtonGlobal);
			this.Controls.Add(this.radioButtonLinked);
			this.Controls.Add(this.labelTitle);
			this.Name = "FormAudiogramSource";
			this.Controls.SetChildIndex(this.labelTitle, 0);
			this.Controls.SetChildIndex(this.radioButtonLinked, 0);
			this.Controls.SetChildIndex(this.panelDialogButtons, 0);
			this.Controls.SetChildIndex(this.radioButtonGlobal, 0);
			this.panelDialogButtons.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private Button buttonOK;
		private RadioButton radioButtonLinked;
		private Label labelTitle;
		private RadioButton radioButtonGlobal;

	}

}
