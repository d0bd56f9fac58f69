using System.Windows.Forms;
using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppPlatform.Hipi;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.FittingApp.Fentanix
{
	partial class MicAttenuationControl
	{
		private System.ComponentModel.Container components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MicAttenuationControl));
			this.panelMicAttenuation = new ZalleRo.AppPlatform.Gui.Panel();
			this.sideSelector1 = new SideSelector();
			this.label1 = new System.Windows.Forms.Label();
			this.modControl = new ModifierControl();
			this.panelMicAttenuation.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelMicAttenuation
			// 
			this.panelMicAttenuation.Controls.Add(this.sideSelector1);
			this.panelMicAttenuation.Controls.Add(this.modControl);
			this.panelMicAttenuation.Controls.Add(this.label1);
			resources.ApplyResources(this.panelMicAttenuation, "panelMicAttenuation");
			this.panelMicAttenuation.Name = "panelMicAttenuation";
			// 
			// sideSelector1
			// 
			resources.ApplyResources(this.sideSelector1, "sideSelector1");
			this.sideSelector1.Name = "sideSelector1";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// modControl
			// 
			resources.ApplyResources(this.modControl, "modControl");
			this.modControl.BottomEnabled = true;
			this.modControl.LabelBottom = "Value";
			this.modControl.LabelTop = "Label";
			this.modControl.Name = "modControl";
			this.modControl.TopEnabled = true;
			// 
			// MicAttenuationControl
			// 
			this.Controls.Add(this.panelMicAttenuation);
			this.Name = "MicAttenuationControl";
			resources.ApplyResources(this, "$this");
			this.panelMicAttenuation.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private ZalleRo.AppPlatform.Gui.Panel panelMicAttenuation;
		private System.Windows.Forms.Label label1;
		private ModifierControl modControl;
		private SideSelector sideSelector1;
	}
}
