/*
 * Shows a dialog with the state of the wireless fitting device (WFD): its identity, battery and
 * link image, whether the left and right HIs are reached through it, and warning text in
 * laErrorMessage. State lives in a WFDConnectionStatus snapshot that is filled in two steps.
 * GetManuallyWFDStatus reads the battery (only when forced or after an upgrade) and the last HI
 * detection result; DoUpdateStatus then reads the current device link, paints the controls and
 * builds the message. The same pair runs on load, on workflow events, on the retry timer and after
 * the Bluetooth wizard or an upgrade, and the last two set _ignoreUpdateEvent so events cannot
 * refresh in between.
 */
#region Using directives

using System.Collections.Generic;
using System;
using System.Drawing;
using System.Diagnostics;
using System.Collections;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Data;

using ZalleRo.AppFramework;
using ZalleRo.AppFramework.Utils;
using ZalleRo.AppFramework.Utils.ComponentManagement;
using ZalleRo.AppPlatform;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.IAcP;
using ZalleRo.AppPlatform.PropertyProgram;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;

using Button = ZalleRo.AppPlatform.Gui.Button;
using GroupBox = ZalleRo.AppPlatform.Gui.GroupBox;
using Label = ZalleRo.AppPlatform.Gui.Label;
using PictureBox = ZalleRo.AppPlatform.Gui.PictureBox;
using ToolBarButton = ZalleRo.AppPlatform.Gui.ToolBarButton;
using Timer = System.Windows.Forms.Timer;
using IComponent = ZalleRo.AppFramework.Utils.ComponentManagement.IComponent;

#endregion

namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// The workflow event handler added in the constructor is removed only in OnClosing, so the two
    /// must stay matched.
    /// </summary>
    public class FormWFDStatus : FormDialogBase
    {
        /// <summary>
        /// Value snapshot of the device and both HI sides; the form keeps a live instance and a
        /// copy of the last displayed one so that logging can detect changes.
        /// </summary>
        internal class WFDConnectionStatus
        {
            #region Data Members

            public string WfdType;
            public string WfdSerialNr;
            public string WfdVersion;
            public BatteryLevel WfdBattery;
            public AcDPhysIf PhysIf;
            /// <summary>
            /// Indexed by Side.IntValue of Left and Right, so those two values must be 0 and 1.
            /// NoInformation marks a side with no known fitting, and such a side never becomes
            /// Connected through SetHI(Side, bool).
            /// </summary>
            public readonly HiConnectionStatus[] HiConnStatus = new HiConnectionStatus[2];

            #endregion

            #region odczytuje informacje o komunikacji i stanie urzadzenia

            /// <summary>
            /// Starts with no HI information, empty identity strings and an unset battery; PhysIf
            /// keeps its default value.
            /// </summary>
            public WFDConnectionStatus()
            {
                HiConnStatus[Side.Left.IntValue] = HiConnectionStatus.NoInformation;
                HiConnStatus[Side.Right.IntValue] = HiConnectionStatus.NoInformation;
                WfdType = "";
                WfdSerialNr = "";
                WfdVersion = "";
                WfdBattery = BatteryLevel.NotSet;
            }

            /// <summary>
            /// Copy constructor for the previous-state snapshot; the array field is readonly, so
            /// entries are copied one by one instead of sharing the source array.
            /// </summary>
            public WFDConnectionStatus(WFDConnectionStatus other)
            {
                HiConnStatus[Side.Left.IntValue] = other.HiConnStatus[Side.Left.IntValue];
                HiConnStatus[Side.Right.IntValue] = other.HiConnStatus[Side.Right.IntValue];
                WfdType = other.WfdType;
                WfdSerialNr = other.WfdSerialNr;
                WfdVersion = other.WfdVersion;
                WfdBattery = other.WfdBattery;
                PhysIf = other.PhysIf;
            }

            /// <summary>
            /// Field-by-field value comparison; the two-argument Equals calls resolve to the static
            /// object.Equals, so strings compare by content, enums by value, and two nulls count as
            /// equal. This overloads rather than overrides object.Equals.
            /// </summary>
            public bool Equals(WFDConnectionStatus other)
            {
                if (other == null)
                    return false;

                if (!Equals(HiConnStatus[Side.Left.IntValue], other.HiConnStatus[Side.Left.IntValue]))
                    return false;
                if (!Equals(HiConnStatus[Side.Right.IntValue], other.HiConnStatus[Side.Right.IntValue]))
                    return false;
                if (!Equals(WfdType, other.WfdType))
                    return false;
                if (!Equals(WfdSerialNr, other.WfdSerialNr))
                    return false;
                if (!Equals(WfdVersion, other.WfdVersion))
                    return false;
                if (!Equals(WfdBattery, other.WfdBattery))
                    return false;
                if (!Equals(PhysIf, other.PhysIf))
                    return false;

                return true;
            }

            /// <summary>
            /// True when at least one side has a known fitting, that is, a status other than
            /// NoInformation.
            /// </summary>
            public bool HasHIInformation
            {
                get
                {
                    return
                        HiConnStatus[Side.Left.IntValue] != HiConnectionStatus.NoInformation ||
                        HiConnStatus[Side.Right.IntValue] != HiConnectionStatus.NoInformation;
                }
            }

            /// <summary>
            /// Copies identity and interface from the link. A null link clears them and sets the
            /// battery to NotSet, which in turn drops both known HI sides to NotConnected; a
            /// non-null link leaves the battery untouched.
            /// </summary>
            public void SetICube(IAccessoryLinkId device)
            {
                if (device == null)
                {
                    WfdType = "";
                    WfdSerialNr = "";
                    WfdVersion = "";
                    PhysIf = AcDPhysIf.NotSet;
                    SetBatteryLevel(BatteryLevel.NotSet);
                }
                else
                {
                    WfdType = device.Type;
                    WfdSerialNr = device.UniqueId;
                    WfdVersion = device.TypeVersion.Version;
                    PhysIf = device.PhysIf;
                }
            }

            /// <summary>
            /// An unset battery means the device is treated as unreachable, so known HI sides are
            /// downgraded to NotConnected; sides with NoInformation stay as they are.
            /// </summary>
            public void SetBatteryLevel(BatteryLevel battery)
            {
                WfdBattery = battery;
                if (WfdBattery == BatteryLevel.NotSet)
                {
                    SetHI(Side.Left, false);
                    SetHI(Side.Right, false);
                }
            }

            /// <summary>
            /// Overwrites unconditionally; this is the only way a side leaves NoInformation, used
            /// in OnLoad for sides with a current fitting.
            /// </summary>
            public void SetHI(Side s, HiConnectionStatus hiStatus)
            {
                HiConnStatus[s.IntValue] = hiStatus;
            }

            /// <summary>
            /// Changes only sides that already hold information. For example, Left = NoInformation
            /// stays NoInformation for either flag, while Left = NotConnected becomes Connected
            /// when passed true.
            /// </summary>
            public void SetHI(Side s, bool hiConnected)
            {
                if (HiConnStatus[s.IntValue] != HiConnectionStatus.NoInformation)
                    HiConnStatus[s.IntValue] = hiConnected ? HiConnectionStatus.Connected : HiConnectionStatus.NotConnected;
            }

            #endregion
        }

        /// <summary>
        /// NotConnected and Connected apply only to sides with a fitting; see SetHI(Side, bool).
        /// </summary>
        internal enum HiConnectionStatus
        {
            NoInformation, // no HI is connected to WFD 
            NotConnected,
            Connected
        }

        #region data members

        private FittingDevice _lastUsedFittingDevice = FittingDevice.None; // urzadzenie ktorego bylo uzyte do ostatniego zdejmowania parametrow
        /// <summary>
        /// Image resource names for the battery icon, ordered from lowest (index 0) to fullest
        /// (index 2); DoUpdateStatus picks one by level and formats it into an ImagesMisc path.
        /// </summary>
        private string[] _normalBattery = { "Battery1", "Battery2", "Battery3" };

        /// <summary>
        /// Same three levels, used when the link is not Bluetooth and the battery is not Full.
        /// </summary>
        private string[] _chargingBattery = { "BatteryCharging1", "BatteryCharging2", "BatteryCharging3" };

        // gdy jest dzialanie na urzadzeniu WFD - zawsze nieustawione, w przeciwnym razie
        // jest informacja o tym czy HI sa jeszcze usynchronizowane z tym WFD (lub przynajmniej udal sie odczyt...)
        private Side _remainingSides = Side.NotSet;
        // czy nastapilo wymuszenie odczytu stanu baterii i liczby HI - normalnie FALSE
        // to co przyjdzie od zdarzenia - to tylko informacje o dofitowywaniu, wlaczeniu resetu itp
        private bool _forceManualUpdate;
        /// <summary>
        /// Used to count paired Bluetooth fitting devices, to read the supported physical
        /// interfaces and to run the pairing wizard.
        /// </summary>
        private IPropertyProgramModel _model;
        /// <summary>
        /// Set after the upgrade command so the next read queries the battery again. It is cleared
        /// only when that query succeeds, so a failed read keeps forcing reads on later
        /// WFDStatusUpdate events.
        /// </summary>
        private bool _afterWFDUpgrade;

        /// <summary>
        /// True while the Bluetooth wizard or the upgrade command runs; workflow events arriving
        /// then do not refresh the dialog, although FittingDeviceStatusRequested still updates
        /// _forceManualUpdate.
        /// </summary>
        private bool _ignoreUpdateEvent;
        /// <summary>
        /// Null until the first DoUpdateStatus finishes, which makes the first refresh always log.
        /// </summary>
        private WFDConnectionStatus _WFDConnectionStatusPrev;
        /// <summary>
        /// Live snapshot mutated by OnLoad, the event handler, GetManuallyWFDStatus and
        /// DoUpdateStatus.
        /// </summary>
        private WFDConnectionStatus _WFDConnectionStatusCurrent = new WFDConnectionStatus();

        #endregion

        /// <summary>
        /// forceManualUpdate decides whether the first GetManuallyWFDStatus in OnLoad queries the
        /// battery; without it the battery stays NotSet until an event supplies one, and the WFD is
        /// shown as unsynchronized.
        /// </summary>
        public FormWFDStatus(bool forceManualUpdate)
        {
            InitializeComponent();
            CommonData.FacadeRoot.OnWorkflowToolEvent += FacadeRoot_OnWorkflowToolEvent;
            _forceManualUpdate = forceManualUpdate;
            // Fetches the model through the component manager by name and takes its
            // IPropertyProgramModel interface.
            IComponent component = CommonData.ComponentManager.GetComponent("PropertyProgramModel", "PropertyProgramModel", null, true);
            _model = component.GetInterface("IPropertyProgramModel") as IPropertyProgramModel;
        }

        /// <summary>
        /// Unsubscribes before the base closing logic runs.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            CommonData.FacadeRoot.OnWorkflowToolEvent -= FacadeRoot_OnWorkflowToolEvent;
            base.OnClosing(e);
        }
        #region Windows Form Designer generated code

        private IContainer components;

        /// <summary>
        /// Disposing the designer container also disposes timerUpdate, which was created on it, so
        /// the timer stops with the form.
        /// </summary>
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

        private GroupBox groupBox1;
        private GroupBox gbWFD;
        private Label label3;
        private PictureBox picWFDBattery;
        private Label label5;
        private Label laHILeftTitle;
        private Label laHIRightTitle;
        private Label label2;
        private Label laErrorMessage;
        private Label label4;
        private PictureBox picWFDConnection;
        private PictureBox picHILeftBattery;
        private PictureBox picHIRightBattery;
        private Label laSeparator;
        private FALogExtenderProvider faLogExtenderProvider1;
        private Button buttonClose;
        private Label laHILeftNoHI;
        private Label laHIRightNoHI;
        /// <summary>
        /// Interval is 5000 ms. DoUpdateStatus enables it when a side fitted through the WFD is not
        /// reached, and each tick disables it first.
        /// </summary>
        private Timer timerUpdate;
        private ToolBarButton buttonBluetooth;
        private Button buttonUpgrade;
        private Label laUpgradeRecommendation;

        // user interface descriptor
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormWFDStatus));
            this.gbWFD = new ZalleRo.AppPlatform.Gui.GroupBox();
            this.laSeparator = new ZalleRo.AppPlatform.Gui.Label();
            this.laUpgradeRecommendation = new ZalleRo.AppPlatform.Gui.Label();
            this.picWFDConnection = new ZalleRo.AppPlatform.Gui.PictureBox();
            this.label4 = new ZalleRo.AppPlatform.Gui.Label();
            this.picWFDBattery = new ZalleRo.AppPlatform.Gui.PictureBox();
            this.label5 = new ZalleRo.AppPlatform.Gui.Label();
            this.groupBox1 = new ZalleRo.AppPlatform.Gui.GroupBox();
            this.picHILeftBattery = new ZalleRo.AppPlatform.Gui.PictureBox();
            this.picHIRightBattery = new ZalleRo.AppPlatform.Gui.PictureBox();
            this.laHILeftTitle = new ZalleRo.AppPlatform.Gui.Label();
            this.laHIRightTitle = new ZalleRo.AppPlatform.Gui.Label();
            this.label3 = new ZalleRo.AppPlatform.Gui.Label();
            this.label2 = new ZalleRo.AppPlatform.Gui.Label();
            this.laHILeftNoHI = new ZalleRo.AppPlatform.Gui.Label();
            this.laHIRightNoHI = new ZalleRo.AppPlatform.Gui.Label();
            this.laErrorMessage = new ZalleRo.AppPlatform.Gui.Label();
            this.faLogExtenderProvider1 = new ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.FALogExtenderProvider();
            this.buttonClose = new ZalleRo.AppPlatform.Gui.Button();
            this.buttonBluetooth = new ZalleRo.AppPlatform.Gui.ToolBarButton();
            this.buttonUpgrade = new ZalleRo.AppPlatform.Gui.Button();
            this.timerUpdate = new System.Windows.Forms.Timer(this.components);
            this.panelDialogButtons.SuspendLayout();
            this.gbWFD.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picWFDConnection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picWFDBattery)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picHILeftBattery)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHIRightBattery)).BeginInit();
            this.SuspendLayout();
            // 
            // panelDialogButtons
            // 
            this.panelDialogButtons.Controls.Add(this.buttonUpgrade);
            this.panelDialogButtons.Controls.Add(this.buttonBluetooth);
            this.panelDialogButtons.Controls.Add(this.buttonClose);
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonClose, 0);
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonBluetooth, 0);
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonUpgrade, 0);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.panelDialogButtons, null);
            resources.ApplyResources(this.panelDialogButtons, "panelDialogButtons");
            // 
            // gbWFD
            // 
            resources.ApplyResources(this.gbWFD, "gbWFD");
            this.gbWFD.BorderSize = 1;
            this.gbWFD.Controls.Add(this.laSeparator);
            this.gbWFD.Controls.Add(this.laUpgradeRecommendation);
            this.gbWFD.Controls.Add(this.picWFDConnection);
            this.gbWFD.Controls.Add(this.label4);
            this.gbWFD.Controls.Add(this.picWFDBattery);
            this.gbWFD.Controls.Add(this.label5);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.gbWFD, null);
            this.gbWFD.Name = "gbWFD";
            this.gbWFD.TabStop = false;
            // 
            // laSeparator
            // 
            resources.ApplyResources(this.laSeparator, "laSeparator");
            this.laSeparator.BackColor = System.Drawing.Color.DarkGray;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.laSeparator, null);
            this.laSeparator.Image = null;
            this.laSeparator.Name = "laSeparator";
            this.laSeparator.RoundEdges = ((ZalleRo.AppPlatform.Gui.RoundEdgeStyles)(0));
            // 
            // laUpgradeRecommendation
            // 
            resources.ApplyResources(this.laUpgradeRecommendation, "laUpgradeRecommendation");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.laUpgradeRecommendation, null);
            this.laUpgradeRecommendation.Image = null;
            this.laUpgradeRecommendation.Name = "laUpgradeRecommendation";
            // 
            // picWFDConnection
            // 
            this.picWFDConnection.BackColor = System.Drawing.Color.WhiteSmoke;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.picWFDConnection, null);
            resources.ApplyResources(this.picWFDConnection, "picWFDConnection");
            this.picWFDConnection.Name = "picWFDConnection";
            this.picWFDConnection.RoundEdges = ((ZalleRo.AppPlatform.Gui.RoundEdgeStyles)(0));
            this.picWFDConnection.TabStop = false;
            // 
            // label4
            // 
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.label4, null);
            this.label4.Image = null;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // picWFDBattery
            // 
            this.picWFDBattery.BackColor = System.Drawing.Color.WhiteSmoke;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.picWFDBattery, null);
            resources.ApplyResources(this.picWFDBattery, "picWFDBattery");
            this.picWFDBattery.Name = "picWFDBattery";
            this.picWFDBattery.RoundEdges = ((ZalleRo.AppPlatform.Gui.RoundEdgeStyles)(0));
            this.picWFDBattery.TabStop = false;
            // 
            // label5
            // 
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.label5, null);
            this.label5.Image = null;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BorderSize = 1;
            this.groupBox1.Controls.Add(this.picHILeftBattery);
            this.groupBox1.Controls.Add(this.picHIRightBattery);
            this.groupBox1.Controls.Add(this.laHILeftTitle);
            this.groupBox1.Controls.Add(this.laHIRightTitle);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.laHILeftNoHI);
            this.groupBox1.Controls.Add(this.laHIRightNoHI);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.groupBox1, null);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // picHILeftBattery
            // 
            this.picHILeftBattery.BackColor = System.Drawing.Color.WhiteSmoke;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.picHILeftBattery, null);
            resources.ApplyResources(this.picHILeftBattery, "picHILeftBattery");
            this.picHILeftBattery.Name = "picHILeftBattery";
            this.picHILeftBattery.RoundEdges = ((ZalleRo.AppPlatform.Gui.RoundEdgeStyles)(0));
            this.picHILeftBattery.TabStop = false;
            // 
            // picHIRightBattery
            // 
            this.picHIRightBattery.BackColor = System.Drawing.Color.WhiteSmoke;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.picHIRightBattery, null);
            resources.ApplyResources(this.picHIRightBattery, "picHIRightBattery");
            this.picHIRightBattery.Name = "picHIRightBattery";
            this.picHIRightBattery.RoundEdges = ((ZalleRo.AppPlatform.Gui.RoundEdgeStyles)(0));
            this.picHIRightBattery.TabStop = false;
            // 
            // laHILeftTitle
            // 
            resources.ApplyResources(this.laHILeftTitle, "laHILeftTitle");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.laHILeftTitle, null);
            this.laHILeftTitle.FontStyle = System.Drawing.FontStyle.Bold;
            this.laHILeftTitle.ForeColor = System.Drawing.Color.Blue;
            this.laHILeftTitle.Image = null;
            this.laHILeftTitle.Name = "laHILeftTitle";
            // 
            // laHIRightTitle
            // 
            resources.ApplyResources(this.laHIRightTitle, "laHIRightTitle");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.laHIRightTitle, null);
            this.laHIRightTitle.FontStyle = System.Drawing.FontStyle.Bold;
            this.laHIRightTitle.ForeColor = System.Drawing.Color.Red;
            this.laHIRightTitle.Image = null;
            this.laHIRightTitle.Name = "laHIRightTitle";
            // 
            // label3
            // 
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.label3, null);
            this.label3.Image = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.label2, null);
            this.label2.Image = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // laHILeftNoHI
            // 
            resources.ApplyResources(this.laHILeftNoHI, "laHILeftNoHI");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.laHILeftNoHI, null);
            this.laHILeftNoHI.Image = null;
            this.laHILeftNoHI.Name = "laHILeftNoHI";
            // 
            // laHIRightNoHI
            // 
            resources.ApplyResources(this.laHIRightNoHI, "laHIRightNoHI");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.laHIRightNoHI, null);
            this.laHIRightNoHI.Image = null;
            this.laHIRightNoHI.Name = "laHIRightNoHI";
            // 
            // laErrorMessage
            // 
            resources.ApplyResources(this.laErrorMessage, "laErrorMessage");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.laErrorMessage, null);
            this.laErrorMessage.Image = null;
            this.laErrorMessage.Name = "laErrorMessage";
            // 
            // faLogExtenderProvider1
            // 
            this.faLogExtenderProvider1.Description = "Show status of wireless fitting device and connected HIs";
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.BorderSize = 3;
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.buttonClose, null);
            this.buttonClose.Name = "buttonClose";
            // 
            // buttonBluetooth
            // 
            this.buttonBluetooth.BackColor = System.Drawing.Color.LightGray;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.buttonBluetooth, null);
            resources.ApplyResources(this.buttonBluetooth, "buttonBluetooth");
            this.buttonBluetooth.Name = "buttonBluetooth";
            this.buttonBluetooth.TabStop = false;
            this.buttonBluetooth.Click += new System.EventHandler(this.buttonBluetooth_Click);
            // 
            // buttonUpgrade
            // 
            resources.ApplyResources(this.buttonUpgrade, "buttonUpgrade");
            this.buttonUpgrade.BorderSize = 3;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.buttonUpgrade, null);
            this.buttonUpgrade.Name = "buttonUpgrade";
            this.buttonUpgrade.Click += new System.EventHandler(this.buttonUpgrade_Click);
            // 
            // timerUpdate
            // 
            this.timerUpdate.Interval = 5000;
            this.timerUpdate.Tick += new System.EventHandler(this.timerUpdate_Tick);
            // 
            // FormWFDStatus
            // 
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CancelButton = this.buttonClose;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbWFD);
            this.Controls.Add(this.laErrorMessage);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this, null);
            this.Name = "FormWFDStatus";
            this.Controls.SetChildIndex(this.laErrorMessage, 0);
            this.Controls.SetChildIndex(this.gbWFD, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.panelDialogButtons, 0);
            this.panelDialogButtons.ResumeLayout(false);
            this.gbWFD.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picWFDConnection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picWFDBattery)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picHILeftBattery)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHIRightBattery)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Marks every side with a current fitting as NotConnected so that it carries information
        /// and can later turn Connected. A patient without fittings leaves both sides at
        /// NoInformation, and the HI controls keep their designer state.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Wait cursor during the device queries, restored in finally even if they throw.
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            try
            {
                ICurrentPatient patient = CommonData.FacadeRoot.GetPatientNode().GetCurrentPatient();
                if (patient != null && patient.HasAnyFitting)
                {
                    foreach (Side s in Side.Sides)
                    {
                        if (patient.GetCurrentFitting(s) != null)
                        {
                            _WFDConnectionStatusCurrent.SetHI(s, HiConnectionStatus.NotConnected);
                        }
                    }
                }
                GetManuallyWFDStatus();
                DoUpdateStatus();
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Called for every workflow event; only the two actions below refresh the dialog.
        /// </summary>
        protected void FacadeRoot_OnWorkflowToolEvent(object sender, WorkflowEventArgs e)
        {
            switch (e.Action)
            {
                case WorkflowEventArgs.EAction.FittingDeviceStatusRequested:
                    // Stored before the ignore check, so a request arriving during the wizard or
                    // an upgrade still decides whether later reads query the battery; a request
                    // with Side.NotSet turns forced reads off.
                    _forceManualUpdate = e.Side != Side.NotSet;
                    if (_ignoreUpdateEvent)
                        return;
                    GetManuallyWFDStatus();
                    DoUpdateStatus();
                    break;
                case WorkflowEventArgs.EAction.WFDStatusUpdate:
                    if (_ignoreUpdateEvent)
                        return;
                    // After an upgrade the event's battery value is not used and the device is
                    // queried directly. Otherwise the event value is taken as is, and a NotSet
                    // value there also resets known HI sides to NotConnected.
                    if (_afterWFDUpgrade)
                        GetManuallyWFDStatus();
                    else
                        _WFDConnectionStatusCurrent.SetBatteryLevel(e.WFDStatus.BatteryLevelWFD);
                    DoUpdateStatus();
                    break;
            }
        }

        // pobiera informacje o baterii i iloscin HI podlaczonych do WFD po 
        // zaistnieniu jednego z warunkow
        // w innym przypadku nie jest wykonywane
        private void GetManuallyWFDStatus()
        {
            // The battery is left untouched unless forced or after an upgrade; a query that throws
            // is treated as an unreachable device (NotSet).
            BatteryLevel battery = BatteryLevel.NotSet;
            if (_forceManualUpdate || _afterWFDUpgrade)
            {
                try
                {
                    battery = HiTools.GetFitDevBatteryLevel(FittingDevice.WFD);
                    _afterWFDUpgrade = false;
                }
                catch
                {
                    battery = BatteryLevel.NotSet;
                }
                _WFDConnectionStatusCurrent.SetBatteryLevel(battery);
            }

            // Every known side is reset to NotConnected first, so only sides confirmed by the
            // detection result below end up Connected.
            _WFDConnectionStatusCurrent.SetHI(Side.Left, false);
            _WFDConnectionStatusCurrent.SetHI(Side.Right, false);

            // Without a battery level the detection result is not read, so _lastUsedFittingDevice
            // keeps its earlier value.
            if (_WFDConnectionStatusCurrent.WfdBattery != BatteryLevel.NotSet)
            {
                DetectionResult result = CommonData.HiNode.GetDetectionResult();
                if (result != null)
                {
                    _lastUsedFittingDevice = result.LastDevice;
                    // Only a detection made through the WFD marks sides. A side counts as
                    // connected unless its DetailedSituationID entry is HINotWorking, and sides
                    // without a fitting stay NoInformation because SetHI(Side, bool) skips them.
                    if (result.Device == FittingDevice.WFD && result.Side != Side.NotSet)
                    {
                        foreach (Side side in result.Side)
                            _WFDConnectionStatusCurrent.SetHI(side, result.DetailedSituationID[side.IntValue] != DetailedSituation.HINotWorking);
                    }
                }
            }
        }

        // wyswietla aktualny stan WFD oraz podlaczonych HI
        // NIE uaktualnia flagi _forceManualUpdate, gdyz nie wie czy jest wymusenie, czy nie
        private void DoUpdateStatus()
        {
            // remark collects every warning line and ends up in laErrorMessage. isNormal stays
            // true when no link is found and is false when the link's interface is not Bluetooth.
            StringBuilder remark = new StringBuilder();
            bool isNormal = true;

            gbWFD.Text = GuiStrings.GetString("WFD");
            AccTypeVersion typeVersion;
            AcPAccessoryLinkId wfdLinkId = null;
            try
            {
                // A failure here is only traced; the method then continues with wfdLinkId null, no
                // upgrade proposal and the identity left from the previous refresh.
                wfdLinkId = CommonData.FacadeRoot.GetCurrentUsedWFD(out typeVersion);
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.Message);
            }
            bool updateProposed = false;
            if (wfdLinkId != null)
            {
                updateProposed = wfdLinkId.IsUpdateProposed();
                isNormal = wfdLinkId.PhysIf == AcDPhysIf.Bluetooth;
                // The serial number is appended to the title only when more than one Bluetooth
                // fitting device is paired.
                if (_model.GetAllPairedBTFittingDevices().Length > 1)
                {
                    gbWFD.Text += string.Format(" - {0}:{1}", GuiStrings.GetString("Report.SerialNumber"), wfdLinkId.UniqueId);
                }
                _WFDConnectionStatusCurrent.SetICube(wfdLinkId);
            }

            // For the rest of this method the battery icon serves as the reachability test. A set
            // level shows the synchronized link image, while NotSet shows the unsynchronized one
            // and suppresses the HI synchronized images and the lost-connection messages.
            picWFDBattery.Visible = !(_WFDConnectionStatusCurrent.WfdBattery == BatteryLevel.NotSet);
            if (picWFDBattery.Visible)
            {
                // use animated icons for iCube
                string[] batteryLevel = isNormal || _WFDConnectionStatusCurrent.WfdBattery == BatteryLevel.Full ? _normalBattery : _chargingBattery;
                string imageName = batteryLevel[0];
                // For example, a Bluetooth link with Medium picks index 2 of the normal set
                // (Battery3), and a non-Bluetooth link with TextLow picks index 0 of the charging
                // set (BatteryCharging1).
                switch (_WFDConnectionStatusCurrent.WfdBattery)
                {
                    case BatteryLevel.Full:
                    case BatteryLevel.Medium:
                    case BatteryLevel.TextFull:
                        imageName = batteryLevel[2];
                        break;
                    case BatteryLevel.TextHigh:
                    case BatteryLevel.VeryLow:
                        imageName = batteryLevel[1];
                        break;
                    case BatteryLevel.TextLow:
                    case BatteryLevel.TextExtLow:
                        imageName = batteryLevel[0];
                        break;
                    case BatteryLevel.Empty:
                    // Empty and unlisted levels use the lowest image. The low-battery message is
                    // added only for a Bluetooth or absent link, and only when the last detection
                    // used the WFD or no device at all.
                    default:
                        imageName = batteryLevel[0];
                        if (isNormal) // is it a charging
                        {
                            if (_lastUsedFittingDevice == FittingDevice.None || _lastUsedFittingDevice == FittingDevice.WFD)
                            {
                                remark.AppendLine(GuiStrings.GetString("Msg.WFD.FDLowBattery"));
                            }
                        }
                        break;
                }

                picWFDConnection.Image = GuiTools.GetImage("ImagesMisc.synchronized.png");
                picWFDBattery.Image = GuiTools.GetImage(string.Format("ImagesMisc.{0}.png", imageName));
            }
            else
            {
                picWFDConnection.Image = GuiTools.GetImage("ImagesMisc.unsynchronized.png");

                // Shows the lost-connection text when no Bluetooth device is paired or the model
                // supports Bluetooth. Otherwise paired devices exist without Bluetooth support,
                // and the hint text is shown instead.
                bool useBluetooth = _model.GetAllPairedBTFittingDevices().Length == 0 || (_model.SupportedPhysicalInterfaces & AcDPhysIf.Bluetooth) != 0;

                if (useBluetooth)
                {
                    remark.AppendLine(GuiStrings.GetString("Msg.WFD.FDLostConnection"));
                }
                else
                {
                    remark.AppendLine(GuiStrings.GetString("Msg.WFD.NoBluetoothFoundWithHint"));
                }
            }

            // does a HI was connected
            _remainingSides = Side.NotSet;
            // _remainingSides is recomputed on every refresh. A side is added when it has a
            // fitting, is not shown as synchronized and the last detection used the WFD; without
            // any HI information the HI controls are not touched.
            if (_WFDConnectionStatusCurrent.HasHIInformation)
            {
                // A reachable WFD while the last detection went through the PC or WFPC link means
                // the HIs are not reached through this device.
                if (picWFDBattery.Visible && (_lastUsedFittingDevice == FittingDevice.PC || _lastUsedFittingDevice == FittingDevice.WFPC))
                {
                    remark.AppendLine(GuiStrings.GetString("Msg.WFD.HINotConnectedToWFD"));
                }

                //display of communication status depending on battery
                foreach (Side s in Side.Sides)
                {
                    // This is true for NotConnected as well; it only means a fitting exists for
                    // the side.
                    bool hiConnected = _WFDConnectionStatusCurrent.HiConnStatus[s.IntValue] != HiConnectionStatus.NoInformation;
                    Label laNoHI = (s == Side.Left ? laHILeftNoHI : laHIRightNoHI);
                    Label laHI = (s == Side.Left ? laHILeftTitle : laHIRightTitle);
                    PictureBox picHI = (s == Side.Left ? picHILeftBattery : picHIRightBattery);
                    laNoHI.Visible = !hiConnected;
                    laHI.Enabled = hiConnected;
                    picHI.Visible = hiConnected;
                    // Connected is shown as synchronized only while the WFD itself is reachable.
                    if (picWFDBattery.Visible && _WFDConnectionStatusCurrent.HiConnStatus[s.IntValue] == HiConnectionStatus.Connected)
                    {
                        picHI.Image = GuiTools.GetImage("ImagesMisc.synchronized.png");
                    }
                    else
                    {
                        if (hiConnected && _lastUsedFittingDevice == FittingDevice.WFD)
                            _remainingSides |= s;
                        picHI.Image = GuiTools.GetImage("ImagesMisc.unsynchronized.png");
                    }
                }
            }

            if (picWFDBattery.Visible)
            {
                // Maps the IntValue of the accumulated side: 0 gives the left message, 1 the right
                // one, and 2 the both-sides message with the plural reason. Any other value adds
                // nothing.
                switch (_remainingSides.IntValue)
                {
                    case 0:
                        remark.AppendLine(GuiStrings.GetString("Msg.WFD.LeftHILostConnection"));
                        remark.AppendLine(GuiStrings.GetString("Msg.WFD.HILostConnectionReason"));
                        break;
                    case 1:
                        remark.AppendLine(GuiStrings.GetString("Msg.WFD.RightHILostConnection"));
                        remark.AppendLine(GuiStrings.GetString("Msg.WFD.HILostConnectionReason"));
                        break;
                    case 2:
                        remark.AppendLine(GuiStrings.GetString("Msg.WFD.BothHILostConnection"));
                        remark.AppendLine(GuiStrings.GetString("Msg.WFD.HILostConnectionReasons"));
                        break;

                }
                // The tick refreshes through this method, so the timer is armed again as long as
                // sides stay missing and the WFD remains the last device.
                if ((_remainingSides != Side.NotSet) && (_lastUsedFittingDevice == FittingDevice.WFD))
                    timerUpdate.Enabled = true;
            }

            // The button and the recommendation follow the proposal from the current link, so both
            // are off when no link was found.
            buttonUpgrade.Enabled = updateProposed;
            laUpgradeRecommendation.Visible = updateProposed;
            if (updateProposed)
            {
                laUpgradeRecommendation.Text = GuiStrings.GetString("Accessories.UpgradeReason.CommButtonFD");
                laUpgradeRecommendation.Image = Images.GetImage(16, Images.Names.Warning);
                laSeparator.Top = laUpgradeRecommendation.Bottom;
            }
            else
            {
                laUpgradeRecommendation.Text = string.Empty;
                laUpgradeRecommendation.Image = null;
            }

            laErrorMessage.Text = remark.ToString();

            // Logging runs before the snapshot copy so that it compares against the previous
            // refresh.
            FALogTraceWfdConnectionStatusUpdate();
            _WFDConnectionStatusPrev = new WFDConnectionStatus(_WFDConnectionStatusCurrent);
        }

        private void timerUpdate_Tick(object sender, EventArgs e)
        {
            timerUpdate.Enabled = false;  // only one retry
            using (AppCursor.Wait())
            {
                try
                {
                    IWorkflowContext context = null;
                    // Re-runs HI detection through the WFD only for the missing sides. Any error
                    // is swallowed, and the dialog is refreshed anyway from whatever detection
                    // result is stored now.
                    CommonData.FacadeRoot.GetHiNode().Detect(ref context, FittingDevice.WFD, _remainingSides, false, false);
                }
                catch { }
                GetManuallyWFDStatus();
                DoUpdateStatus();
            }
        }

        // search a WFD
        private void buttonBluetooth_Click(object sender, EventArgs e)
        {
            // Timer and event refreshes are paused while the modal wizard runs and restored in
            // finally, even if it throws; the earlier timer state is put back rather than forced
            // on.
            bool wasTimerActive = timerUpdate.Enabled;
            timerUpdate.Enabled = false;
            _ignoreUpdateEvent = true;
            try
            {
                using (PPWizardMainForm wizard = new PPWizardMainForm(_model, false))
                {
                    if (wizard.ShowDialog() == DialogResult.OK)
                    {
                        // If BT fitting device has been found, add WFD to communication available links
                        List<string> links = new List<string>(ChinookConfig.CommunicationAvailableLinks);
                        string wfdName = FittingDevice.WFD.ToString();
                        // WFD is added to the configured communication links at most once, and the
                        // setting is written only when it changes.
                        if (links.IndexOf(wfdName) == -1)
                        {
                            links.Add(wfdName);
                            ChinookConfig.CommunicationAvailableLinks = links.ToArray();
                        }

                        // Update WFD status
                        using (AppCursor.Wait())
                        {
                            GetManuallyWFDStatus();
                            DoUpdateStatus();
                        }
                    }
                }
            }
            finally
            {
                _ignoreUpdateEvent = false;
                timerUpdate.Enabled = wasTimerActive;
            }
        }

        private void buttonUpgrade_Click(object sender, EventArgs e)
        {
            // Same pause and restore pattern as the Bluetooth button.
            bool wasTimerActive = timerUpdate.Enabled;
            timerUpdate.Enabled = false;
            _ignoreUpdateEvent = true;

            try
            {
                Commands.Execute(Commands.CmdAccessoriesUpgrade);
                // Set only after the command returns without throwing, so the read that follows
                // queries the battery regardless of _forceManualUpdate.
                _afterWFDUpgrade = true;
                using (AppCursor.Wait())
                {
                    GetManuallyWFDStatus();
                    DoUpdateStatus();
                }
            }
            finally
            {
                _ignoreUpdateEvent = false;
                timerUpdate.Enabled = wasTimerActive;
            }
        }

        /// <summary>
        /// AddLog to FA Logging if a new connection status of wfd or HI enter
        /// </summary>
        private void FALogTraceWfdConnectionStatusUpdate()
        {
            try
            {
                // Logs on the first refresh or when any field differs from the previous snapshot;
                // an unchanged state logs nothing.
                if (_WFDConnectionStatusPrev == null || !(_WFDConnectionStatusPrev.Equals(_WFDConnectionStatusCurrent)))
                {
                    IDictionary<string, object> tags = new Dictionary<string, object>();
                    tags.Add("Type", _WFDConnectionStatusCurrent.WfdType);
                    tags.Add("SerialNumber", _WFDConnectionStatusCurrent.WfdSerialNr);
                    tags.Add("Version", _WFDConnectionStatusCurrent.WfdVersion);
                    tags.Add("BatteryLevel", _WFDConnectionStatusCurrent.WfdBattery.ToString());
                    tags.Add("PhysIf", _WFDConnectionStatusCurrent.PhysIf.ToString());

                    // One WfdStatus entry with the device fields, then one HIConnectionStatus
                    // entry per side. The side entries reuse the same dictionary with Side and
                    // Status overwritten on each pass, so the device tags appear in every side
                    // entry too.
                    FALogHelper.TraceCommand(this, "WfdStatus", null, tags);

                    foreach (Side s in Side.Sides)
                    {
                        tags["Side"] = s;
                        tags["Status"] = _WFDConnectionStatusCurrent.HiConnStatus[s.IntValue];
                        FALogHelper.TraceCommand(this, "HIConnectionStatus", null, tags);
                    }
                }
            }
            catch
            {
                //ignored
            }
        }
    }
}
