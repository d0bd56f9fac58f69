/*
 * Defines the base page for a wizard hosted elsewhere. Each page exposes its next and quit button
 * settings and its picture through public read-only properties, and each property simply calls a
 * protected virtual Get method, so subclasses change a page by overriding those methods. The host
 * assigns Model and Exchange, which the subclasses read, and calls Init and DeInit around showing
 * the page. A page can raise AutoContinue through DoAutoContinue to ask the host to move on
 * without a button click.
 */
namespace ZalleRo.FittingApp.Fentanix
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using ZalleRo.AppFramework;
    using ZalleRo.AppPlatform.Gui;
    using ZalleRo.AppPlatform.PropertyProgram;

    public class PPWizardBaseControl : UserControl
    {
        // Events
        public delegate void AutoContinueEventHandler(object sender, EventArgs e);

        /// <summary>
        /// Raised only through DoAutoContinue; the sender is the page itself.
        /// </summary>
        public event AutoContinueEventHandler AutoContinue;

        // Fields
        private IContainer components;
        /// <summary>
        /// Shared wizard data set by the host; subclasses read it in Init, so it must be assigned
        /// before Init runs.
        /// </summary>
        private PPWizardExchange _exchange;
        /// <summary>
        /// Used by HasWFD for device detection; it must be assigned before HasWFD is called.
        /// </summary>
        private IPropertyProgramModel _model;

        // Methods
        public PPWizardBaseControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only logs the call; overrides release page-specific state here.
        /// </summary>
        internal virtual void DeInit()
        {
            IpfgFittingLogging.FALogHelper.TraceCommand(this, "DeInit", this);
        }

        protected void DoAutoContinue()
        {
            // With no subscribers the event is null, so the check avoids a NullReferenceException.
            if (AutoContinue != null)
            {
                AutoContinue(this, new EventArgs());
            }
        }

        /// <summary>
        /// Builds the image key by prefixing the name, so "WFD.png" is looked up as
        /// "WFDPairingWizard.WFD.png"; a null or empty name returns null without any lookup.
        /// </summary>
        protected Image GetPicture(string name)
        {
            Image image = null;
            if (!string.IsNullOrEmpty(name))
            {
                image = GuiTools.GetImage("WFDPairingWizard." + name);
            }
            return image;
        }

        /// <summary>
        /// Default caption string for the next button; pages override it.
        /// </summary>
        protected virtual string GetButtonNextText()
        {
            return "Text.Continue";
        }

        /// <summary>
        /// None is the default target; pages that move to a fixed screen override this method, as
        /// the failure page does with Searching.
        /// </summary>
        protected virtual PropertyProgramScreens GetButtonNextScreen()
        {
            return PropertyProgramScreens.None;
        }

        protected virtual bool GetButtonNextEnabled()
        {
            return true;
        }

        protected virtual bool GetButtonQuitEnabled()
        {
            return true;
        }

        protected virtual string GetButtonQuitText()
        {
            return "Text.Cancel";
        }

        protected virtual string GetPictureResource()
        {
            return "WFD.png";
        }

        /// <summary>
        /// With usb true, the result is true when at least one USB fitting device is detected;
        /// otherwise it is true when a Bluetooth device is currently selected.
        /// </summary>
        protected bool HasWFD(bool usb)
        {
            if (usb)
            {
                IWirelessFittingDevice[] devices = Model.DetectFittingDevices(PhysicalInterface.USB);
                return (devices.Length > 0);
            }
            IWirelessFittingDevice fittingDevice = Model.GetSelectedWirelessFittingDevice(PhysicalInterface.Bluetooth);
            return (fittingDevice != null);
        }

        /// <summary>
        /// Empty by default; pages fill their controls here from Model and Exchange.
        /// </summary>
        internal virtual void Init()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(PPWizardBaseControl));
            SuspendLayout();
            manager.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Name = "PPWizardBaseControl";
            ResumeLayout(false);
        }

        // Properties
        public bool ButtonNextEnabled
        {
            get
            {
                return GetButtonNextEnabled();
            }
        }

        public string ButtonNextText
        {
            get
            {
                return GetButtonNextText();
            }
        }

        public PropertyProgramScreens ButtonNextScreen
        {
            get
            {
                return GetButtonNextScreen();
            }
        }

        public bool ButtonQuitEnabled
        {
            get
            {
                return GetButtonQuitEnabled();
            }
        }

        public string ButtonQuitText
        {
            get
            {
                return GetButtonQuitText();
            }
        }

        /// <summary>
        /// Evaluated on each read: it resolves the overridable resource name through GetPicture, so
        /// it is null when that name is empty.
        /// </summary>
        public Image PictureResource
        {
            get
            {
                return GetPicture(GetPictureResource());
            }
        }

        public IPropertyProgramModel Model
        {
            get
            {
                return _model;
            }
            set
            {
                _model = value;
            }
        }

        public PPWizardExchange Exchange
        {
            get
            {
                return _exchange;
            }
            set
            {
                _exchange = value;
            }
        }
    }
}
