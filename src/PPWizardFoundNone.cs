/*
 * A wizard screen whose overrides give the next button a retry text key and send it back to the
 * Searching screen, with a welcome picture as its status image.
 */
using System.ComponentModel;

using System.Windows.Forms;
using ZalleRo.AppPlatform.PropertyProgram;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;

namespace ZalleRo.FittingApp.Fentanix
{
	public class PPWizardFoundNone : PPWizardBaseControl
	{
		private System.ComponentModel.IContainer components;
		private ZalleRo.AppPlatform.Gui.Label label2;
		private ZalleRo.AppPlatform.Gui.Label label3;

		public PPWizardFoundNone()
		{
			InitializeComponent();
		}

		protected override string GetButtonNextText()
		{
			return "Text.Retry";
		}

		protected override PropertyProgramScreens GetButtonNextScreen()
		{
			return (PropertyProgramScreens.Searching);
		}

		protected override string GetPictureResource()
		{
			return ("WFD_Welcome.png");
		}
		
		/// <summary>
		/// Only an explicit dispose releases the designer container, but the base call always runs
		/// so the inherited control cleans up too.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PPWizardFoundNone));
			this.label2 = new ZalleRo.AppPlatform.Gui.Label();
			this.label3 = new ZalleRo.AppPlatform.Gui.Label();
			this.SuspendLayout();
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.FontStyle = System.Drawing.FontStyle.Bold;
			this.label3.Name = "label3";
			// 
			// PPWizardFoundNone
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label3);
			this.Name = "PPWizardFoundNone";
			this.ResumeLayout(false);

		}
	}
}
