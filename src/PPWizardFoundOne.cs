/*
 * Confirms a single found wireless fitting device. When the main form calls Init, the screen takes
 * the first device from the shared exchange, selects it in the model, shows its unique id, logs
 * its status and marks the wizard result OK. Its overrides give the quit button a finish text key
 * and send the next button, with a back text key, to the PairingExists screen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

using System.Windows.Forms;
using ZalleRo.AppPlatform.PropertyProgram;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;

namespace ZalleRo.FittingApp.Fentanix
{
	public class PPWizardFoundOne : PPWizardBaseControl
	{
		private System.ComponentModel.IContainer components;
		private ZalleRo.AppPlatform.Gui.Label label2;
		private ZalleRo.AppPlatform.Gui.Label label3;
		private ZalleRo.AppPlatform.Gui.Panel panel1;
		private ZalleRo.AppPlatform.Gui.Label label6;
		private ZalleRo.AppPlatform.Gui.Label labelSerial;

		public PPWizardFoundOne()
		{
			InitializeComponent();
		}

		protected override string GetButtonQuitText()
		{
			return "Text.Finish";
		}

		protected override string GetButtonNextText()
		{
			return "Text.Back";
		}

		protected override PropertyProgramScreens GetButtonNextScreen()
		{
			return (PropertyProgramScreens.PairingExists);
		}

		protected override string GetPictureResource()
		{
			return ("SearchWFD_Active.png");
		}

		internal override void Init()
		{
			try
			{
				// Uses the first entry of the shared device list; an empty list throws here and
				// lands in the catch.
				IWirelessFittingDevice wfd = Exchange.DeviceList[0];

				Model.SelectWirelessFittingDevice(wfd);
				labelSerial.Text = wfd.UniqueId;

				IDictionary<string, object> parameterList = new Dictionary<string, object>();
				parameterList.Add("Type", wfd.Type);
				parameterList.Add("SerialNumber", wfd.UniqueId);
				parameterList.Add("Version", wfd.CurrentVersion);
				// Logs the device's type, serial number and version as a WfdStatus trace.
				FALogHelper.TraceCommand(this, "WfdStatus", null, parameterList);

				// The main form copies this result into its DialogResult on close; the exit code
				// is set to 1 alongside it.
				Exchange.Result = DialogResult.OK;
				Environment.ExitCode = 1;
			}
			catch (Exception ex)
			{
				// A failure at any step skips the remaining steps, so the result and exit code
				// stay as they were.
				MessageBox.Show(ex.Message);
			}
		}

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PPWizardFoundOne));
			this.label2 = new ZalleRo.AppPlatform.Gui.Label();
			this.label3 = new ZalleRo.AppPlatform.Gui.Label();
			this.panel1 = new ZalleRo.AppPlatform.Gui.Panel();
			this.labelSerial = new ZalleRo.AppPlatform.Gui.Label();
			this.label6 = new ZalleRo.AppPlatform.Gui.Label();
			this.panel1.SuspendLayout();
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
			this.label3.Name = "label3";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.labelSerial);
			this.panel1.Controls.Add(this.label6);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			this.panel1.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.None;
			// 
			// labelSerial
			// 
			this.labelSerial.FontStyle = System.Drawing.FontStyle.Bold;
			resources.ApplyResources(this.labelSerial, "labelSerial");
			this.labelSerial.Name = "labelSerial";
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// PPWizardFoundOne
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.label3);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.label2);
			this.Name = "PPWizardFoundOne";
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
