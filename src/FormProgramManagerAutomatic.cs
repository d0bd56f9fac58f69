/*
 * A small dialog that hosts an AutopilotControl. The control is initialised right after
 * InitializeComponent, under a wait cursor. Its only button, buttonOK, returns DialogResult.Yes
 * and is both the accept and the cancel button, so Enter, Esc and a click all close the dialog
 * with Yes.
 */
using System.ComponentModel;
using System.Windows.Forms;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using System.Drawing;
using ZalleRo.AppFramework.GUIResource;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;

namespace ZalleRo.FittingApp.Fentanix
{
    [EventsCaptureFiltering (ExtProviders=true)]
	public class FormProgramManagerAutomatic : FormDialogBase
	{
		private System.ComponentModel.IContainer components;
		private ZalleRo.AppPlatform.Gui.Button buttonOK;
		private ZalleRo.AppPlatform.Gui.Label labelAuto;
		private ImageList imageListAuto;
		private AutopilotControl autopilotControl;
		private ImageList imageListSoundManager;

		public FormProgramManagerAutomatic()
		{
			using (AppCursor.Wait())
			{
				InitializeComponent();

				Init();
			}
		}

		/// <summary>
		/// The control is initialised only after the designer has created and sized it.
		/// </summary>
		private void Init()
		{
			autopilotControl.Initialize();
		}


		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormProgramManagerAutomatic));
			this.buttonOK = new ZalleRo.AppPlatform.Gui.Button();
			this.imageListSoundManager = new System.Windows.Forms.ImageList(this.components);
			this.labelAuto = new ZalleRo.AppPlatform.Gui.Label();
			this.imageListAuto = new System.Windows.Forms.ImageList(this.components);
			this.autopilotControl = new ZalleRo.FittingApp.Fentanix.AutopilotControl();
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
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.Yes;
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.UseVisualStyleBackColor = true;
			// 
			// imageListSoundManager
			// 
			this.imageListSoundManager.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListSoundManager.ImageStream")));
			this.imageListSoundManager.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListSoundManager.Images.SetKeyName(0, "SoundManager.png");
			// 
			// labelAuto
			// 
			resources.ApplyResources(this.labelAuto, "labelAuto");
			this.labelAuto.ImageList = this.imageListAuto;
			this.labelAuto.Name = "labelAuto";
			// 
			// imageListAuto
			// 
			this.imageListAuto.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListAuto.ImageStream")));
			this.imageListAuto.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListAuto.Images.SetKeyName(0, "Selector_Auto.png");
			// 
			// autopilotControl
			// 
			resources.ApplyResources(this.autopilotControl, "autopilotControl");
			this.autopilotControl.MaximumSize = new System.Drawing.Size(341, 112);
			this.autopilotControl.MinimumSize = new System.Drawing.Size(341, 112);
			this.autopilotControl.Name = "autopilotControl";
			// 
			// FormProgramManagerAutomatic
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
			this.Controls.Add(this.autopilotControl);
			this.Controls.Add(this.labelAuto);
			this.Name = "FormProgramManagerAutomatic";
			this.Controls.SetChildIndex(this.labelAuto, 0);
			this.Controls.SetChildIndex(this.autopilotControl, 0);
			this.Controls.SetChildIndex(this.panelDialogButtons, 0);
			this.panelDialogButtons.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
