using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZalleRo.FittingApp.Fentanix.IpfgForms.Accessory
{
	/// <summary>
	/// Shown instead of the shell colours for the receiver-in-canal family, whose colour is chosen
	/// on the instrument itself: tells the user where to choose it.
	/// </summary>
	public class AudeoIntroColorControl : UserControl
	{
		#region Controls

		private Label labelIntro;

		#endregion

		public AudeoIntroColorControl()
		{
			InitializeComponent();
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.labelIntro = new Label();
			this.SuspendLayout();
			//
			// labelIntro
			//
			this.labelIntro.Dock = DockStyle.Fill;
			this.labelIntro.Name = "labelIntro";
			this.labelIntro.Padding = new Padding(12);
			this.labelIntro.Text = GuiStrings.GetString("Accessories.AudeoIntroColor.Text");
			//
			// AudeoIntroColorControl
			//
			this.Controls.Add(this.labelIntro);
			this.Name = "AudeoIntroColorControl";
			this.Size = new Size(672, 322);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
