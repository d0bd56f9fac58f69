/*
 * Builds a warning dialog from the form's resources. InitializeComponent puts two labels and a
 * picture into a group box and adds one OK button to the button panel inherited from the base
 * dialog; texts, images and layout all come from the resource file.
 */
namespace ZalleRo.FittingApp.Fentanix
{
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
    using ZalleRo.AppPlatform.Gui;

	/// <summary>
	/// Warning dialog with an OK button.
	/// </summary>
	public class FormWWPWarning : FormDialogBase
	{
        /// <summary>
        /// The only button. Its DialogResult is OK, so clicking it closes the dialog with that
        /// result when it is shown modally.
        /// </summary>
        private ZalleRo.AppPlatform.Gui.Button button2;
        private System.ComponentModel.Container components;
        private ZalleRo.AppPlatform.Gui.GroupBox groupBox1;
        private ZalleRo.AppPlatform.Gui.Label label1;
        private ZalleRo.AppPlatform.Gui.Label label2;
        internal ZalleRo.AppPlatform.Gui.PictureBox pictureBoxWWPLeft;

        public FormWWPWarning()
		{
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();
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
		/// Required method for the  Designer support - do not
		/// modify the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormWWPWarning));
            this.button2 = new ZalleRo.AppPlatform.Gui.Button();
            this.pictureBoxWWPLeft = new ZalleRo.AppPlatform.Gui.PictureBox();
            this.groupBox1 = new ZalleRo.AppPlatform.Gui.GroupBox();
            this.label1 = new ZalleRo.AppPlatform.Gui.Label();
            this.label2 = new ZalleRo.AppPlatform.Gui.Label();
            this.panelDialogButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWWPLeft)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelDialogButtons
            // 
            this.panelDialogButtons.Controls.Add(this.button2);
            resources.ApplyResources(this.panelDialogButtons, "panelDialogButtons");
            this.panelDialogButtons.Controls.SetChildIndex(this.button2, 0);
            // 
            // button2
            // 
            this.button2.BorderSize = 3;
            this.button2.BuddyButton = null;
            this.button2.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            // 
            // pictureBoxWWPLeft
            // 
            resources.ApplyResources(this.pictureBoxWWPLeft, "pictureBoxWWPLeft");
            this.pictureBoxWWPLeft.Name = "pictureBoxWWPLeft";
            this.pictureBoxWWPLeft.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.BorderSize = 2;
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.pictureBoxWWPLeft);
            this.groupBox1.Controls.Add(this.label2);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.FontSize = ZalleRo.AppPlatform.Gui.FontSize.Label2;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            this.label2.FontSize = ZalleRo.AppPlatform.Gui.FontSize.Label2;
            this.label2.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // FormWWPWarning
            // 
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBox1);
            this.Name = "FormWWPWarning";
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.panelDialogButtons, 0);
            this.panelDialogButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWWPLeft)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

	}
}
