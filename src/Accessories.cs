/*
 * A WinForms user control for picking remote controls, FM receivers and transmitters, smart
 * accessories and shell colors for the current patient. Its tabs and accessory tiles are built at
 * run time from the value ranges AccessoriesHelper reports. Initialize rebuilds the tabs, fills
 * _hashAcc with one AccessoryControl per accessory id, copies the session selection into those
 * tiles and wires command and event handlers. Tile clicks go through acc_SelectedChanged, which
 * updates the program manager node's remote-control flags and applies the FM receiver side rules.
 * UpdateSelections reads the tiles back into a new PatientAccessories for AccessoriesHelper. The
 * power-save check boxes share one value that is mirrored into RemoteControlEnabled.
 */
#pragma warning disable 1591 // Missing XML comment

#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.Utils;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppPlatform.Hipi;

using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;
using ZalleRo.FittingApp.Fentanix.IpfgForms.Accessory;

using TabControl = ZalleRo.AppPlatform.Gui.TabControl;
using TabPage = System.Windows.Forms.TabPage;
using Button = ZalleRo.AppPlatform.Gui.Button;
using CheckBox = ZalleRo.AppPlatform.Gui.CheckBox;
using Label = ZalleRo.AppPlatform.Gui.Label;
using Panel = ZalleRo.AppPlatform.Gui.Panel;

#endregion

namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Handles the selection of the different accessories
    /// </summary>
    public class Accessories : UserControl, ISupportInitialize
    {
        /// <summary>
        /// Passed to AccessoryControl.MaxLength for every row except the FM receiver row, which
        /// uses the shorter limit below.
        /// </summary>
        private const int MaxSerialcharsForAccessory = 20;
        private const int MaxSerialcharsForReceiver = 12;

        /// <summary>
        /// Accessory ids compared against AccessoryControl.StringId and PatientAccessory.Name.
        /// SoundPilotId controls the activate-code button, the code reset and its wizard
        /// visibility. The two SmartLink ids make a selected transmitter count as a remote-control
        /// device.
        /// </summary>
        private const string SoundPilotId = "SoundPilot2";
        private const string SmartLinkSXId = "SmartLinkSX";
        private const string SmartLinkSX_Plus_Id = "SmartLinkSX_Plus";

        #region Fields

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// True only while Initialize runs, so FALogSelectedAccessoryChanged does not trace
        /// selection changes caused by loading tiles as if they were user actions.
        /// </summary>
        private bool _isInitializing;
        private TabControl tabControlAccessories;
        private TabPage tabPageRemote;
        private TabPage tabPageFMReceiver;
        private TabPage tabPageFMTransmitter;
        private TabPage tabPageBteColors;
        private TableControl tableControlRemote;
        private Button buttonActivateCode;
        private TableControl tableControlFMReceiver;
        private TableControl tableControlFMTransmitter;
        private RowControl rowControlRemote;
        private RowControl rowControlReceiver;
        private RowControl rowControlTransmitter;
        private RowControl rowControlEnable;
        private ColumnControl columnControlEnable;
        private ColumnControl columnControlRemoteControlEnableFM;
        private RowControl rowControlRemoteControlDisableFM;
        private RowControl rowControlRemoteControlDisableFMT;
        private ColumnControl columnControlRemoteControlDisableFMT;
        private CheckBox checkBoxDisableRemoteControls;
        private CheckBox checkBoxDisableRemoteControlsFMT;
        private CheckBox checkBoxDisableRemoteControlFMR;
        private Button buttonStartFMSoftwareFMT;
        private Button buttonStartFMSoftwareFMR;
        private TabPage tabPageSmartRemoteControl;
        private TableControl tableControlSmartRemoteControl;
        private RowControl rowControlSmartRemoteControl;
        private RowControl rowControlSynchronizeSmartRcs;
        private ColumnControl columnControlSynchronizeSmartRcs;
        private Button buttonSynchronizeAccessories;
        private Label labelStatusSynchronizedIcon;
        private Label labelStatusUnsynchronizedIcon;
        private Label labelStatusUnsynchronized;
        private Label labelStatusSynchronized;
        /// <summary>
        /// Set once AddTriggerItems has registered its commands and handlers, so later Initialize
        /// calls do not register them a second time.
        /// </summary>
        private bool _triggersAdded;
        private TableControl tableControlColors;
        private RowControl rowControlColors;
        private Button buttonAccessoryOptions;
        /// <summary>
        /// Backing field of ShowButtons; it starts true, matching the DefaultValue attribute.
        /// </summary>
        private bool _showButtons = true;
        /// <summary>
        /// Accessory id to tile, filled by AddAccessories across every accessory row and cleared at
        /// the start of InitAccessories. For an id that appears in several rows, only the first
        /// tile is kept here. Selection loading, retrieval and the FM side rules all go through
        /// this map.
        /// </summary>
        private readonly Dictionary<string, AccessoryControl> _hashAcc = new Dictionary<string, AccessoryControl>();
        /// <summary>
        /// Smart accessory tiles keyed by id, cleared and refilled each time AddSmartRemoteControls
        /// builds the smart row.
        /// </summary>
        private readonly Dictionary<string, SmartAccessoryControl> _hashSmartRcs = new Dictionary<string, SmartAccessoryControl>();
        /// <summary>
        /// Starts true so the first wireless check always runs. CheckWirelessEnabled clears it once
        /// that check has run.
        /// </summary>
        private bool _showEnableWirelessDialog = true;
        private ToolBarImageSet toolBarImageSet1;
        private TabPage tabPageIteColors;
        /// <summary>
        /// Created by AddHiSelectorControl only when the color tab is built, so it can still be
        /// null, which UpdateSelections checks for.
        /// </summary>
        private HiSelector hiSelector;
        private Panel panelGroupingLegend;
        private ColumnControl columnControlStatusPilotInfo;
        private Label label1;
        /// <summary>
        /// Created by AddWirelessWarningLabel on each smart row rebuild and stays null until then;
        /// UpdateWarningMessage checks for null before using it.
        /// </summary>
        private Label _labelWarning;
        private ColumnControl columnSeparator;
        private Label labelSeparator;
        private System.Windows.Forms.Panel panelIteColors;
        private IteColorControl iteColorControl1;
        private TabPage tabPageHibanAccessory;
        private TableControl tableControlHibanAccessory;
        private RowControl rowControlHibanAccessory;
        private RowControl rowControlPlaceHolder;
        private TabPage tabPageDynamicFMTransmitter;
        private RowControl rowControlDynamicTransmitter;
        private RowControl rowControlRemoteControlDisableFMDT;
        private ColumnControl RemoteControlDisableFMDT;
        private Button buttonStartFMSoftwareFMDT;
        private CheckBox checkBoxDisableRemoteControlFMDT;
        #endregion Fields 

        #region Constructors (2) 

        /// <summary>
        /// Initializes a new instance of the <see cref="Accessories"/> class.
        /// </summary>
        public Accessories()
        {
            // The designer code creates every tab page; InitAccessories later removes and re-adds
            // them as availability dictates.
            InitializeComponent();
            SetStyle( ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true );
            // Both static-event subscriptions are removed again in Dispose and in the finalizer.
            CommonData.Saving += OnCommonData_Saving;
            ClientTools.SelectedPatientChanged += ClientTools_SelectedPatientChanged;
        }

        /// <summary>
        /// Finalizer
        /// </summary>
        ~Accessories()
        {
            CommonData.Saving -= OnCommonData_Saving;
            ClientTools.SelectedPatientChanged -= ClientTools_SelectedPatientChanged;
        }

        #endregion Constructors 

        public void Initialize()
        {
            // Stays set through the whole rebuild so selection changes raised while tiles are
            // being filled are not logged as user actions.
            _isInitializing = true;

            // The order matters: InitAccessories fills _hashAcc, and InitSelections can only mark
            // tiles that already exist there. The trigger items come last, once the buttons are in
            // their final state.
            UpdateLayout();
            InitAccessories();
            InitSelections();
            AddTriggerItems();

            // Removing before adding keeps exactly one subscription however often Initialize runs,
            // because removing a handler that was never added does nothing.
            tabControlAccessories.SelectedIndexChanged -= tabControlAccessories_SelectedIndexChanged;
            tabControlAccessories.SelectedIndexChanged += tabControlAccessories_SelectedIndexChanged;

            CommonData.SelectedShellColorChanged -= CommonData_SelectedShellColorChanged;
            CommonData.SelectedShellColorChanged += CommonData_SelectedShellColorChanged;
            // Passes the configured language to the tab control's CheckIdeographs, with { "en" }
            // as the default when the setting is absent.
            tabControlAccessories.CheckIdeographs(ComponentManager.TheManager.ChinookSettings.GetStringSettingValue(ChinookConfigurationConst.ChinookLanguage, new string[] { "en" }));
            _isInitializing = false;
        }

        /// <summary>
        /// Mirrors a shell color change into the session accessories, doing nothing when no session
        /// exists. args.Side can name both sides, so each side is checked on its own and written
        /// only when it differs. Example: both sides change to a color the left already has, so
        /// only ShellColorRight is assigned.
        /// </summary>
        private void CommonData_SelectedShellColorChanged(object sender, SelectedShellColorChangedEventArgs args)
        {
            var sessionAccessories = AccessoriesHelper.SessionsPatientAccessories;
            if (sessionAccessories != null)
            {
                if (args.Side.Contains(Side.Left) && sessionAccessories.ShellColorLeft != args.Color)
                {
                    sessionAccessories.ShellColorLeft = args.Color;
                }

                if (args.Side.Contains(Side.Right) && sessionAccessories.ShellColorRight != args.Color)
                {
                    sessionAccessories.ShellColorRight = args.Color;
                }
            }
        }

        /// <summary>
        /// Display the activate code and FM software buttons
        /// </summary>
        [DefaultValue( true )]
        public bool ShowButtons
        {
            get { return _showButtons; }
            set
            {
                // Relayouts only when the value actually changes, so setting the same value twice
                // costs nothing.
                if (_showButtons != value)
                {
                    _showButtons = value;
                    UpdateLayout();
                }
            }
        }

        /// <summary>
        /// Update the selections of accessories in the Model
        /// </summary>
        public void UpdateSelections()
        {
            // Builds a fresh selection from the tiles rather than editing the session object.
            // Remote controls combine the remote and Hiban rows, and transmitters combine the
            // static and dynamic transmitter rows. Each FM receiver side is resolved separately by
            // the side-aware RetrieveSelection.
            IPatientAccessories sa = new PatientAccessories();
            sa.RemoteControl = RetrieveSelection(rowControlRemote, rowControlHibanAccessory);
            sa.FMTransmitter = RetrieveSelection(rowControlTransmitter, rowControlDynamicTransmitter);
            sa.FMReceiverLeft = RetrieveSelection(rowControlReceiver, Side.Left);
            sa.FMReceiverRight = RetrieveSelection(rowControlReceiver, Side.Right);
            sa.ShellColorLeft = RetrieveColor(Side.Left);
            sa.ShellColorRight = RetrieveColor(Side.Right);

            // The session is updated before the trace and the power-save recomputation, so both
            // see the new selection.
            AccessoriesHelper.UpdateSessionAccessories(sa);
            FALogHelper.TraceAccessories(TraceAction.AccessorySelectionChanged, this);

            UpdatedRemoteControlPowerSave();
            // hiSelector is only created when a color tab exists; without it the color step is
            // skipped.
            if (hiSelector != null)
            {
                hiSelector.ApplyColorChange(Side.Left);
                hiSelector.ApplyColorChange(Side.Right);
            }
        }

        #region Overrides

        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            // Rescaling changes tab sizes, so button visibility is recomputed afterwards.
            base.ScaleControl(factor, specified);
            UpdateLayout();
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // Unhooks commands and every static event handler before base disposal so no
                // callback reaches this disposed control.
                RemoveTriggerItems();
                CommonData.Saving -= OnCommonData_Saving;
                ClientTools.SelectedPatientChanged -= ClientTools_SelectedPatientChanged;
                CommonData.SelectedShellColorChanged -= CommonData_SelectedShellColorChanged;
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #endregion // Overrides

        /// <summary>
        /// Check if SoundPilot is selected in the session accessories
        /// </summary>
        /// <returns>true if SoundPilot was already selected</returns>
        private static bool IsInitialSoundPilotSelected
        {
            get
            {
                // Reads the stored session selection, not the tiles. AddAccessories uses it during
                // the wizard to decide whether the SoundPilotId tile is shown at all.
                PatientAccessory[] remoteControls = AccessoriesHelper.SessionsPatientAccessories.RemoteControl;
                if (remoteControls != null)
                {
                    foreach (PatientAccessory remote in remoteControls)
                    {
                        if (remote.Name == SoundPilotId)
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Check if SoundPilot was selected
        /// </summary>
        /// <returns>true if SoundPilot was selected</returns>
        private bool IsSoundPilotSelected
        {
            get
            {
                // Reads the live tiles, so it reflects clicks made since loading. It returns false
                // when no tile has the SoundPilotId id.
                foreach (AccessoryControl acc in _hashAcc.Values)
                {
                    if (acc.StringId == SoundPilotId && acc.Selected)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Check if a remote control is available for the device.
        /// </summary>
        /// <returns><c>true</c> if a remote control is available</returns>
        private static bool IsHIRemoteControlAvailable
        {
            get
            {
                // False both when the patient has no program manager node and when the node
                // reports no remote control.
                IProgramManagerNode pmn = FittingUtils.CurrentPatient.ProgramManagerNode;
                return pmn != null && pmn.HasRemoteControl;
            }
        }

        private bool IsRemoteControlDeviceSelected
        {
            get
            {
                // A remote-control device counts as selected when any remote-row tile is selected.
                // Failing that, a transmitter-row tile with one of the two SmartLink ids also
                // counts. Example: only a transmitter with another id selected returns false.
                // RetrieveSelection returns an empty array rather than null when nothing matches.
                PatientAccessory[] remote = RetrieveSelection(rowControlRemote);
                if (remote != null && remote.Length > 0)
                {
                    return true;
                }

                PatientAccessory[] transmitter = RetrieveSelection(rowControlTransmitter);
                if (transmitter == null || transmitter.Length == 0)
                {
                    return false;
                }
                foreach (PatientAccessory acc in transmitter)
                {
                    if (acc.Name == SmartLinkSXId || acc.Name == SmartLinkSX_Plus_Id)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// The remote control enabled flag of the program manager
        /// </summary>
        private static bool RemoteControlEnabled
        {
            get
            {
                // The getter reads false when there is no program manager node. The setter writes
                // the flag and calls ApplyChanges at once, and does nothing without a node.
                IProgramManagerNode rnode = FittingUtils.CurrentPatient.ProgramManagerNode;
                return rnode != null && rnode.RemoteControlEnabled;
            }
            set
            {
                IProgramManagerNode rnode = FittingUtils.CurrentPatient.ProgramManagerNode;
                if (rnode != null)
                {
                    rnode.RemoteControlEnabled = value;
                    rnode.ApplyChanges();
                }
            }
        }

        private void UpdatedRemoteControlPowerSave()
        {
            // Runs only when the HI has a remote control. If a remote device is selected, power
            // save is forced off and the boxes are locked. Otherwise the boxes show the inverse of
            // RemoteControlEnabled and are editable. Example: no device selected and
            // RemoteControlEnabled false, so the boxes show checked and stay enabled.
            if (IsHIRemoteControlAvailable)
            {
                if (IsRemoteControlDeviceSelected)
                {
                    SetRemoteControlPowerSave(false);
                    EnableRemoteControlPowerSave(false);
                }
                else
                {
                    SetRemoteControlPowerSave(!RemoteControlEnabled);
                    EnableRemoteControlPowerSave(true);
                }
            }
            // Visibility is refreshed in every case, including when the HI has no remote control
            // and the boxes must be hidden.
            UpdateRemoteControlPowerSaveVisible();
        }

        private void UpdateRemoteControlPowerSaveVisible()
        {
            bool hearingInstrumentRemoteControlAvailable = IsHIRemoteControlAvailable;
            checkBoxDisableRemoteControls.Visible = hearingInstrumentRemoteControlAvailable;
            checkBoxDisableRemoteControlFMDT.Visible = hearingInstrumentRemoteControlAvailable;
            checkBoxDisableRemoteControlsFMT.Visible = hearingInstrumentRemoteControlAvailable;
            // The FM receiver box is never shown, whatever the HI reports, but
            // SetRemoteControlPowerSave still keeps its value in sync.
            checkBoxDisableRemoteControlFMR.Visible = false;    // Always hide
        }

        /// <summary>
        /// The four boxes hold one shared value. Each handler is detached while its box is set, so
        /// this programmatic change does not call back into this method. Boxes already holding the
        /// value or already disposed are skipped.
        /// </summary>
        private void SetRemoteControlPowerSave(bool powerSave)
        {
            if (!checkBoxDisableRemoteControls.IsDisposed && checkBoxDisableRemoteControls.Checked != powerSave)
            {
                checkBoxDisableRemoteControls.CheckedChanged -= checkBoxDisableRemoteControls_CheckedChanged;
                checkBoxDisableRemoteControls.Checked = powerSave;
                checkBoxDisableRemoteControls.CheckedChanged += checkBoxDisableRemoteControls_CheckedChanged;
            }
            if (!checkBoxDisableRemoteControlFMR.IsDisposed && checkBoxDisableRemoteControlFMR.Checked != powerSave)
            {
                checkBoxDisableRemoteControlFMR.CheckedChanged -= checkBoxDisableRemoteControlFMR_CheckedChanged;
                checkBoxDisableRemoteControlFMR.Checked = powerSave;
                checkBoxDisableRemoteControlFMR.CheckedChanged += checkBoxDisableRemoteControlFMR_CheckedChanged;
            }
            if (!checkBoxDisableRemoteControlFMDT.IsDisposed && checkBoxDisableRemoteControlFMDT.Checked != powerSave)
            {
                checkBoxDisableRemoteControlFMDT.CheckedChanged -= checkBoxDisableRemoteControlFMDT_CheckedChanged;
                checkBoxDisableRemoteControlFMDT.Checked = powerSave;
                checkBoxDisableRemoteControlFMDT.CheckedChanged += checkBoxDisableRemoteControlFMDT_CheckedChanged;
            }
            if (!checkBoxDisableRemoteControlsFMT.IsDisposed && checkBoxDisableRemoteControlsFMT.Checked != powerSave)
            {
                checkBoxDisableRemoteControlsFMT.CheckedChanged -= checkBoxDisableRemoteControlsFMT_CheckedChanged;
                checkBoxDisableRemoteControlsFMT.Checked = powerSave;
                checkBoxDisableRemoteControlsFMT.CheckedChanged += checkBoxDisableRemoteControlsFMT_CheckedChanged;
            }

            // Always written, even when no box changed. For example, powerSave true sets
            // RemoteControlEnabled to false and applies it on the node.
            RemoteControlEnabled = !powerSave;
        }

        private void EnableRemoteControlPowerSave(bool enable)
        {
            // Only boxes whose tab is currently in the tab control are enabled or disabled; the
            // others keep their state.
            if (tabControlAccessories.Contains(tabPageRemote))
            {
                checkBoxDisableRemoteControls.Enabled = enable;
            }
            if (tabControlAccessories.Contains(tabPageFMReceiver))
            {
                checkBoxDisableRemoteControlFMR.Enabled = enable;
            }
            if (tabControlAccessories.Contains(tabPageFMTransmitter))
            {
                checkBoxDisableRemoteControlsFMT.Enabled = enable;
            }
        }

        private void InitSelections()
        {
            // Clears every tile first, so selections from the previous patient or HI reset do not
            // survive. Only the session lists then mark tiles.
            ClearSelections();

            IPatientAccessories sa = AccessoriesHelper.SessionsPatientAccessories;
            InitSelection(sa.RemoteControl);
            // Smart accessories are looked up in _hashAcc like any other id. Ids that have only a
            // smart tile in _hashSmartRcs find no entry and are skipped.
            InitSelection(sa.RemoteControlSmartAccessories);
            InitSelection(sa.FMTransmitter);
            InitSelection(sa.FMReceiverLeft, Side.Left);
            InitSelection(sa.FMReceiverRight, Side.Right);
            InitColor(sa.ShellColorLeft, Side.Left);
            InitColor(sa.ShellColorRight, Side.Right);

            // Shows the first tab after loading, then enables the activate button from the freshly
            // loaded tiles.
            tabControlAccessories.SelectedIndex = 0;
            buttonActivateCode.Enabled = IsSoundPilotSelected;
            UpdatedRemoteControlPowerSave();

            // The wireless warning depends on the loaded Hiban selection, so it is refreshed last.
            UpdateWarningMessage();
        }

        private void ClearSelections()
        {
            foreach (AccessoryControl acc in _hashAcc.Values)
            {
                acc.Selected = false;
                acc.SerialNumber = null;
            }
        }

        /// <summary>
        /// A null array changes nothing. Ids without a tile in _hashAcc, and null tiles, are
        /// skipped silently.
        /// </summary>
        private void InitSelection( PatientAccessory[] pa )
        {
            if (pa != null)
            {
                for (int i = 0; i < pa.Length; i++)
                {
                    if (_hashAcc.ContainsKey(pa[i].Name))
                    {
                        AccessoryControl acc = _hashAcc[pa[i].Name];
                        if (acc != null)
                        {
                            acc.Selected = true;
                            acc.SerialNumber = pa[i].SerialNumber;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Marks a receiver tile and stores its serial for one side only. If the same id is stored
        /// for both sides, one tile ends up selected and holding a serial for each side.
        /// </summary>
        private void InitSelection(PatientAccessory pa, Side side)
        {
            if (pa != null && _hashAcc.ContainsKey(pa.Name))
            {
                AccessoryControl acc = _hashAcc[pa.Name];
                if (acc != null)
                {
                    acc.Selected = true;
                    acc.SetSerialNumber(side, pa.SerialNumber);
                }
            }
        }

        /// <summary>
        /// Collects every selected tile whose Tag is one of the given rows, checking rows in
        /// argument order and tiles in dictionary order. It returns an empty array, never null,
        /// when nothing matches.
        /// </summary>
        private PatientAccessory[] RetrieveSelection(params RowControl[] rows)
        {
            ArrayList listAccessories = new ArrayList();
            foreach (RowControl row in rows)
            {
                foreach (AccessoryControl acc in _hashAcc.Values)
                {
                    // AddAccessories sets Tag to the owning row, which is how a tile is tied to
                    // its tab.
                    if ((RowControl)acc.Tag == row && acc.Selected)
                    {
                        listAccessories.Add(new PatientAccessory(acc.StringId, acc.SerialNumber));
                    }
                }
            }
            PatientAccessory[] result = new PatientAccessory[listAccessories.Count];
            listAccessories.CopyTo(result, 0);
            return result;
        }

        /// <summary>
        /// Picks one receiver for a side, skipping tiles whose containing side is the opposite
        /// side. Side-less tiles give their only serial, and sided tiles give the serial for the
        /// requested side. It returns null when nothing matches.
        /// </summary>
        private PatientAccessory RetrieveSelection(RowControl row, Side side)
        {
            string accType = "";
            string serialNumber = "";
            foreach (AccessoryControl acc in _hashAcc.Values)
            {
                if ((RowControl)acc.Tag == row && acc.Selected && AccessoriesHelper.GetSideContainingAccessory(acc.StringId) != side.OtherSide)
                {
                    accType = acc.StringId;
                    if (acc.Side == Side.NotSet)
                    {
                        serialNumber = acc.SerialNumber;
                    }
                    else
                    {
                        serialNumber = acc.GetSerialNumber(side);
                    }

                    // The scan stops at a tile that has a serial, or one whose containing side is
                    // exactly the side asked for. Otherwise a later tile can replace an earlier
                    // match. Example: for Left, tile A with no serial and both-sided support is
                    // kept only until a selected left-only tile B appears, so B is returned.
                    if (serialNumber != "" || AccessoriesHelper.GetSideContainingAccessory(accType) == side)
                    {
                        break;
                    }
                }
            }
            // An empty accType means no selected tile qualified, so the caller gets null rather
            // than an accessory with an empty name.
            if (accType != "")
            {
                return new PatientAccessory(accType, serialNumber);
            }

            return null;
        }

        private void AddTriggerItems()
        {
            // Commands and static events are registered only once per control, even though
            // Initialize can run many times.
            if (!_triggersAdded)
            {
                FittingTools.ProgramChanged += FittingTools_ProgramChanged;
                // All three start-FM-software buttons trigger the same command, one on each FM
                // tab.
                Commands.AddTriggerItem(Commands.CmdStartFMSoftware, buttonStartFMSoftwareFMR);
                Commands.AddTriggerItem(Commands.CmdStartFMSoftware, buttonStartFMSoftwareFMT);
                Commands.AddTriggerItem(Commands.CmdStartFMSoftware, buttonStartFMSoftwareFMDT);
                Commands.AddTriggerItem(Commands.CmdActivateRemoteControl, buttonActivateCode);
                Commands.AddTriggerItem(Commands.CmdOpenSynchronizeAccessoriesDlg, buttonSynchronizeAccessories);
                Commands.AddTriggerItem(Commands.CmdAccessoryOptions, buttonAccessoryOptions);
                AccessoriesHelper.AccessoryChanged += AccessoriesHelper_AccessoryChanged;
                FittingTools.FittingChanged += FittingTools_FittingChanged;
                FittingTools.HiOptionsChanged += FittingTools_HiOptionsChanged;
                _triggersAdded = true;
            }
        }

        private void RemoveTriggerItems()
        {
            // Mirrors AddTriggerItems, so everything it registered is removed here.
            Commands.RemoveTriggerItem(Commands.CmdStartFMSoftware, buttonStartFMSoftwareFMR);
            Commands.RemoveTriggerItem(Commands.CmdStartFMSoftware, buttonStartFMSoftwareFMT);
            Commands.RemoveTriggerItem(Commands.CmdStartFMSoftware, buttonStartFMSoftwareFMDT);
            Commands.RemoveTriggerItem(Commands.CmdActivateRemoteControl, buttonActivateCode);
            Commands.RemoveTriggerItem(Commands.CmdOpenSynchronizeAccessoriesDlg, buttonSynchronizeAccessories);
            Commands.RemoveTriggerItem(Commands.CmdAccessoryOptions, buttonAccessoryOptions);

            FittingTools.ProgramChanged -= FittingTools_ProgramChanged;
            AccessoriesHelper.AccessoryChanged -= AccessoriesHelper_AccessoryChanged;
            FittingTools.FittingChanged -= FittingTools_FittingChanged;
            FittingTools.HiOptionsChanged -= FittingTools_HiOptionsChanged;
        }

        /// <summary>
        /// Does nothing when there is no receiver range. Selected receiver tiles stay enabled, and
        /// unselected ones follow isSelectionAllowed. Example: false leaves only the chosen
        /// receivers clickable, and true re-enables every receiver tile.
        /// </summary>
        private void FMReceiverSelected(bool isSelectionAllowed)
        {
            if (AccessoriesHelper.FmReceiversForBothSides != null)
            {
                foreach (AccessoryControl acc in _hashAcc.Values)
                {
                    if (AccessoriesHelper.FmReceiversForBothSides.IsInRange(acc.StringId))
                    {
                        acc.Enabled = acc.Selected ? true : isSelectionAllowed;
                    }
                }
            }
        }

        #region HiSelector
        private void AddHiSelectorControl(RowControl row)
        {
            // The row is emptied and hiSelector replaced on every rebuild. The family decides
            // between the picture selector and the plain color selector.
            row.SuspendLayout();
            row.Columns.Clear();
            row.Controls.Clear();

            FamilyInfo family = FittingUtils.GetCurrentFamily();
            if (GuiOption.SupportsColoredHiPicture(family))
            {
                hiSelector = new HiPictureSelector();
            }
            else
            {
                hiSelector = new HiColorSelector();
            }
            hiSelector.Initialize();
            hiSelector.Dock = DockStyle.Fill;

            // The selector sits in the first column, at 55 percent width and no narrower than 470
            // pixels. A second, empty column is added beside it.
            ColumnControl col = AddColumn(row);
            AddColumn(row);
            col.WidthPercent = 55;
            col.MinimumSize = new Size(470, 0);
            col.WidthType = ColumnControl.WidthMeasurement.PixelPreferred;
            col.Controls.Add(hiSelector);

            row.ResumeLayout();
        }

        private void InitColor(string color, Side side)
        {
            // Skipped when AccessoriesHelper.HiColors is null, so a color is only applied to
            // hiSelector when colors are reported.
            if (AccessoriesHelper.HiColors != null)
            {
                hiSelector.SetColor(side, color);
            }
        }

        private string RetrieveColor(Side side)
        {
            // Returns an empty string when no colors are reported, so UpdateSelections stores an
            // empty shell color.
            if (AccessoriesHelper.HiColors == null)
            {
                return "";
            }
            return hiSelector.GetColor(side);
        }
        #endregion

        private static bool ShowWirelessWarning
        {
            // True when a Hiban accessory is selected while wireless is off on the HIs.
            get { return AccessoriesHelper.IsAccessoryHibanSelected && !FittingTools.IsWirelessHiEnabled; }
        }

        /// <summary>
        /// Check if wireless has to be enabled for the hearing instruments
        /// </summary>
        /// <param name="accType">The selected or deselected Accessory</param>
        private void CheckWirelessEnabled(string accType)
        {
            // The first call always runs the wireless check. After that, only additions whose
            // Hiban count is at most 1 trigger it again. Example: a second call with a count of 2
            // does nothing. The flag is cleared only when the check actually ran because wireless
            // was off.
            if (_showEnableWirelessDialog || AccessoriesHelper.GetAccessoryHibanCount(accType) <= 1)
            {
                if (!FittingTools.IsWirelessHiEnabled)
                {
                    FittingTools.CheckWirelessHiEnabled();
                    _showEnableWirelessDialog = false;
                }
            }
        }

        private void UpdateWarningMessage()
        {
            if (_labelWarning != null)
            {
                _labelWarning.Visible = ShowWirelessWarning;
            }
        }

        #region new WirelessAccessoryMethods not refatored
        
        private void AddSmartRemoteControls(RowControl row, IEnumValueRange valueRange)
        {
            // The row, its columns and the smart tile map are rebuilt from scratch. The status
            // info and separator columns start hidden, and CheckForStatusPilot may show them
            // again.
            row.SuspendLayout();
            row.Columns.Clear();
            row.Controls.Clear();
            _hashSmartRcs.Clear();

            columnControlStatusPilotInfo.Visible = false;
            columnSeparator.Visible = false;

            if (valueRange != null)
            {
                var collection = new StringCollection();
                foreach (string sval in valueRange.Values)
                {
                    collection.Add(sval);
                }

                // Reduces the range to the fixed list in its fixed order, so ids outside that list
                // get no tile.
                StringCollection sortedCollection = GetSortedWirelessAccessoriesCollection(collection);

                for (int j = 0; j < sortedCollection.Count; j++)
                {
                    string accessoryType = sortedCollection[j];

                    SmartAccessoryControl smartAcc = AddSmartRemoteControl(row, accessoryType);
                    // Checked for each id in order, so the separator column is inserted just after
                    // the first tile when that tile is the status id.
                    CheckForStatusPilot(row, smartAcc, accessoryType);

                    smartAcc.Tag = row;
                    if (!_hashSmartRcs.ContainsKey(accessoryType))
                    {
                        _hashSmartRcs.Add(accessoryType, smartAcc);
                    }
                }

                // The warning goes in its own column after the tiles. The row is then padded to at
                // least three columns.
                AddWirelessWarningLabel(row);

                // add missing columns
                for (int k = row.Columns.Count; k < 3; k++)
                {
                    // Pads the row to three columns; a row that already has three or more gets
                    // none.
                    AddColumn(row);
                }
            }

            row.ResumeLayout();

            // The first column's width is only final after ResumeLayout. The info column copies it
            // so the info lines up under the first tile, and the row's resize handler keeps it in
            // step.
            if (columnSeparator.Visible)
            {
                columnControlStatusPilotInfo.WidthPixel = row.Columns[0].Width;
            }

            RefreshSmartControlDisplay();
        }

        private void CheckForStatusPilot(RowControl row, SmartAccessoryControl acc, string accessoryType)
        {
            // Runs at most once per rebuild, because the info column is made visible here. It adds
            // a separator column that copies the width and side padding of columnSeparator, with a
            // label in the separator color, then shows the status info and separator columns.
            if (accessoryType == "StatusPilot" && !columnControlStatusPilotInfo.Visible)
            {
                ColumnControl column = AddColumn(row);
                column.WidthType = ColumnControl.WidthMeasurement.PixelForced;
                column.WidthPixel = columnSeparator.WidthPixel;
                column.Padding = new Padding(columnSeparator.Padding.Left, 8, columnSeparator.Padding.Right, 0);

                Label label = new Label {BackColor = labelSeparator.BackColor, RoundEdges = RoundEdgeStyles.None};
                label.Dock = DockStyle.Fill;
                label.Parent = column;

                columnControlStatusPilotInfo.Visible = true;
                columnSeparator.Visible = true;
            }
        }


        /// <summary>
        /// Keeps only the three listed ids, in the listed order, whatever order the input has.
        /// Example: an input of the third listed id, the first listed id and an unlisted id gives
        /// the first then the third.
        /// </summary>
        private StringCollection GetSortedWirelessAccessoriesCollection(StringCollection collection)
        {
            var sortedWirelessAccessoryIds = new String[3] { "StatusPilot", "MyPilot", "CommButton" };
            var retCol = new StringCollection();
			foreach (string accessoryTypeString in sortedWirelessAccessoryIds)
			{
			    if (collection.Contains(accessoryTypeString))
			    {
			        retCol.Add(accessoryTypeString);
			    }
			}
		    return retCol;
        }



        private void AddWirelessWarningLabel(RowControl row)
        {
            // A new label is created on each rebuild and replaces the field, so
            // UpdateWarningMessage always works on the label currently in the row.
            _labelWarning = new Label();
            _labelWarning.Image = Images.GetImage(24, Images.Names.ImagesWarning);
            _labelWarning.ImageAlign = ContentAlignment.MiddleLeft;
            _labelWarning.TextAlign = ContentAlignment.MiddleLeft;
            _labelWarning.Text = GuiStrings.GetString("Accessories.Msg.WirelessWarning");
            _labelWarning.Visible = ShowWirelessWarning;
            _labelWarning.Dock = DockStyle.Top;
            _labelWarning.RoundEdges = RoundEdgeStyles.Round;
            _labelWarning.BackColor = Color.Gainsboro;
            _labelWarning.AutoHeight = true;

            ColumnControl col = AddColumn(row);
            // The top padding of 8 + 18 leaves room above the label so it lines up lower than the
            // tiles beside it.
            col.Padding = new Padding(8, 8 + 18, 8, 8);
            col.Controls.Add(_labelWarning);
        }

        private static SmartAccessoryControl AddSmartRemoteControl(RowControl row, string accType)
        {
            // Each smart tile gets its own new column, filling it completely.
            SmartAccessoryControl smartAcc = new SmartAccessoryControl(accType);
            smartAcc.Dock = DockStyle.Fill;
            smartAcc.RoundEdges = RoundEdgeStyles.Top | RoundEdgeStyles.Bot;
            
            ColumnControl col = AddColumn(row);
            col.Controls.Add(smartAcc);
            return smartAcc;
        }

        internal void RefreshSmartControlDisplay()
        {
        }

        private void rowControlSmartRemoteControl_Resize(object sender, EventArgs e)
        {
            // Keeps the status info column as wide as the first smart tile column whenever the
            // smart row resizes.
            if (columnControlStatusPilotInfo.Visible)
            {
                columnControlStatusPilotInfo.WidthPixel = rowControlSmartRemoteControl.Columns[0].Width;
            }
        }
        #endregion new WirelessAccessoryMethods not refatored

        #region HibanAccessories
        private void AddHibanAccessories(RowControl rowControlHibanAccessory, IEnumValueRange hibanAccessoriesValueRange)
        {
        }
        #endregion HibanAccessories

        private static Side HiSides
        {
            get
            { 
                // Index 0 is taken as the left side and index 1 as the right. Example: only index
                // 1 set gives Right, and neither set gives NotSet.
                IHiSelectionInfo[] hiOptions = CommonData.CurrentHiSelectionInfo;
                if (hiOptions[0] != null && hiOptions[1] != null)
                {
                    return Side.Both;
                }

                if (hiOptions[0] != null)
                {
                    return Side.Left;
                }

                if (hiOptions[1] != null)
                {
                    return Side.Right;
                }

                return Side.NotSet;
            }
        }

        private void InitAccessories()
        {
            // Every optional tab is removed first and then re-added by availability in this
            // method's order, so the final tab order comes from here and not from the designer.
            // _hashAcc is cleared before any row is rebuilt.
            SuspendLayout();
            InitAccessoriesLegend();
            _hashAcc.Clear();
            tabControlAccessories.SuspendLayout();
            if (tabControlAccessories.Contains(tabPageRemote))
            {
                tabControlAccessories.TabPages.Remove(tabPageRemote);
            }
            if (tabControlAccessories.Contains(tabPageFMReceiver))
            {
                tabControlAccessories.TabPages.Remove(tabPageFMReceiver);
            }
            if (tabControlAccessories.Contains(tabPageDynamicFMTransmitter))
            {
                tabControlAccessories.TabPages.Remove(tabPageDynamicFMTransmitter);
            }
            if (tabControlAccessories.Contains(tabPageFMTransmitter))
            {
                tabControlAccessories.TabPages.Remove(tabPageFMTransmitter);
            }
            if (tabControlAccessories.Contains(tabPageBteColors))
            {
                tabControlAccessories.TabPages.Remove(tabPageBteColors);
            }
            if (tabControlAccessories.Contains(tabPageSmartRemoteControl))
            {
                tabControlAccessories.TabPages.Remove(tabPageSmartRemoteControl);
                // The Hiban tab is removed together with the smart tab, because it is only ever
                // added alongside it.
                tabControlAccessories.TabPages.Remove(tabPageHibanAccessory);
            }
            if (tabControlAccessories.Contains(tabPageIteColors))
            {
                tabControlAccessories.TabPages.Remove(tabPageIteColors);
            }

            // The smart and Hiban tabs are added only when wireless is available on every fitted
            // side and a smart range exists. The Hiban tab additionally needs its own range.
            if (FittingUtils.IsWirelessAvailableForAllFittedSides())
            {
                //Always add Smart Remote Control-Tab in Wirelss only Version
                IEnumValueRange valueRangeSr = AccessoriesHelper.SmartAccessoriesForBothSides;
                if (valueRangeSr != null)
                {
                    if (!tabControlAccessories.Contains(tabPageSmartRemoteControl))
                    {
                        tabControlAccessories.TabPages.Add(tabPageSmartRemoteControl);
                    }
                    AddSmartRemoteControls(rowControlSmartRemoteControl, valueRangeSr);

                    //Always add Hiban-Tab in Wirelss only Version
                    IEnumValueRange valueRangeHiban = AccessoriesHelper.HibanAccessoriesForBothSides;
                    if (valueRangeHiban != null)
                    {
                        if (!tabControlAccessories.Contains(tabPageHibanAccessory))
                        {
                            tabControlAccessories.TabPages.Add(tabPageHibanAccessory);
                        }
                        AddAccessories(rowControlHibanAccessory, valueRangeHiban, Side.NotSet, MaxSerialcharsForAccessory);
                    }
                }
            }
            // Remote controls are added whenever a range exists, independent of the wireless
            // check.
            IEnumValueRange valueRange = AccessoriesHelper.RemoteControlsForBothSides;
            if (valueRange != null)
            {
                if (!tabControlAccessories.Contains(tabPageRemote))
                {
                    tabControlAccessories.TabPages.Add(tabPageRemote);
                }
                AddAccessories(rowControlRemote, valueRange, Side.NotSet, MaxSerialcharsForAccessory);
            }

            //Add Tabs regarding current Connection Type (exception Wizard)
            if (!CommonData.IsWizard)
            {
                if (AccessoriesHelper.hasReceivers())
                {
                    if (!tabControlAccessories.Contains(tabPageFMReceiver))
                    {
                        tabControlAccessories.TabPages.Add(tabPageFMReceiver);
                    }
                    // Receiver tiles start on the HI sides actually fitted. When only the single
                    // supported receiver type is available, the side is left as NotSet.
                    Side side = HiSides;

                    IEnumValueRange fmReceivers = AccessoriesHelper.FmReceiversForBothSides;
                    if (AccessoriesHelper.IsOnlyMyLinkSupported(fmReceivers))
                    {
                        side = Side.NotSet;
                    }

                    AddAccessories(rowControlReceiver, fmReceivers, side, MaxSerialcharsForReceiver);
                }
                if (AccessoriesHelper.hasDynamicTransmitters())
                {
                    if (!tabControlAccessories.Contains(tabPageDynamicFMTransmitter))
                    {
                        tabControlAccessories.TabPages.Add(tabPageDynamicFMTransmitter);
                    }
                    AddAccessories(rowControlDynamicTransmitter, AccessoriesHelper.DynamicFmTransmittersForBothSides, Side.NotSet, MaxSerialcharsForAccessory);
                }
                if (AccessoriesHelper.hasTransmitters())
                {
                    if (!tabControlAccessories.Contains(tabPageFMTransmitter))
                    {
                        tabControlAccessories.TabPages.Add(tabPageFMTransmitter);
                    }
                    AddAccessories(rowControlTransmitter, AccessoriesHelper.FmTransmittersForBothSides, Side.NotSet, MaxSerialcharsForAccessory);
                }
            }

            // The color tab appears whenever colors are reported for either side, and hiSelector
            // is rebuilt with it.
            if (AccessoriesHelper.HiColorsFromBothSides != null)
            {
                if (!tabControlAccessories.Contains(tabPageBteColors))
                {
                    tabControlAccessories.TabPages.Add(tabPageBteColors);
                }
                AddHiSelectorControl(rowControlColors);
            }

            if (AccessoriesHelper.HasCustomHiInFitting)
            {
                if (!tabControlAccessories.Contains(tabPageIteColors))
                {
					// When that family is fitted, the designer's color panel is found by its key
					// and its content swapped for the alternative control. This happens only while
					// the tab is not yet in the tab control.
					if (AccessoriesHelper.HasFamilyInFitting(FamilyInfo.Audeo))
					{
						Control panel = tabPageIteColors.Controls[tabPageIteColors.Controls.IndexOfKey("panelIteColors")];
						panel.Controls.Clear();
						AudeoIntroColorControl audeoIntroControl = new AudeoIntroColorControl();
						audeoIntroControl.MinimumSize = new Size(672, 322);
						panel.Controls.Add(audeoIntroControl); 
					}
                    tabControlAccessories.TabPages.Add(tabPageIteColors);
                }
            }

            tabControlAccessories.ResumeLayout();
            ResumeLayout();
        }


        private void InitAccessoriesLegend()
        {
            // The grouping legend is shown and given its text and icons only while a Hiban
            // accessory is selected; otherwise all four labels are hidden.
            if (AccessoriesHelper.IsAccessoryHibanSelected)
            {
                labelStatusSynchronized.Visible = true;
                labelStatusUnsynchronized.Visible = true;
                labelStatusSynchronizedIcon.Visible = true;
                labelStatusUnsynchronizedIcon.Visible = true;
                labelStatusSynchronized.Text = GuiStrings.GetString( "Accessories.Msg.GroupedShort" );
                labelStatusUnsynchronized.Text = GuiStrings.GetString( "Accessories.Msg.NotGroupedShort" );
                labelStatusSynchronizedIcon.Image = GuiTools.GetImage( "ImagesMisc.synchronized.png" );
                labelStatusUnsynchronizedIcon.Image = GuiTools.GetImage( "ImagesMisc.unsynchronized.png" );
            }
            else
            {
                labelStatusSynchronized.Visible = false;
                labelStatusUnsynchronized.Visible = false;
                labelStatusSynchronizedIcon.Visible = false;
                labelStatusUnsynchronizedIcon.Visible = false;
            }
        }

        private void UpdateLayout()
        {
            // The activate button needs ShowButtons, and in the wizard also a selected
            // SoundPilotId tile. The FM buttons need ShowButtons and are never shown in the
            // wizard. Example: wizard with ShowButtons true and no SoundPilotId selected hides all
            // four buttons.
            bool activateAndResetWithRemote = _showButtons;
            if (CommonData.IsWizard)
            {
                activateAndResetWithRemote &= IsSoundPilotSelected;
            }
            buttonActivateCode.Visible = activateAndResetWithRemote;
            buttonStartFMSoftwareFMR.Visible = buttonStartFMSoftwareFMDT.Visible = buttonStartFMSoftwareFMT.Visible = (_showButtons && !CommonData.IsWizard);
        }

        private void AddAccessories(RowControl row, IEnumValueRange valueRange, Side side, int maxSerialnumberSize)
        {
            // Rebuilds the row from scratch with one tile per id. Each tile gets its id, its row
            // as Tag, a side and the selection handler. The first tile for an id is registered in
            // _hashAcc.
            row.SuspendLayout();
            row.Columns.Clear();
            row.Controls.Clear();

            if (valueRange != null)
            {
                var collection = new StringCollection();
                foreach (string sval in valueRange.Values)
                {
                    collection.Add(sval);
                }
                for (int j = 0; j < collection.Count; j++)
                {
                    string accessoryType = collection[j];
                    bool showAccessory = true;

                    // HACK R&D team wants to support SoundPilot code activation during wizard to "switch on" SoundPilot
                    // as they really prefer RemoteControl here during wearing of the aids. Handle SoundPilot only visible if
                    // it was selected once.
                    if (accessoryType == SoundPilotId && CommonData.IsWizard)
                    {
                        // During the wizard the tile is shown only if the stored session already
                        // had it selected.
                        showAccessory = IsInitialSoundPilotSelected;
                    }

                    if (showAccessory)
                    {
                        AccessoryControl acc = AddAccessory(row, maxSerialnumberSize);
                    
                        acc.StringId = accessoryType;
                        acc.Tag = row;

                        // The one hard-coded receiver id keeps the tile's default side. Other
                        // receiver ids take the side the helper says contains them, and
                        // non-receivers take the side passed in.
                        if (!accessoryType.Equals("MyLink"))
                        {
                            if (AccessoriesHelper.FmReceiversForBothSides != null && AccessoriesHelper.FmReceiversForBothSides.IsInRange(accessoryType))
                            {
                                acc.Side = AccessoriesHelper.GetSideContainingAccessory(accessoryType);
                            }
                            else
                            {
                                acc.Side = side;
                            }
                        }


                        acc.SelectedChanged += acc_SelectedChanged;

                        // A duplicate id still gets a visible tile and handler, but only the first
                        // tile is reachable through _hashAcc.
                        if (!_hashAcc.ContainsKey(accessoryType))
                        {
                            _hashAcc.Add(accessoryType, acc);
                        }
                    }
                }

                // add missing columns
                for (int k = row.Columns.Count; k < 3; k++)
                {
                    AddColumn(row);
                }
            }

            row.ResumeLayout();
        }

        private static ColumnControl AddColumn(RowControl row)
        {
            ColumnControl col = new ColumnControl();
            row.Columns.Add(col);
            return col;
        }

        private static AccessoryControl AddAccessory(RowControl row, int maxSerialnumberSize)
        {
            // Tiles fill their column and limit serial input to maxSerialnumberSize characters.
            AccessoryControl acc = new AccessoryControl();
            acc.Dock = DockStyle.Fill;
            acc.RoundEdges = RoundEdgeStyles.Top | RoundEdgeStyles.Bot;
            acc.MaxLength = maxSerialnumberSize;
            ColumnControl col = AddColumn(row);
            col.Controls.Add(acc);
            return acc;
        }

        private void tabControlAccessories_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Tab changes are only traced, and only when full fitting-action logging is on. Any
            // exception is swallowed so a logging failure never blocks switching tabs.
            try
            {
                if (GuiConfig.LogAllFittingActions)
                {
                    if (tabControlAccessories.SelectedTab != null)
                    {
                        List<TraceParam> param = new List<TraceParam>();
                        param.Add(new TraceParam("SelectedTab", tabControlAccessories.SelectedTab.Name));
                        FALogHelper.TraceCommand(TraceAction.AccessorySelectionChanged, tabControlAccessories, param);
                    }
                }
            }
            catch
            {
            }
        }

        private void AccessoriesHelper_AccessoryChanged(object sender, AccessoriesHelper.AccessoryEventArgs e)
        {
            // Any accessory change refreshes the legend. Adding a Hiban-capable accessory may also
            // prompt for wireless, and the warning label is updated afterwards.
            InitAccessoriesLegend();

            if (e != null && e.ChangeType == AccessoriesHelper.ChangeTypeAdd && AccessoriesHelper.IsAccessoriesHibanSupported(e.AccessoryType))
            {
                CheckWirelessEnabled(e.AccessoryType);
            }

            UpdateWarningMessage();
        }

        private void FittingTools_FittingChanged(object sender, EventArgs e)
        {
            RefreshSmartControlDisplay();
        }

        private void FittingTools_HiOptionsChanged(object sender, EventArgs e)
        {
            RefreshSmartControlDisplay();
        }

        private void acc_SelectedChanged(object sender, EventArgs e)
        {
            // Maps the tile id onto a RemoteControlType flag, matching names case-insensitively.
            // Ids that are not enum names leave the type as None, so the node's flags are written
            // back unchanged.
            string name = ((AccessoryControl) sender).StringId;

            IProgramManagerNode pmn = FittingUtils.CurrentPatient.ProgramManagerNode;
            if (pmn != null)
            {
                RemoteControlType type = RemoteControlType.None;
                RemoteControlType origTypes = pmn.GetRemoteControls();
                try
                {
                    type = (RemoteControlType) Enum.Parse(typeof (RemoteControlType), name, true);
                }
                catch
                {
                }
                bool selected = ((AccessoryControl) sender).Selected;
                FALogSelectedAccessoryChanged(sender, type, selected);
                // Selecting ORs the flag in and deselecting masks it out. Example: with flags A|B,
                // deselecting B writes A.
                if (selected)
                {
                    pmn.SetRemoteControls(origTypes | type, true);
                }
                else
                {
                    pmn.SetRemoteControls(origTypes & ~type, true);
                }
            }

            if (name == SoundPilotId)
            {
                // The activate button follows the tile. Deselecting also resets the stored code,
                // and a failure is shown as a message box using the exception message as a string
                // key.
                buttonActivateCode.Enabled = ((AccessoryControl) sender).Selected;
                if (((AccessoryControl)sender).Selected == false)
                {
                    try
                    {
                        CommonData.ResetSoundPilotCode();
                    }
                    catch (Exception ex)
                    {
                        MsgBox.Show(GuiStrings.GetString(ex.Message), GuiStrings.GetString("Error"),
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            else if (AccessoriesHelper.FmReceiversForBothSides != null && AccessoriesHelper.FmReceiversForBothSides.IsInRange(name))
            {
                // Both-sided fitting, a receiver just selected, and only the left side filled.
                // Non-both-sided ids lock the unselected receivers. Unselected both-sided receiver
                // tiles with side Both or NotSet are moved to Right, so the next pick fills the
                // empty side.
                if (((AccessoryControl)sender).Selected && 
                    HiSides == Side.Both && 
                    RetrieveSelection(rowControlReceiver, Side.Left) != null  && 
                    RetrieveSelection(rowControlReceiver, Side.Right) == null)
                {
                    foreach (AccessoryControl control in _hashAcc.Values)
                    {
                        if (AccessoriesHelper.GetSideSupportingAccessory(control.StringId) != Side.Both)
                        {
                            FMReceiverSelected(false);
                        }
                        else
                        {
                            if (control.Side == Side.Both || control.Side == Side.NotSet)
                            {
                                if (!control.Selected && AccessoriesHelper.FmReceiversForBothSides.IsInRange(control.StringId))
                                {
                                    control.Side = Side.Right;
                                }
                            }
                        }
                    }
                }
                else if (((AccessoryControl)sender).Selected &&
                         HiSides == Side.Both &&
                         RetrieveSelection(rowControlReceiver, Side.Left) == null &&
                         RetrieveSelection(rowControlReceiver, Side.Right) != null)
                {
                    // Mirror case: only the right side is filled, so unselected both-sided
                    // receiver tiles are moved to Left.
                    foreach (AccessoryControl control in _hashAcc.Values)
                    {
                        if (AccessoriesHelper.GetSideSupportingAccessory(control.StringId) != Side.Both)
                        {
                            FMReceiverSelected(false);
                        }
                        else
                        {
                            if (control.Side == Side.Both || control.Side == Side.NotSet)
                            {
                                if (!control.Selected && AccessoriesHelper.FmReceiversForBothSides.IsInRange(control.StringId))
                                {
                                    control.Side = Side.Left;
                                }
                            }
                        }
                    }
                }
                else if (((AccessoryControl) sender).Selected &&
                         HiSides == Side.Both &&
                         RetrieveSelection(rowControlReceiver, Side.Left) != null && 
                         RetrieveSelection(rowControlReceiver, Side.Right) != null)
                {
                    // Both sides now filled. Unselected receivers are locked and unselected tiles
                    // return to their default side. A both-sided selected tile serving only one
                    // side when the two sides differ is pinned to that side.
                    FMReceiverSelected(false);
                    foreach (AccessoryControl control in _hashAcc.Values)
                    {
                        if (!control.Selected)
                        {
                            if (!control.StringId.Equals("MyLink") && AccessoriesHelper.FmReceiversForBothSides.IsInRange(control.StringId))
                            {
                                control.Side = AccessoriesHelper.GetSideContainingAccessory(control.StringId);
                            }
                            else
                            {
                                control.Side = Side.NotSet;
                            }
                        }


                        if (control.Side == Side.Both && control.Selected)
                        {
                            var left = RetrieveSelection(rowControlReceiver, Side.Left);
                            var right = RetrieveSelection(rowControlReceiver, Side.Right);
                            if (!left.Name.Equals(right.Name))
                            {
                                if (left.Name.Equals(control.StringId))
                                {
                                    control.Side = Side.Left;
                                }
                                else if (right.Name.Equals(control.StringId))
                                {
                                    control.Side = Side.Right;
                                }
                            }
                        }
                    }
                }

                else if (HiSides != Side.Both) /* single sided */
                {
                    // On a single-sided fitting, only one receiver may be chosen. Selecting locks
                    // the others, and deselecting unlocks them.
                    if (((AccessoryControl)sender).Selected)
                    {
                        FMReceiverSelected(false);
                    }
                    else
                    {
                        FMReceiverSelected(true);

                    }
                }
                else
                {
                    // Reached after a deselection on a both-sided fitting, or when no earlier
                    // branch matched. Receivers are unlocked, then each tile's side is reassigned
                    // from what remains selected. They are locked again if both sides are still
                    // filled.
                    FMReceiverSelected(true);
                    foreach (AccessoryControl control in _hashAcc.Values)
                    {
                        PatientAccessory left = RetrieveSelection(rowControlReceiver, Side.Left);
                        PatientAccessory right = RetrieveSelection(rowControlReceiver, Side.Right);
                        if (left != null && right == null)
                        {
                            if (!control.Selected && AccessoriesHelper.FmReceiversForBothSides.IsInRange(control.StringId))
                            {
                                control.Side = Side.Right;
                            }
                        }
                        else if (left == null && right != null)
                        {
                            if (!control.Selected && AccessoriesHelper.FmReceiversForBothSides.IsInRange(control.StringId))
                            {
                                control.Side = Side.Left;
                            }
                        }
                        else
                        {
                            if (!control.StringId.Equals("MyLink") && AccessoriesHelper.FmReceiversForBothSides.IsInRange(control.StringId))
                            {
                                control.Side = AccessoriesHelper.GetSideContainingAccessory(control.StringId);
                            }
                            else
                            {
                                control.Side = Side.NotSet;
                            }

                            if (left != null && right != null)
                            {
                                FMReceiverSelected(false);
                            }
                        }
                    }
                }
            }
            // Any tile change can make or break a remote device selection, so power save is
            // recomputed after every click.
            UpdatedRemoteControlPowerSave();
        }

        private void FALogSelectedAccessoryChanged(object sender, RemoteControlType type, bool selected)
        {
            // The debug line is written on every call. Only the trace call is subject to the
            // initializing and logging checks.
            Debug.WriteLine((sender == this ? "this " : "other") + " selected=" + type, "Accessories");
            try
            {
                // Exceptions from tracing are swallowed so logging never interrupts a selection
                // change.
                if (!_isInitializing && GuiConfig.LogAllFittingActions)
                {
                    // Log as Fitting Action only if an active user action was the cause, not if the change has been done by
                    // some internal software part.
                    IDictionary<string, object> valueDict = new Dictionary<string, object>();
                    valueDict.Add("Name", type);
                    valueDict.Add("Selected", selected);
                    FALogHelper.TraceCommand(sender, "SelectedChanged", null, valueDict);
                }
            }
            catch
            {
            }
        }

        private void tabPageRemote_Resize(object sender, EventArgs e)
        {
            // Each FM and remote tab resize recomputes button visibility through UpdateLayout.
            UpdateLayout();
        }

        private void tabPageFMReceiver_Resize(object sender, EventArgs e)
        {
            UpdateLayout();
        }

        private void tabPageFMTransmitter_Resize(object sender, EventArgs e)
        {
            UpdateLayout();
        }

        private void tabPageDynamicFMTransmitter_Resize(object sender, EventArgs e)
        {
            UpdateLayout();
        }

        private void FittingTools_ProgramChanged(object sender, ProgramChangedEventArgs e)
        {
            // Only the "ResetHI" hint reloads the tiles from the session; other program changes
            // are ignored here.
            if (e.Hint == "ResetHI")
            {
                InitSelections();
            }
        }

        private void checkBoxDisableRemoteControls_CheckedChanged(object sender, EventArgs e)
        {
            // Every power-save box routes its new value into SetRemoteControlPowerSave, which
            // copies it to the other three boxes and to RemoteControlEnabled.
            CheckBox cb = (CheckBox) sender;
            SetRemoteControlPowerSave(cb.Checked);
        }

        private void checkBoxDisableRemoteControlFMR_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = (CheckBox)sender;
            SetRemoteControlPowerSave(cb.Checked);
        }

        private void checkBoxDisableRemoteControlsFMT_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = (CheckBox) sender;
            SetRemoteControlPowerSave(cb.Checked);
        }

        private void checkBoxDisableRemoteControlFMDT_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = (CheckBox)sender;
            SetRemoteControlPowerSave(cb.Checked);
        }

        private void OnCommonData_Saving(object sender, EventArgs e)
        {
            // Writes the session selection to the patient, then discards the session copy.
            AccessoriesHelper.SaveToPatientAccessories();

            AccessoriesHelper.SessionsPatientAccessories = null;
        }

        private static void ClientTools_SelectedPatientChanged(object sender, EventArgs e)
        {
            // Clears the session accessories on patient change so no selection carries over to the
            // next patient.
            AccessoriesHelper.SessionsPatientAccessories = null;
        }

        /// <summary>
        /// Nothing needs to happen before initialization; the work is done in EndInit.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
            // Recomputes button visibility once designer initialization ends, except inside the
            // designer.
            if (!DesignMode)
            {
                UpdateLayout();
            }
        }

#region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Accessories));
            this.tabControlAccessories = new ZalleRo.AppPlatform.Gui.TabControl();
            this.tabPageRemote = new System.Windows.Forms.TabPage();
            this.tableControlRemote = new ZalleRo.AppPlatform.Gui.TableControl();
            this.rowControlRemote = new ZalleRo.AppPlatform.Gui.RowControl();
            this.rowControlEnable = new ZalleRo.AppPlatform.Gui.RowControl();
            this.columnControlEnable = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.buttonActivateCode = new ZalleRo.AppPlatform.Gui.Button();
            this.checkBoxDisableRemoteControls = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.tabPageDynamicFMTransmitter = new System.Windows.Forms.TabPage();
            this.rowControlDynamicTransmitter = new ZalleRo.AppPlatform.Gui.RowControl();
            this.rowControlRemoteControlDisableFMDT = new ZalleRo.AppPlatform.Gui.RowControl();
            this.RemoteControlDisableFMDT = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.buttonStartFMSoftwareFMDT = new ZalleRo.AppPlatform.Gui.Button();
            this.checkBoxDisableRemoteControlFMDT = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.tabPageFMTransmitter = new System.Windows.Forms.TabPage();
            this.tableControlFMTransmitter = new ZalleRo.AppPlatform.Gui.TableControl();
            this.rowControlTransmitter = new ZalleRo.AppPlatform.Gui.RowControl();
            this.rowControlRemoteControlDisableFMT = new ZalleRo.AppPlatform.Gui.RowControl();
            this.columnControlRemoteControlDisableFMT = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.buttonStartFMSoftwareFMT = new ZalleRo.AppPlatform.Gui.Button();
            this.checkBoxDisableRemoteControlsFMT = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.tabPageFMReceiver = new System.Windows.Forms.TabPage();
            this.tableControlFMReceiver = new ZalleRo.AppPlatform.Gui.TableControl();
            this.rowControlReceiver = new ZalleRo.AppPlatform.Gui.RowControl();
            this.rowControlRemoteControlDisableFM = new ZalleRo.AppPlatform.Gui.RowControl();
            this.columnControlRemoteControlEnableFM = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.buttonStartFMSoftwareFMR = new ZalleRo.AppPlatform.Gui.Button();
            this.checkBoxDisableRemoteControlFMR = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.tabPageBteColors = new System.Windows.Forms.TabPage();
            this.tableControlColors = new ZalleRo.AppPlatform.Gui.TableControl();
            this.rowControlColors = new ZalleRo.AppPlatform.Gui.RowControl();
            this.tabPageIteColors = new System.Windows.Forms.TabPage();
            this.panelIteColors = new System.Windows.Forms.Panel();
            this.iteColorControl1 = new ZalleRo.FittingApp.Fentanix.IpfgForms.Accessory.IteColorControl();
            this.tabPageSmartRemoteControl = new System.Windows.Forms.TabPage();
            this.tableControlSmartRemoteControl = new ZalleRo.AppPlatform.Gui.TableControl();
            this.rowControlSmartRemoteControl = new ZalleRo.AppPlatform.Gui.RowControl();
            this.rowControlSynchronizeSmartRcs = new ZalleRo.AppPlatform.Gui.RowControl();
            this.columnControlStatusPilotInfo = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.label1 = new ZalleRo.AppPlatform.Gui.Label();
            this.columnSeparator = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.labelSeparator = new ZalleRo.AppPlatform.Gui.Label();
            this.columnControlSynchronizeSmartRcs = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.buttonAccessoryOptions = new ZalleRo.AppPlatform.Gui.Button();
            this.buttonSynchronizeAccessories = new ZalleRo.AppPlatform.Gui.Button();
            this.panelGroupingLegend = new ZalleRo.AppPlatform.Gui.Panel();
            this.labelStatusSynchronizedIcon = new ZalleRo.AppPlatform.Gui.Label();
            this.labelStatusSynchronized = new ZalleRo.AppPlatform.Gui.Label();
            this.labelStatusUnsynchronizedIcon = new ZalleRo.AppPlatform.Gui.Label();
            this.labelStatusUnsynchronized = new ZalleRo.AppPlatform.Gui.Label();
            this.tabPageHibanAccessory = new System.Windows.Forms.TabPage();
            this.tableControlHibanAccessory = new ZalleRo.AppPlatform.Gui.TableControl();
            this.rowControlHibanAccessory = new ZalleRo.AppPlatform.Gui.RowControl();
            this.rowControlPlaceHolder = new ZalleRo.AppPlatform.Gui.RowControl();
            this.toolBarImageSet1 = new ToolBarImageSet(this.components);
            this.tabControlAccessories.SuspendLayout();
            this.tabPageRemote.SuspendLayout();
            this.tableControlRemote.SuspendLayout();
            this.rowControlEnable.SuspendLayout();
            this.columnControlEnable.SuspendLayout();
            this.tabPageDynamicFMTransmitter.SuspendLayout();
            this.rowControlRemoteControlDisableFMDT.SuspendLayout();
            this.RemoteControlDisableFMDT.SuspendLayout();
            this.tabPageFMTransmitter.SuspendLayout();
            this.tableControlFMTransmitter.SuspendLayout();
            this.rowControlRemoteControlDisableFMT.SuspendLayout();
            this.columnControlRemoteControlDisableFMT.SuspendLayout();
            this.tabPageFMReceiver.SuspendLayout();
            this.tableControlFMReceiver.SuspendLayout();
            this.rowControlRemoteControlDisableFM.SuspendLayout();
            this.columnControlRemoteControlEnableFM.SuspendLayout();
            this.tabPageBteColors.SuspendLayout();
            this.tableControlColors.SuspendLayout();
            this.tabPageIteColors.SuspendLayout();
            this.panelIteColors.SuspendLayout();
            this.tabPageSmartRemoteControl.SuspendLayout();
            this.tableControlSmartRemoteControl.SuspendLayout();
            this.rowControlSynchronizeSmartRcs.SuspendLayout();
            this.columnControlStatusPilotInfo.SuspendLayout();
            this.columnSeparator.SuspendLayout();
            this.columnControlSynchronizeSmartRcs.SuspendLayout();
            this.panelGroupingLegend.SuspendLayout();
            this.tabPageHibanAccessory.SuspendLayout();
            this.tableControlHibanAccessory.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlAccessories
            // 
            this.tabControlAccessories.Controls.Add(this.tabPageRemote);
            this.tabControlAccessories.Controls.Add(this.tabPageDynamicFMTransmitter);
            this.tabControlAccessories.Controls.Add(this.tabPageFMTransmitter);
            this.tabControlAccessories.Controls.Add(this.tabPageFMReceiver);
            this.tabControlAccessories.Controls.Add(this.tabPageBteColors);
            this.tabControlAccessories.Controls.Add(this.tabPageIteColors);
            this.tabControlAccessories.Controls.Add(this.tabPageSmartRemoteControl);
            this.tabControlAccessories.Controls.Add(this.tabPageHibanAccessory);
            resources.ApplyResources(this.tabControlAccessories, "tabControlAccessories");
            this.tabControlAccessories.Name = "tabControlAccessories";
            this.tabControlAccessories.SelectedIndex = 0;
            this.tabControlAccessories.TabEdgeSize = new System.Drawing.Size(12, 12);
            // 
            // tabPageRemote
            // 
            this.tabPageRemote.BackColor = System.Drawing.Color.LightGray;
            this.tabPageRemote.Controls.Add(this.tableControlRemote);
            resources.ApplyResources(this.tabPageRemote, "tabPageRemote");
            this.tabPageRemote.Name = "tabPageRemote";
            this.tabPageRemote.UseVisualStyleBackColor = true;
            this.tabPageRemote.Resize += new System.EventHandler(this.tabPageRemote_Resize);
            // 
            // tableControlRemote
            // 
            this.tableControlRemote.Controls.Add(this.rowControlRemote);
            this.tableControlRemote.Controls.Add(this.rowControlEnable);
            resources.ApplyResources(this.tableControlRemote, "tableControlRemote");
            this.tableControlRemote.Name = "tableControlRemote";
            this.tableControlRemote.Rows.Add(this.rowControlRemote);
            this.tableControlRemote.Rows.Add(this.rowControlEnable);
            // 
            // rowControlRemote
            // 
            resources.ApplyResources(this.rowControlRemote, "rowControlRemote");
            this.rowControlRemote.Name = "rowControlRemote";
            // 
            // rowControlEnable
            // 
            this.rowControlEnable.Columns.Add(this.columnControlEnable);
            this.rowControlEnable.Controls.Add(this.columnControlEnable);
            resources.ApplyResources(this.rowControlEnable, "rowControlEnable");
            this.rowControlEnable.HeightPixel = 40;
            this.rowControlEnable.HeightTypeInt = 2;
            this.rowControlEnable.Name = "rowControlEnable";
            // 
            // columnControlEnable
            // 
            resources.ApplyResources(this.columnControlEnable, "columnControlEnable");
            this.columnControlEnable.Controls.Add(this.buttonActivateCode);
            this.columnControlEnable.Controls.Add(this.checkBoxDisableRemoteControls);
            this.columnControlEnable.Name = "columnControlEnable";
            // 
            // buttonActivateCode
            // 
            resources.ApplyResources(this.buttonActivateCode, "buttonActivateCode");
            this.buttonActivateCode.Border3DColor = System.Drawing.Color.White;
            this.buttonActivateCode.BorderSize = 3;
            this.buttonActivateCode.Name = "buttonActivateCode";
            // 
            // checkBoxDisableRemoteControls
            // 
            resources.ApplyResources(this.checkBoxDisableRemoteControls, "checkBoxDisableRemoteControls");
            this.checkBoxDisableRemoteControls.Name = "checkBoxDisableRemoteControls";
            this.checkBoxDisableRemoteControls.CheckedChanged += new System.EventHandler(this.checkBoxDisableRemoteControls_CheckedChanged);
            // 
            // tabPageDynamicFMTransmitter
            // 
            this.tabPageDynamicFMTransmitter.BackColor = System.Drawing.Color.LightGray;
            this.tabPageDynamicFMTransmitter.Controls.Add(this.rowControlDynamicTransmitter);
            this.tabPageDynamicFMTransmitter.Controls.Add(this.rowControlRemoteControlDisableFMDT);
            resources.ApplyResources(this.tabPageDynamicFMTransmitter, "tabPageDynamicFMTransmitter");
            this.tabPageDynamicFMTransmitter.Name = "tabPageDynamicFMTransmitter";
            this.tabPageDynamicFMTransmitter.UseVisualStyleBackColor = true;
            this.tabPageDynamicFMTransmitter.Resize += new System.EventHandler(this.tabPageDynamicFMTransmitter_Resize);
            // 
            // rowControlDynamicTransmitter
            // 
            resources.ApplyResources(this.rowControlDynamicTransmitter, "rowControlDynamicTransmitter");
            this.rowControlDynamicTransmitter.Name = "rowControlDynamicTransmitter";
            // 
            // rowControlRemoteControlDisableFMDT
            // 
            this.rowControlRemoteControlDisableFMDT.Columns.Add(this.RemoteControlDisableFMDT);
            this.rowControlRemoteControlDisableFMDT.Controls.Add(this.RemoteControlDisableFMDT);
            resources.ApplyResources(this.rowControlRemoteControlDisableFMDT, "rowControlRemoteControlDisableFMDT");
            this.rowControlRemoteControlDisableFMDT.HeightPixel = 40;
            this.rowControlRemoteControlDisableFMDT.HeightTypeInt = 2;
            this.rowControlRemoteControlDisableFMDT.Name = "rowControlRemoteControlDisableFMDT";
            // 
            // RemoteControlDisableFMDT
            // 
            resources.ApplyResources(this.RemoteControlDisableFMDT, "RemoteControlDisableFMDT");
            this.RemoteControlDisableFMDT.Controls.Add(this.buttonStartFMSoftwareFMDT);
            this.RemoteControlDisableFMDT.Controls.Add(this.checkBoxDisableRemoteControlFMDT);
            this.RemoteControlDisableFMDT.Name = "RemoteControlDisableFMDT";
            // 
            // buttonStartFMSoftwareFMDT
            // 
            resources.ApplyResources(this.buttonStartFMSoftwareFMDT, "buttonStartFMSoftwareFMDT");
            this.buttonStartFMSoftwareFMDT.Border3DColor = System.Drawing.Color.White;
            this.buttonStartFMSoftwareFMDT.BorderSize = 3;
            this.buttonStartFMSoftwareFMDT.Name = "buttonStartFMSoftwareFMDT";
            // 
            // checkBoxDisableRemoteControlFMDT
            // 
            resources.ApplyResources(this.checkBoxDisableRemoteControlFMDT, "checkBoxDisableRemoteControlFMDT");
            this.checkBoxDisableRemoteControlFMDT.Name = "checkBoxDisableRemoteControlFMDT";
            this.checkBoxDisableRemoteControlFMDT.CheckedChanged += new System.EventHandler(this.checkBoxDisableRemoteControlFMDT_CheckedChanged);
            // 
            // tabPageFMTransmitter
            // 
            this.tabPageFMTransmitter.BackColor = System.Drawing.Color.LightGray;
            this.tabPageFMTransmitter.Controls.Add(this.tableControlFMTransmitter);
            resources.ApplyResources(this.tabPageFMTransmitter, "tabPageFMTransmitter");
            this.tabPageFMTransmitter.Name = "tabPageFMTransmitter";
            this.tabPageFMTransmitter.UseVisualStyleBackColor = true;
            this.tabPageFMTransmitter.Resize += new System.EventHandler(this.tabPageFMTransmitter_Resize);
            // 
            // tableControlFMTransmitter
            // 
            this.tableControlFMTransmitter.Controls.Add(this.rowControlTransmitter);
            this.tableControlFMTransmitter.Controls.Add(this.rowControlRemoteControlDisableFMT);
            resources.ApplyResources(this.tableControlFMTransmitter, "tableControlFMTransmitter");
            this.tableControlFMTransmitter.Name = "tableControlFMTransmitter";
            this.tableControlFMTransmitter.Rows.Add(this.rowControlTransmitter);
            this.tableControlFMTransmitter.Rows.Add(this.rowControlRemoteControlDisableFMT);
            // 
            // rowControlTransmitter
            // 
            resources.ApplyResources(this.rowControlTransmitter, "rowControlTransmitter");
            this.rowControlTransmitter.Name = "rowControlTransmitter";
            // 
            // rowControlRemoteControlDisableFMT
            // 
            this.rowControlRemoteControlDisableFMT.Columns.Add(this.columnControlRemoteControlDisableFMT);
            this.rowControlRemoteControlDisableFMT.Controls.Add(this.columnControlRemoteControlDisableFMT);
            resources.ApplyResources(this.rowControlRemoteControlDisableFMT, "rowControlRemoteControlDisableFMT");
            this.rowControlRemoteControlDisableFMT.HeightPixel = 40;
            this.rowControlRemoteControlDisableFMT.HeightTypeInt = 2;
            this.rowControlRemoteControlDisableFMT.Name = "rowControlRemoteControlDisableFMT";
            // 
            // columnControlRemoteControlDisableFMT
            // 
            resources.ApplyResources(this.columnControlRemoteControlDisableFMT, "columnControlRemoteControlDisableFMT");
            this.columnControlRemoteControlDisableFMT.Controls.Add(this.buttonStartFMSoftwareFMT);
            this.columnControlRemoteControlDisableFMT.Controls.Add(this.checkBoxDisableRemoteControlsFMT);
            this.columnControlRemoteControlDisableFMT.Name = "columnControlRemoteControlDisableFMT";
            // 
            // buttonStartFMSoftwareFMT
            // 
            resources.ApplyResources(this.buttonStartFMSoftwareFMT, "buttonStartFMSoftwareFMT");
            this.buttonStartFMSoftwareFMT.Border3DColor = System.Drawing.Color.White;
            this.buttonStartFMSoftwareFMT.BorderSize = 3;
            this.buttonStartFMSoftwareFMT.Name = "buttonStartFMSoftwareFMT";
            // 
            // checkBoxDisableRemoteControlsFMT
            // 
            resources.ApplyResources(this.checkBoxDisableRemoteControlsFMT, "checkBoxDisableRemoteControlsFMT");
            this.checkBoxDisableRemoteControlsFMT.Name = "checkBoxDisableRemoteControlsFMT";
            this.checkBoxDisableRemoteControlsFMT.CheckedChanged += new System.EventHandler(this.checkBoxDisableRemoteControlsFMT_CheckedChanged);
            // 
            // tabPageFMReceiver
            // 
            this.tabPageFMReceiver.BackColor = System.Drawing.Color.LightGray;
            this.tabPageFMReceiver.Controls.Add(this.tableControlFMReceiver);
            resources.ApplyResources(this.tabPageFMReceiver, "tabPageFMReceiver");
            this.tabPageFMReceiver.Name = "tabPageFMReceiver";
            this.tabPageFMReceiver.UseVisualStyleBackColor = true;
            this.tabPageFMReceiver.Resize += new System.EventHandler(this.tabPageFMReceiver_Resize);
            // 
            // tableControlFMReceiver
            // 
            this.tableControlFMReceiver.Controls.Add(this.rowControlReceiver);
            this.tableControlFMReceiver.Controls.Add(this.rowControlRemoteControlDisableFM);
            resources.ApplyResources(this.tableControlFMReceiver, "tableControlFMReceiver");
            this.tableControlFMReceiver.Name = "tableControlFMReceiver";
            this.tableControlFMReceiver.Rows.Add(this.rowControlReceiver);
            this.tableControlFMReceiver.Rows.Add(this.rowControlRemoteControlDisableFM);
            // 
            // rowControlReceiver
            // 
            resources.ApplyResources(this.rowControlReceiver, "rowControlReceiver");
            this.rowControlReceiver.Name = "rowControlReceiver";
            // 
            // rowControlRemoteControlDisableFM
            // 
            this.rowControlRemoteControlDisableFM.Columns.Add(this.columnControlRemoteControlEnableFM);
            this.rowControlRemoteControlDisableFM.Controls.Add(this.columnControlRemoteControlEnableFM);
            resources.ApplyResources(this.rowControlRemoteControlDisableFM, "rowControlRemoteControlDisableFM");
            this.rowControlRemoteControlDisableFM.HeightPixel = 40;
            this.rowControlRemoteControlDisableFM.HeightTypeInt = 2;
            this.rowControlRemoteControlDisableFM.Name = "rowControlRemoteControlDisableFM";
            // 
            // columnControlRemoteControlEnableFM
            // 
            resources.ApplyResources(this.columnControlRemoteControlEnableFM, "columnControlRemoteControlEnableFM");
            this.columnControlRemoteControlEnableFM.Controls.Add(this.buttonStartFMSoftwareFMR);
            this.columnControlRemoteControlEnableFM.Controls.Add(this.checkBoxDisableRemoteControlFMR);
            this.columnControlRemoteControlEnableFM.Name = "columnControlRemoteControlEnableFM";
            // 
            // buttonStartFMSoftwareFMR
            // 
            resources.ApplyResources(this.buttonStartFMSoftwareFMR, "buttonStartFMSoftwareFMR");
            this.buttonStartFMSoftwareFMR.Border3DColor = System.Drawing.Color.White;
            this.buttonStartFMSoftwareFMR.BorderSize = 3;
            this.buttonStartFMSoftwareFMR.Name = "buttonStartFMSoftwareFMR";
            // 
            // checkBoxDisableRemoteControlFMR
            // 
            resources.ApplyResources(this.checkBoxDisableRemoteControlFMR, "checkBoxDisableRemoteControlFMR");
            this.checkBoxDisableRemoteControlFMR.Name = "checkBoxDisableRemoteControlFMR";
            this.checkBoxDisableRemoteControlFMR.CheckedChanged += new System.EventHandler(this.checkBoxDisableRemoteControlFMR_CheckedChanged);
            // 
            // tabPageBteColors
            // 
            this.tabPageBteColors.BackColor = System.Drawing.Color.LightGray;
            this.tabPageBteColors.Controls.Add(this.tableControlColors);
            resources.ApplyResources(this.tabPageBteColors, "tabPageBteColors");
            this.tabPageBteColors.Name = "tabPageBteColors";
            this.tabPageBteColors.UseVisualStyleBackColor = true;
            // 
            // tableControlColors
            // 
            this.tableControlColors.Controls.Add(this.rowControlColors);
            resources.ApplyResources(this.tableControlColors, "tableControlColors");
            this.tableControlColors.Name = "tableControlColors";
            this.tableControlColors.Rows.Add(this.rowControlColors);
            // 
            // rowControlColors
            // 
            resources.ApplyResources(this.rowControlColors, "rowControlColors");
            this.rowControlColors.Name = "rowControlColors";
            // 
            // tabPageIteColors
            // 
            this.tabPageIteColors.BackColor = System.Drawing.Color.LightGray;
            this.tabPageIteColors.Controls.Add(this.panelIteColors);
            resources.ApplyResources(this.tabPageIteColors, "tabPageIteColors");
            this.tabPageIteColors.Name = "tabPageIteColors";
            this.tabPageIteColors.UseVisualStyleBackColor = true;
            // 
            // panelIteColors
            // 
            resources.ApplyResources(this.panelIteColors, "panelIteColors");
            this.panelIteColors.Controls.Add(this.iteColorControl1);
            this.panelIteColors.Name = "panelIteColors";
            // 
            // iteColorControl1
            // 
            resources.ApplyResources(this.iteColorControl1, "iteColorControl1");
            this.iteColorControl1.MinimumSize = new System.Drawing.Size(672, 322);
            this.iteColorControl1.Name = "iteColorControl1";
            // 
            // tabPageSmartRemoteControl
            // 
            this.tabPageSmartRemoteControl.BackColor = System.Drawing.Color.LightGray;
            this.tabPageSmartRemoteControl.Controls.Add(this.tableControlSmartRemoteControl);
            resources.ApplyResources(this.tabPageSmartRemoteControl, "tabPageSmartRemoteControl");
            this.tabPageSmartRemoteControl.Name = "tabPageSmartRemoteControl";
            this.tabPageSmartRemoteControl.UseVisualStyleBackColor = true;
            // 
            // tableControlSmartRemoteControl
            // 
            this.tableControlSmartRemoteControl.Controls.Add(this.rowControlSmartRemoteControl);
            this.tableControlSmartRemoteControl.Controls.Add(this.rowControlSynchronizeSmartRcs);
            resources.ApplyResources(this.tableControlSmartRemoteControl, "tableControlSmartRemoteControl");
            this.tableControlSmartRemoteControl.Name = "tableControlSmartRemoteControl";
            this.tableControlSmartRemoteControl.Rows.Add(this.rowControlSmartRemoteControl);
            this.tableControlSmartRemoteControl.Rows.Add(this.rowControlSynchronizeSmartRcs);
            // 
            // rowControlSmartRemoteControl
            // 
            resources.ApplyResources(this.rowControlSmartRemoteControl, "rowControlSmartRemoteControl");
            this.rowControlSmartRemoteControl.Name = "rowControlSmartRemoteControl";
            this.rowControlSmartRemoteControl.Resize += new System.EventHandler(this.rowControlSmartRemoteControl_Resize);
            // 
            // rowControlSynchronizeSmartRcs
            // 
            resources.ApplyResources(this.rowControlSynchronizeSmartRcs, "rowControlSynchronizeSmartRcs");
            this.rowControlSynchronizeSmartRcs.Columns.Add(this.columnControlStatusPilotInfo);
            this.rowControlSynchronizeSmartRcs.Columns.Add(this.columnSeparator);
            this.rowControlSynchronizeSmartRcs.Columns.Add(this.columnControlSynchronizeSmartRcs);
            this.rowControlSynchronizeSmartRcs.Controls.Add(this.columnControlStatusPilotInfo);
            this.rowControlSynchronizeSmartRcs.Controls.Add(this.columnSeparator);
            this.rowControlSynchronizeSmartRcs.Controls.Add(this.columnControlSynchronizeSmartRcs);
            this.rowControlSynchronizeSmartRcs.HeightPixel = 40;
            this.rowControlSynchronizeSmartRcs.HeightTypeInt = 2;
            this.rowControlSynchronizeSmartRcs.Name = "rowControlSynchronizeSmartRcs";
            // 
            // columnControlStatusPilotInfo
            // 
            resources.ApplyResources(this.columnControlStatusPilotInfo, "columnControlStatusPilotInfo");
            this.columnControlStatusPilotInfo.Controls.Add(this.label1);
            this.columnControlStatusPilotInfo.Name = "columnControlStatusPilotInfo";
            this.columnControlStatusPilotInfo.WidthPixel = 200;
            this.columnControlStatusPilotInfo.WidthTypInt = 2;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Image = null;
            this.label1.Name = "label1";
            // 
            // columnSeparator
            // 
            resources.ApplyResources(this.columnSeparator, "columnSeparator");
            this.columnSeparator.Controls.Add(this.labelSeparator);
            this.columnSeparator.Name = "columnSeparator";
            this.columnSeparator.WidthPixel = 32;
            this.columnSeparator.WidthTypInt = 2;
            // 
            // labelSeparator
            // 
            this.labelSeparator.BackColor = System.Drawing.Color.DimGray;
            resources.ApplyResources(this.labelSeparator, "labelSeparator");
            this.labelSeparator.Image = null;
            this.labelSeparator.Name = "labelSeparator";
            this.labelSeparator.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.None;
            // 
            // columnControlSynchronizeSmartRcs
            // 
            resources.ApplyResources(this.columnControlSynchronizeSmartRcs, "columnControlSynchronizeSmartRcs");
            this.columnControlSynchronizeSmartRcs.Controls.Add(this.buttonAccessoryOptions);
            this.columnControlSynchronizeSmartRcs.Controls.Add(this.buttonSynchronizeAccessories);
            this.columnControlSynchronizeSmartRcs.Controls.Add(this.panelGroupingLegend);
            this.columnControlSynchronizeSmartRcs.Name = "columnControlSynchronizeSmartRcs";
            // 
            // buttonAccessoryOptions
            // 
            this.buttonAccessoryOptions.BorderSize = 3;
            resources.ApplyResources(this.buttonAccessoryOptions, "buttonAccessoryOptions");
            this.buttonAccessoryOptions.ImageAndTextPadding = new System.Drawing.Size(6, 2);
            this.buttonAccessoryOptions.Name = "buttonAccessoryOptions";
            // 
            // buttonSynchronizeAccessories
            // 
            this.buttonSynchronizeAccessories.BorderSize = 3;
            resources.ApplyResources(this.buttonSynchronizeAccessories, "buttonSynchronizeAccessories");
            this.buttonSynchronizeAccessories.Name = "buttonSynchronizeAccessories";
            // 
            // panelGroupingLegend
            // 
            resources.ApplyResources(this.panelGroupingLegend, "panelGroupingLegend");
            this.panelGroupingLegend.Controls.Add(this.labelStatusSynchronizedIcon);
            this.panelGroupingLegend.Controls.Add(this.labelStatusSynchronized);
            this.panelGroupingLegend.Controls.Add(this.labelStatusUnsynchronizedIcon);
            this.panelGroupingLegend.Controls.Add(this.labelStatusUnsynchronized);
            this.panelGroupingLegend.Name = "panelGroupingLegend";
            this.panelGroupingLegend.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.None;
            // 
            // labelStatusSynchronizedIcon
            // 
            this.labelStatusSynchronizedIcon.Image = null;
            resources.ApplyResources(this.labelStatusSynchronizedIcon, "labelStatusSynchronizedIcon");
            this.labelStatusSynchronizedIcon.Name = "labelStatusSynchronizedIcon";
            // 
            // labelStatusSynchronized
            // 
            resources.ApplyResources(this.labelStatusSynchronized, "labelStatusSynchronized");
            this.labelStatusSynchronized.Image = null;
            this.labelStatusSynchronized.Name = "labelStatusSynchronized";
            this.labelStatusSynchronized.TextWrap = false;
            // 
            // labelStatusUnsynchronizedIcon
            // 
            this.labelStatusUnsynchronizedIcon.Image = null;
            resources.ApplyResources(this.labelStatusUnsynchronizedIcon, "labelStatusUnsynchronizedIcon");
            this.labelStatusUnsynchronizedIcon.Name = "labelStatusUnsynchronizedIcon";
            // 
            // labelStatusUnsynchronized
            // 
            resources.ApplyResources(this.labelStatusUnsynchronized, "labelStatusUnsynchronized");
            this.labelStatusUnsynchronized.Image = null;
            this.labelStatusUnsynchronized.Name = "labelStatusUnsynchronized";
            this.labelStatusUnsynchronized.TextWrap = false;
            // 
            // tabPageHibanAccessory
            // 
            this.tabPageHibanAccessory.Controls.Add(this.tableControlHibanAccessory);
            resources.ApplyResources(this.tabPageHibanAccessory, "tabPageHibanAccessory");
            this.tabPageHibanAccessory.Name = "tabPageHibanAccessory";
            this.tabPageHibanAccessory.UseVisualStyleBackColor = true;
            // 
            // tableControlHibanAccessory
            // 
            this.tableControlHibanAccessory.Controls.Add(this.rowControlHibanAccessory);
            this.tableControlHibanAccessory.Controls.Add(this.rowControlPlaceHolder);
            resources.ApplyResources(this.tableControlHibanAccessory, "tableControlHibanAccessory");
            this.tableControlHibanAccessory.Name = "tableControlHibanAccessory";
            this.tableControlHibanAccessory.Rows.Add(this.rowControlHibanAccessory);
            this.tableControlHibanAccessory.Rows.Add(this.rowControlPlaceHolder);
            // 
            // rowControlHibanAccessory
            // 
            resources.ApplyResources(this.rowControlHibanAccessory, "rowControlHibanAccessory");
            this.rowControlHibanAccessory.Name = "rowControlHibanAccessory";
            // 
            // rowControlPlaceHolder
            // 
            resources.ApplyResources(this.rowControlPlaceHolder, "rowControlPlaceHolder");
            this.rowControlPlaceHolder.HeightPixel = 40;
            this.rowControlPlaceHolder.HeightTypeInt = 2;
            this.rowControlPlaceHolder.Name = "rowControlPlaceHolder";
            // 
            // Accessories
            // 
            this.Controls.Add(this.tabControlAccessories);
            this.Name = "Accessories";
            resources.ApplyResources(this, "$this");
            this.tabControlAccessories.ResumeLayout(false);
            this.tabPageRemote.ResumeLayout(false);
            this.tableControlRemote.ResumeLayout(false);
            this.rowControlEnable.ResumeLayout(false);
            this.columnControlEnable.ResumeLayout(false);
            this.tabPageDynamicFMTransmitter.ResumeLayout(false);
            this.rowControlRemoteControlDisableFMDT.ResumeLayout(false);
            this.RemoteControlDisableFMDT.ResumeLayout(false);
            this.tabPageFMTransmitter.ResumeLayout(false);
            this.tableControlFMTransmitter.ResumeLayout(false);
            this.rowControlRemoteControlDisableFMT.ResumeLayout(false);
            this.columnControlRemoteControlDisableFMT.ResumeLayout(false);
            this.tabPageFMReceiver.ResumeLayout(false);
            this.tableControlFMReceiver.ResumeLayout(false);
            this.rowControlRemoteControlDisableFM.ResumeLayout(false);
            this.columnControlRemoteControlEnableFM.ResumeLayout(false);
            this.tabPageBteColors.ResumeLayout(false);
            this.tableControlColors.ResumeLayout(false);
            this.tabPageIteColors.ResumeLayout(false);
            this.panelIteColors.ResumeLayout(false);
            this.tabPageSmartRemoteControl.ResumeLayout(false);
            this.tableControlSmartRemoteControl.ResumeLayout(false);
            this.rowControlSynchronizeSmartRcs.ResumeLayout(false);
            this.columnControlStatusPilotInfo.ResumeLayout(false);
            this.columnSeparator.ResumeLayout(false);
            this.columnControlSynchronizeSmartRcs.ResumeLayout(false);
            this.panelGroupingLegend.ResumeLayout(false);
            this.tabPageHibanAccessory.ResumeLayout(false);
            this.tableControlHibanAccessory.ResumeLayout(false);
            this.ResumeLayout(false);

        }
#endregion

    }
}
