/*
 * Hosts the wizard as one dialog that swaps a single screen control at a time into its panel.
 * InitializeControls disposes the old control, redirects some screens after asking the model about
 * Bluetooth support and devices, then builds the new control, hands it the shared exchange and
 * model and calls its Init. The next button and the AutoContinue event move to whatever screen the
 * control names; closing passes the exchange's result out as the dialog result.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using ZalleRo.AppPlatform.PropertyProgram;

namespace ZalleRo.FittingApp.Fentanix
{
	public class PPWizardMainForm : FormDialogBase
	{
		private IPropertyProgramModel _model;
		/// <summary>
		/// Every screen gets this same instance, so a result set by one screen survives later
		/// screen changes and is read back on close.
		/// </summary>
		private PPWizardExchange _exchange = new PPWizardExchange();
		SizeF _factor = new System.Drawing.SizeF(1,1); 

		private PropertyProgramScreens _currentScreen;
		private PPWizardBaseControl _currentScreenControl = null;
		
		private System.ComponentModel.IContainer components;
		private ZalleRo.AppPlatform.Gui.Button buttonClose;
		private ZalleRo.AppPlatform.Gui.Button buttonNext;
		private ZalleRo.AppPlatform.Gui.Panel panelMain;
		private ZalleRo.AppPlatform.Gui.Label labelInfo2;
		private ZalleRo.AppPlatform.Gui.Label labelInfo1;
		private ZalleRo.AppPlatform.Gui.Panel panelControl;
		private ZalleRo.AppPlatform.Gui.PictureBox pictureBoxStatus;
		
		public PPWizardMainForm()
		{
			InitializeComponent();
		}

		public PPWizardMainForm(IPropertyProgramModel model) : this(model, false)
		{
		}

		public PPWizardMainForm(IPropertyProgramModel model, bool startFromBeginning)
		{
			InitializeComponent();
			_model = model;
			// Starting at CheckBT lets InitializeControls redirect at once to PairingExists or
			// Searching when Bluetooth is supported.
			_currentScreen = (startFromBeginning ? PropertyProgramScreens.Selection : PropertyProgramScreens.CheckBT);
			InitializeControls();
		}

		protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
		{
			base.ScaleControl (factor, specified);
			_factor = factor;
		}

		private bool DoBluetoothExists()
		{
			PhysicalInterface physicInterfaces = _model.SupportedPhysicalInterfaces;
			return ((physicInterfaces & PhysicalInterface.Bluetooth) != 0);
		}

		/// <summary>
		/// Asks for USB devices when usb is true, otherwise for paired Bluetooth devices; any
		/// exception counts as no device.
		/// </summary>
		protected bool HasWFD(bool usb)
		{
			try 
			{
                IWirelessFittingDevice[] deviceList;
				if (usb)
					deviceList = _model.DetectFittingDevices(PhysicalInterface.USB);
				else
					deviceList = _model.GetAllPairedBTFittingDevices();
				return (deviceList.Length > 0);
			}
			catch 
			{
				return false;
			}
		}

		private void DeinitializeControl()
		{
			// Lets the old screen run DeInit before it is disposed, and clears the field so a
			// repeated call does nothing.
			if(_currentScreenControl != null)
			{
				this.Controls.Remove(_currentScreenControl);
				_currentScreenControl.DeInit();
				_currentScreenControl.Dispose();
				_currentScreenControl = null;
			}
		}

		private void InitializeControls()
		{
			panelMain.Cursor = Cursors.Default;
			DeinitializeControl();
			
			// USBDone falls back to USBRetry when no USB device is found; CheckBT with Bluetooth
			// goes to PairingExists if a paired device exists, else to Searching, and stays put
			// without Bluetooth; Searching without Bluetooth goes back to CheckBT.
			if(_currentScreen == PropertyProgramScreens.USBDone)
				_currentScreen = (HasWFD(true) ? _currentScreen : PropertyProgramScreens.USBRetry);
			else if(_currentScreen == PropertyProgramScreens.CheckBT)
			{
				if (DoBluetoothExists())
					_currentScreen = (HasWFD(false) ? PropertyProgramScreens.PairingExists : PropertyProgramScreens.Searching);
			}
			else if ((_currentScreen == PropertyProgramScreens.Searching) && (!DoBluetoothExists()))
				_currentScreen = PropertyProgramScreens.CheckBT;
				
			// Relies on enum order: screens below CheckBT get the plain caption key, CheckBT and
			// later ones the Bluetooth caption key.
			String caption = ((_currentScreen < PropertyProgramScreens.CheckBT) ? "Caption.iCubeWizard" : "Caption.iCubeWizardBT");
			this.Text = GuiStrings.GetString(caption);

			// None leaves the field null, so the panel stays empty and none of the setup below
			// runs.
			switch(_currentScreen)
			{
				case PropertyProgramScreens.Selection: _currentScreenControl = new PPWizardSelection(); break;
				case PropertyProgramScreens.USBInfo: _currentScreenControl = new PPWizardUSBInfo(); break;
				case PropertyProgramScreens.USBRetry: _currentScreenControl = new PPWizardUSBRetry(); break;
				case PropertyProgramScreens.USBDone: _currentScreenControl = new PPWizardUSBDone(); break;
				case PropertyProgramScreens.CheckBT: _currentScreenControl = new PPWizardCheckBT(); break;
				case PropertyProgramScreens.Welcome: _currentScreenControl = new PPWizardWelcome(); break;
				case PropertyProgramScreens.Searching: 
					// Searching and PairingExists can move on by themselves through AutoContinue;
					// the wait cursor set here is reset by the next InitializeControls call.
					_currentScreenControl = new PPWizardSearching(); 
					((PPWizardSearching)_currentScreenControl).AutoContinue += new PPWizardBaseControl.AutoContinueEventHandler(AutoContinueEvent);
					panelMain.Cursor = Cursors.WaitCursor; 
					break;
				case PropertyProgramScreens.FoundNone: _currentScreenControl = new PPWizardFoundNone(); break;
				case PropertyProgramScreens.FoundMany: _currentScreenControl = new PPWizardFoundMany(); break;
				case PropertyProgramScreens.FoundOne: _currentScreenControl = new PPWizardFoundOne(); break;
				case PropertyProgramScreens.PairingExists: _currentScreenControl = new PPWizardPairingExists(); 
					((PPWizardPairingExists)_currentScreenControl).AutoContinue += new PPWizardBaseControl.AutoContinueEventHandler(AutoContinueEvent);
					break;
				case PropertyProgramScreens.FoundFailed: _currentScreenControl = new PPWizardFoundFailed(); break;
				case PropertyProgramScreens.None: break;
			}

			if(_currentScreenControl != null)
			{
				// Exchange and Model must be set before adding control.
				// The control can use them in its Init() function.
				_currentScreenControl.Exchange = _exchange;
				_currentScreenControl.Model = _model;

				// Scaling with the recorded factor makes a control created after the form was
				// scaled match the rest of the form.
				_currentScreenControl.Scale(_factor);
				_currentScreenControl.Dock = DockStyle.Fill;
				panelControl.Controls.Add(_currentScreenControl);
			
				// Call after Control has been added because Init() can cause a redraw of the form
				_currentScreenControl.Init();

				// Add after Control has been added because it can check the _exchange for something
				buttonNext.Enabled = _currentScreenControl.ButtonNextEnabled;
				buttonNext.Text = GuiStrings.GetString(_currentScreenControl.ButtonNextText);
				buttonClose.Enabled = _currentScreenControl.ButtonQuitEnabled;
				buttonClose.Text = GuiStrings.GetString(_currentScreenControl.ButtonQuitText);

				// The USB info and retry screens hide the status picture; other screens show their
				// own picture resource.
				bool usbScreen = (_currentScreen == PropertyProgramScreens.USBInfo || _currentScreen == PropertyProgramScreens.USBRetry);
				if(usbScreen)
					pictureBoxStatus.Visible = false;
				else
				{
					pictureBoxStatus.Image = _currentScreenControl.PictureResource;
					pictureBoxStatus.Visible = true;
				}

				bool infoVisible = (_currentScreen == PropertyProgramScreens.Welcome || _currentScreen == PropertyProgramScreens.FoundNone);

				labelInfo1.Visible = infoVisible;
				labelInfo2.Visible = infoVisible;
			}
		}

		private void buttonNext_Click(object sender, System.EventArgs e)
		{
			_currentScreen = _currentScreenControl.ButtonNextScreen;
			InitializeControls();
		}

		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			DeinitializeControl();
			// The result is whatever the exchange holds, for example OK once a single device has
			// been confirmed.
			DialogResult = _exchange.Result;
			Close();
		}

		private void AutoContinueEvent(Object sender, EventArgs e)
		{
			// Takes the same transition as the next button, triggered by the screen itself instead
			// of a click.
			_currentScreen = _currentScreenControl.ButtonNextScreen;
			InitializeControls();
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PPWizardMainForm));
			this.buttonClose = new ZalleRo.AppPlatform.Gui.Button();
			this.buttonNext = new ZalleRo.AppPlatform.Gui.Button();
			this.panelMain = new ZalleRo.AppPlatform.Gui.Panel();
			this.labelInfo2 = new ZalleRo.AppPlatform.Gui.Label();
			this.labelInfo1 = new ZalleRo.AppPlatform.Gui.Label();
			this.panelControl = new ZalleRo.AppPlatform.Gui.Panel();
			this.pictureBoxStatus = new ZalleRo.AppPlatform.Gui.PictureBox();
			this.panelDialogButtons.SuspendLayout();
			this.panelMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxStatus)).BeginInit();
			this.SuspendLayout();
			// 
			// panelDialogButtons
			// 
			this.panelDialogButtons.Controls.Add(this.buttonClose);
			this.panelDialogButtons.Controls.Add(this.buttonNext);
			resources.ApplyResources(this.panelDialogButtons, "panelDialogButtons");
			this.panelDialogButtons.Controls.SetChildIndex(this.buttonNext, 0);
			this.panelDialogButtons.Controls.SetChildIndex(this.buttonClose, 0);
			// 
			// buttonClose
			// 
			resources.ApplyResources(this.buttonClose, "buttonClose");
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.UseVisualStyleBackColor = true;
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// buttonNext
			// 
			resources.ApplyResources(this.buttonNext, "buttonNext");
			this.buttonNext.Name = "buttonNext";
			this.buttonNext.UseVisualStyleBackColor = true;
			this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
			// 
			// panelMain
			// 
			this.panelMain.Controls.Add(this.labelInfo2);
			this.panelMain.Controls.Add(this.labelInfo1);
			this.panelMain.Controls.Add(this.panelControl);
			this.panelMain.Controls.Add(this.pictureBoxStatus);
			resources.ApplyResources(this.panelMain, "panelMain");
			this.panelMain.Name = "panelMain";
			this.panelMain.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.None;
			// 
			// labelInfo2
			// 
			this.labelInfo2.FontStyle = System.Drawing.FontStyle.Bold;
			this.labelInfo2.Image = null;
			resources.ApplyResources(this.labelInfo2, "labelInfo2");
			this.labelInfo2.Name = "labelInfo2";
			// 
			// labelInfo1
			// 
			this.labelInfo1.FontStyle = System.Drawing.FontStyle.Bold;
			this.labelInfo1.Image = null;
			resources.ApplyResources(this.labelInfo1, "labelInfo1");
			this.labelInfo1.Name = "labelInfo1";
			// 
			// panelControl
			// 
			resources.ApplyResources(this.panelControl, "panelControl");
			this.panelControl.Name = "panelControl";
			this.panelControl.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.None;
			// 
			// pictureBoxStatus
			// 
			this.pictureBoxStatus.BackColor = System.Drawing.Color.WhiteSmoke;
			resources.ApplyResources(this.pictureBoxStatus, "pictureBoxStatus");
			this.pictureBoxStatus.Name = "pictureBoxStatus";
			this.pictureBoxStatus.TabStop = false;
			// 
			// PPWizardMainForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.panelMain);
			this.Name = "PPWizardMainForm";
			this.Controls.SetChildIndex(this.panelDialogButtons, 0);
			this.Controls.SetChildIndex(this.panelMain, 0);
			this.panelDialogButtons.ResumeLayout(false);
			this.panelMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxStatus)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
