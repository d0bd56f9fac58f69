/*
 * Provides static, process-wide helpers around the hearing-instrument accessories of the current
 * fitting. Per-side selection info is read from CommonData.CurrentHiSelectionInfo, and the
 * per-side value ranges (remote controls, FM receivers and transmitters, hiban bridges and
 * accessories, colors) are merged into one range for both sides. The same selection info drives
 * the checks of which side contains or supports an accessory, given the fitting's T-coil,
 * remote-control and FM capabilities. Two static fields hold patient-accessory state: a session
 * copy cloned lazily from the patient, and a copy filtered to the current instrument that
 * UpdatePatientAccessoriesforCurrentHI builds. UpdateSessionAccessories rebuilds that filtered
 * copy first, then adds and removes user changes in both copies. SaveToPatientAccessories writes
 * the session copy back to the patient.
 */
using System;
using System.Collections.Generic;

using System.Collections;
using System.Text;
using System.Windows.Forms;

using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.Utils;
using ZalleRo.AppPlatform.Hipi;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;

namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Helper for the accessories of the current fitting.
    /// </summary>
    public class AccessoriesHelper
    {
        #region Constants
        // string IDs of accessories	   
        public const string CommButtonId = "CommButton";
        public const string StatusPilotId = "StatusPilot";
        public const string MyPilotId = "MyPilot";
        public const string SoundPilot2_ID = "SoundPilot2";
        public const string SoundPilotFM_ID = "SoundPilotFM";
        public const string WatchPilot_ID = "WatchPilot";
        public const string WatchPilot2_ID = "WatchPilot2";
        public const string KeyPilot_ID = "KeyPilot";
        public const string KeyPilot2_ID = "KeyPilot2";
        public const string KeyPilot2A_ID = "KeyPilot2_A";

        /// <summary>
        /// The "g1_" prefix of this ID is the same prefix that FilterRemoteControls and
        /// FilterHibanAccessory test, so IDs with it are treated as hiban accessories and not as
        /// classic remote controls.
        /// </summary>
        public const string MyPhoneId = "g1_MyPhone";
        public const string MicroMLXS_ID = "MicroMLXS";

        public const string ML10_ID = "ML10";
        public const string ML12i_ID = "ML12i";
        public const string ML11i_ID = "ML11i";
        public const string ML8S_ID = "ML8S";
        public const string ML9i_ID = "ML9i";
        public const string ML9S_ID = "ML9S";
        public const string MLX_ID = "MLX";
        public const string MLXS_ID = "MLXS";
        public const string MLXS_Atlas_ID = "MLXS_Atlas";

        /// <summary>
        /// IsOnlyMyLinkAvailable compares against this ID, and
        /// IsAccessoryNotSupportedBecauseOfDependencies requires a T-coil fitting for it.
        /// </summary>
        public const string MyLinkId = "MyLink";

        /// <summary>
        /// The IDs from here down to EasyLink_Plus share one dependency rule in
        /// IsAccessoryNotSupportedBecauseOfDependencies: they are supported when the fitting has a
        /// T-coil, or otherwise when it has FM.
        /// </summary>
        public const string CampusS_ID = "CampusS";
        public const string CampusSX_ID = "CampusSX";
        public const string CampusSX_TT_ID = "CampusSX_TT";
        public const string Saturn_ID = "Saturn";
        public const string SmartLinkSX_ID = "SmartLinkSX";
        public const string EasyLink_ID = "EasyLink";
        public const string ZoomLink_ID = "ZoomLink";
        public const string SmartLinkSX_Plus_ID = "SmartLinkSX_Plus";
        public const string ZoomLink_Plus_ID = "ZoomLink_Plus";
        public const string EasyLink_Plus_ID = "EasyLink_Plus";

        // ChangeTypes for AccessoryEventArgs
        /// <summary> Constant </summary>
        public static string ChangeTypeRemove = "Remove";
        /// <summary> Constant </summary>
        public static string ChangeTypeAdd = "Add";
        #endregion

        #region Constructors
        /// <summary>
        /// Every member outside this constructor is static, so an instance carries no state of its
        /// own.
        /// </summary>
        public AccessoriesHelper() { }
        #endregion

        #region Members
        ///<summary>Possible intelligent FM transmitter</summary>
        public static string[] PossibleDynamicFmTransmitter = new string[] { "Saturn", "SmartLinkSX_Plus", "ZoomLink_Plus", "EasyLink_Plus" };

        #region Class<AccessoryEventArgs>
        /// <summary> User changed an accessory </summary>
        public class AccessoryEventArgs : EventArgs
        {
            #region Members
            /// <summary>
            /// Holds the accessory ID string of the changed accessory, for example one of the ID
            /// constants above.
            /// </summary>
            private string _accType;
            private string _changeType;
            #endregion

            #region Constructors
            /// <summary>
            /// Stores both values as given, with no check that changeType equals ChangeTypeAdd or
            /// ChangeTypeRemove and no null check.
            /// </summary>
            public AccessoryEventArgs(string accType, string changeType)
            {
                _accType = accType;
                _changeType = changeType;
            }
            #endregion

            #region Properties
            /// <summary>
            /// Gets the accessory type
            /// </summary>
            public string AccessoryType
            {
                get { return _accType; }
            }
            /// <summary>
            /// Get the change type whether accessory is removed or added.
            /// </summary>
            public string ChangeType
            {
                get { return _changeType; }
            }
            #endregion
        }
        #endregion

        #region Class<AccessorySynchronizationRunningEventArgs>
        /// <summary> Synchronization of accessories is running or stopped</summary>
        public class AccessorySynchronizationRunningEventArgs : EventArgs
        {
            #region Members
            private bool _isRunning;
            #endregion

            #region Constructors	
            /// <summary>
            /// A start value of true reports that synchronization began, and false reports that it
            /// stopped.
            /// </summary>
            public AccessorySynchronizationRunningEventArgs(bool start)
            {
                _isRunning = start;
            }
            #endregion

            #region Properties
            /// <summary>
            /// Returns the flag passed to the constructor unchanged.
            /// </summary>
            public bool IsRunning
            {
                get { return _isRunning; }
            }
            #endregion
        }
        #endregion

        #region Events
        /// <summary>
        /// accessory changed event
        /// </summary>
        public delegate void AccessoryEventHandler(object sender, AccessoryEventArgs e);
        /// <summary> User changed an accessory.
        /// Synchronization is notified </summary>		
        static public event AccessoryEventHandler AccessoryChanged;
        /// <summary>
        /// Invokes every subscriber first and then logs the change. The logging runs whether or not
        /// any handler is attached, and the null test only avoids invoking an empty event.
        /// </summary>
        static public void NotifyAccessoryChanged(object sender, AccessoryEventArgs e)
        {
            if (AccessoryChanged != null)
            {
                AccessoryChanged(sender, e);
            }
            FALogAccessoryChanged(sender);
        }
        /// <summary>
        /// Passes the sender on to the trace log only when it is a WinForms Control, and otherwise
        /// passes null.
        /// </summary>
        static void FALogAccessoryChanged(object sender)
        {
            // log change of accessory
            try
            {
                Control c = null;
                if (sender is Control)
                {
                    c = (Control)sender;
                }

                // Any exception thrown while tracing is caught by the empty catch below, so a
                // logging failure never reaches the code that raised the event.
                FALogHelper.TraceAccessories(TraceAction.AccessorySelectionChanged, c);
            }
            catch
            {
            }
        }

        /// <summary>
        /// accessory synchronization running event
        /// </summary>
        public delegate void AccessorySynchronizationRunningEventHandler(object sender, AccessorySynchronizationRunningEventArgs e);
        /// <summary> Synchronization of accessories started or stopped.</summary>		
        static public event AccessorySynchronizationRunningEventHandler AccessorySynchronizationRunning;
        /// <summary>
        /// Raises the start or stop notification without any logging, unlike
        /// NotifyAccessoryChanged.
        /// </summary>
        static public void NotifyAccessorySynchronizationRunning(object sender, AccessorySynchronizationRunningEventArgs e)
        {
            if (AccessorySynchronizationRunning != null)
            {
                AccessorySynchronizationRunning(sender, e);
            }
        } 
        #endregion

        #endregion

        #region Hi Selection Data
        /// <summary>
        /// Session working copy of the patient's accessories. The getter below creates it lazily,
        /// UpdateSessionAccessories changes it, SaveToPatientAccessories writes it back, and
        /// IsSaveRequired compares it. Null means no copy has been made yet.
        /// </summary>
        static private IPatientAccessories _sessionsPatientAccessories = null;
        /// <summary>
        /// Copy of the session accessories reduced to what the first selected instrument supports.
        /// Only UpdatePatientAccessoriesforCurrentHI assigns it, and the Diff methods expect it to
        /// be set before they run.
        /// </summary>
        static private IPatientAccessories _hiPatientAccessories = null;

        static public IPatientAccessories SessionsPatientAccessories
        {
            get
            {
                // The clone is made only on first access, or after the setter was given null, so
                // later reads return the same object with any edits made to it.
                if ( _sessionsPatientAccessories == null )
                {
                    // The result of this first call is discarded; the call is made for its effect,
                    // and the second call's result is what gets cloned.
                    FittingUtils.CurrentPatient.GetAccessories(); // make sure the user is up-to-date
                    // Edits made through this property then change the clone, which reaches the
                    // patient only through Assign in SaveToPatientAccessories.
                    _sessionsPatientAccessories = (IPatientAccessories)FittingUtils.CurrentPatient.GetAccessories().Clone();
                }
                return _sessionsPatientAccessories;
            }
            set
            {
                // Assigning null forces the next read to clone the patient's accessories again.
                _sessionsPatientAccessories = value;
            }
        }
        #endregion

        #region Module General

        #region Access to Selected Hearing Instrument
        /// <summary>
        /// Returns the selection info of the first side in Side.Sides order that has one, or null
        /// when no side has an instrument selected. Single-side helpers such as AccessoriesHiban
        /// and FMReceivers therefore see only that side.
        /// </summary>
        static public IHiSelectionInfo HiSelectionInfo
        {
            get
            {
                Side s;
                // The cast from ESide to Side is needed because CurrentHiSelectionInfo is indexed
                // by Side.
                foreach (ESide e in Side.Sides)
                {
                    s = (Side)e;
                    if (CommonData.CurrentHiSelectionInfo[s] != null)
                    {
                        return CommonData.CurrentHiSelectionInfo[s];
                    }
                }
                return null;
            }
        }


        /// <summary>
        /// create array where index is side enum value of the side and and the value of this index is the IHiSelectionInfo
        /// if there is no hearing instrument in the fitting at all just return an empty array, where no side is active
        /// </summary>
        static public IHiSelectionInfo[] HiSelectionInfoFromSides
        {
            get
            {
                // The array has one slot per entry of Side.Sides and is indexed by the integer
                // value of each side. A side without an instrument keeps null, so "empty" here
                // means all slots are null, not a zero-length array.
                IHiSelectionInfo[] infoArray = new IHiSelectionInfo[Side.Sides.Length];
                Side s;
                foreach (ESide e in Side.Sides)
                {
                    s = (Side)e;
                    if (CommonData.CurrentHiSelectionInfo[s] != null)
                    {
                        // Callers such as RemoteControlsForBothSides fill a fitting array by the
                        // same (int)side index, so slot i refers to the same side in both arrays.
                        infoArray[(int)s] = CommonData.CurrentHiSelectionInfo[s];
                    }
                }
                return infoArray;
            }
        }
        #endregion

        #region Check whether accessory needs to configured
        /// <summary>
        /// Check whether the accessory type needs to be configured
        /// </summary>
        /// <param name="accType">accessory type</param>
        static public bool NeedsToBeConfigured(string accType)
        {
            // Delegates directly to the accessory manager node, with no check of its own.
            return CommonData.AccessoryManagerNode.NeedsToBeConfigured(accType);
        }
        #endregion

        #region Hiban

        #region Hiban in general
        /// <summary>
        /// Gets whether we use Hiban accessories or not.
        /// </summary>
        static public bool AreAccessoriesHibanSupported
        {
            get
            {
                // Hiban support counts as present when MyPilot is in the hiban accessory range or
                // CommButton is in the hiban bridge range. Both ranges come from the first
                // selected side only.
                return IsAccessoriesHibanSupported(AccessoriesHelper.MyPilotId) || IsBridgesHibanSupported(AccessoriesHelper.CommButtonId);
            }
        }

        /// <summary>
        /// Gets whether the specific accessory is available and commissioned.
        /// </summary>
        static public bool GetIsAccessoryHibanSelected(string accType)
        {
            // Requires both conditions. An accessory the manager holds but the current instrument
            // does not support yields false.
            return IsAccessoriesHibanSupported(accType) && CommonData.AccessoryManagerNode.ContainsAccessories(accType);
        }
        /// <summary>
        /// Gets whether any hiban accessory available and commissioned.
        /// </summary>
        static public bool IsAccessoryHibanSelected
        {
            get
            {
                // Besides support, at least one MyPilot or CommButton must be held by the
                // accessory manager.
                return AreAccessoriesHibanSupported && (CommonData.AccessoryManagerNode.ContainsAccessories(MyPilotId) || CommonData.AccessoryManagerNode.ContainsAccessories(CommButtonId));
            }
        }

        /// <summary>
        /// Returns how many (hiban) accessories with accType are paired.
        /// </summary>
        static public int GetAccessoryHibanCount(string accType)
        {
            // Without hiban support the count is 0 even if the manager still holds accessories of
            // that type.
            if (AreAccessoriesHibanSupported)
            {
                return CommonData.AccessoryManagerNode.GetAccessoryCount(accType);
            }
            return 0;
        }

        /// <summary>
        /// Gets the list of synchronized accessories with the specific type.
        /// </summary>
        static public List<IAccessoryNode> GetSynchronizedAccessories(string accType)
        {
            // Builds a new list on each call, so callers may change it freely.
            List<IAccessoryNode> list = new List<IAccessoryNode>();
            foreach (IAccessoryNode an in CommonData.AccessoryManagerNode.GetAccessories(accType))
            {
                // An accessory that no longer needs saving is taken as synchronized. Nodes with
                // pending changes are left out.
                if (!an.NeedsToBeSaved())
                {
                    list.Add(an);
                }
            }
            return list;
        }

        /// <summary>
        /// Starts the syncing handling if HiBan accessories have been changed.
        /// </summary>
        static public void CheckForAccessoriesSynchronization()
        {
            // The synchronize command runs only when the manager reports unsaved changes, so
            // calling this after every change does nothing when nothing changed.
            if (CommonData.AccessoryManagerNode.NeedsToBeSaved())
            {
                Commands.Execute(Commands.CmdSynchronizeAccessories);
            }
        }
        #endregion

        #region Hiban Accessory

        #region Check Accessory Support
        /// <summary>
        /// Checks whether the accessory is supported by hiban.
        /// </summary>
        static public bool IsAccessoriesHibanSupported(string accType)
        {
            // False when no instrument is selected, because AccessoriesHiban is then null.
            return ((AccessoriesHiban != null) && AccessoriesHiban.IsInRange(accType));
        }

        /// <summary>
        /// Checks whether the bridge is supported by hiban.
        /// </summary>
        static public bool IsBridgesHibanSupported(string accType)
        {
            // Same as above for the hiban bridge range of the first selected side.
            return ((BridgesHiban != null) && BridgesHiban.IsInRange(accType));
        }

        /// <summary>
        /// Gets whether only MyLink (neither MyPilot nor CommButton) is supported.
        /// </summary>
        static public bool IsOnlyMyLinkSupported(IEnumValueRange fmReceivers)
        {
            // Besides having MyLink as the only receiver, the current fitting must exist and have
            // a T-coil, which matches the MyLink rule in
            // IsAccessoryNotSupportedBecauseOfDependencies.
            IFittingNode fitting = FittingUtils.CurrentFitting;
            return IsOnlyMyLinkAvailable(fmReceivers) &&
                (fitting != null && fitting.HasTCoil);
        }

        static public bool IsOnlyMyLinkAvailable(IEnumValueRange fmReceivers)
        {
            if (fmReceivers == null)
            {
                return false;
            }
            // Example: values {"MyLink"} give true, {"MyLink", "KeyPilot"} give false because the
            // count is 2, and an empty range gives false.
            ArrayList valueList = new ArrayList(fmReceivers.Values);
            return (valueList != null) && (valueList.Count == 1) && (valueList.Contains(MyLinkId));
        }
        #endregion

        #region Collect Remote Controls
        static public IEnumValueRange RemoteControls
        {
            get
            {
                // The range returned always comes from the first selected side's info, while the
                // loop only looks for any side whose fitting has a remote control.
                IHiSelectionInfo hi = HiSelectionInfo;
                if (hi != null)
                {
                    Side s;
                    IFittingNode node;
                    foreach (ESide e in Side.Sides)
                    {
                        s = (Side)e;
                        node = FittingTools.GetCurrentFitting(s);
                        // The range is returned only when it is non-null and has at least one
                        // value, so an empty range yields null like a missing one.
                        if (node != null && node.HasRemoteControl && (hi.RemoteControls != null && hi.RemoteControls.Values.Count > 0))
                        {
                            return hi.RemoteControls;
                        }
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Gets the combined remote controls of both sides.
        /// </summary>
        static public IEnumValueRange RemoteControlsForBothSides
        {
            get
            {
                IHiSelectionInfo[] infos = HiSelectionInfoFromSides;
                // One slot per side, filled in the second loop and merged by
                // CombineEnumValueRanges, which skips null slots.
                IEnumValueRange[] controls = new IEnumValueRange[infos.Length];
                // get fittings, because rc is only returned by hisi, when fitting has rc as well
                IFittingNode[] fittings = new IFittingNode[Side.Sides.Length];
                Side side;
                foreach (ESide e in Side.Sides)
                {
                    side = (Side)e;
                    // The fittings are gathered first because a side's remote controls count only
                    // when that side's fitting itself has a remote control.
                    fittings[(int)side] = FittingTools.GetCurrentFitting(side);
                }
                for (int i = 0; i < infos.Length; i++)
                {
                    // A side is used only when it has both a selected instrument and a current
                    // fitting.
                    if (infos[i] != null && fittings[i] != null)
                    {
                        if (fittings[i].HasRemoteControl)
                        {
                            if (infos[i].RemoteControls != null &&
                                infos[i].RemoteControls.Values.Count > 0)
                            {
                                // filter remote controls
                                controls[i] = FilterRemoteControls(infos[i].RemoteControls);
                            }
                        }
                    }
                }
                return CombineEnumValueRanges(controls);
            }
        }
        /// <summary>
        /// Gets the combined hiban accessories of both sides.
        /// </summary>
        static public IEnumValueRange HibanAccessoriesForBothSides
        {
            get
            {
                // Unlike RemoteControlsForBothSides, this takes a side's hiban entries whether or
                // not that side's fitting reports a remote control.
                IHiSelectionInfo[] infos = HiSelectionInfoFromSides;
                IEnumValueRange[] controls = new IEnumValueRange[infos.Length];
                // get fittings, because rc is only returned by hisi, when fitting has rc as well
                IFittingNode[] fittings = new IFittingNode[Side.Sides.Length];
                Side side;
                foreach (ESide e in Side.Sides)
                {
                    side = (Side)e;
                    fittings[(int)side] = FittingTools.GetCurrentFitting(side);
                }
                for (int i = 0; i < infos.Length; i++)
                {
                    if (infos[i] != null)
                    {
                        if (infos[i].RemoteControls != null)
                        {
                            // filter remote controls
                            IEnumValueRange x = FilterHibanAccessory(infos[i].RemoteControls);
                            // Only non-empty results are stored, so a side with no hiban entries
                            // adds nothing to the merge.
                            if (x.Values.Count > 0)
                            {
                                controls[i] = x;
                            }
                        }
                    }
                }
                // Returns null when neither side has any hiban accessory.
                return CombineEnumValueRanges(controls);
            }
        }
        /// <summary>
        /// Gets the hiban accessories.
        /// </summary>
        static public IEnumValueRange AccessoriesHiban
        {
            get
            {
                // Reads only the first selected side. Use SmartAccessoriesForBothSides for the
                // merged view.
                IHiSelectionInfo hi = HiSelectionInfo;
                if (hi != null)
                {
                    return hi.AccessoriesHiban;
                }
                return null;
            }
        }

        #endregion
        #endregion


        static public IEnumValueRange SmartAccessoriesForBothSides
        {
            get
            {
                // Merges each side's full hiban accessory range, without the prefix filtering that
                // HibanAccessoriesForBothSides applies to remote controls.
                IHiSelectionInfo[] infos = HiSelectionInfoFromSides;
                IEnumValueRange[] accessories = new IEnumValueRange[infos.Length];
                for (int i = 0; i < infos.Length; i++)
                {
                    if (infos[i] != null)
                    {
                        accessories[i] = infos[i].AccessoriesHiban;
                    }
                }
                // When both sides list the same accessory, the byte value of the lower-indexed
                // side wins.
                return CombineEnumValueRanges(accessories);
            }
        }
        static public IEnumValueRange BridgesHiban
        {
            get
            {
                // Null when no side is selected, which makes IsBridgesHibanSupported return false.
                IHiSelectionInfo hi = HiSelectionInfo;
                if (hi != null)
                {
                    return hi.BridgesHiban;
                }
                return null;
            }
        }
        #endregion

        #region Gets accessories for both sides merged together

        static public IEnumValueRange FmReceiversForBothSides
        {
            get
            {
                // FmReceiversForBothSides feeds hasReceivers, hasTransmitters and
                // hasDynamicTransmitters.
                IHiSelectionInfo[] infos = HiSelectionInfoFromSides;
                IEnumValueRange[] receivers = new IEnumValueRange[infos.Length];
                for (int i = 0; i < infos.Length; i++)
                {
                    if (infos[i] != null)
                    {
                        receivers[i] = infos[i].FMReceivers;

                    }
                }
                // Returns null when no side has receivers.
                return CombineEnumValueRanges(receivers);
            }
        }

        #endregion

        #region GetSidesContainingAccessory

        /// <summary>
        /// Gets the sides that containing the specified accessory
        /// </summary>
        static public Side GetSideContainingAccessory(string accessoryStringID)
        {
            // Walks the per-side array and maps each hit at index i back to Side.Sides[i]. A
            // second hit turns the result into Side.Both.
            IHiSelectionInfo[] infos = HiSelectionInfoFromSides;
            Side sideContainingAccessory = Side.NotSet;
            for (int i = 0; i < infos.Length; i++)
            {
                IHiSelectionInfo info = infos[i];
                if (info != null && HasHearingInstrumentSpecificAccessory(info, accessoryStringID))
                {
                    // Example: right only gives the right side, and right and left give Both. No
                    // hit leaves NotSet.
                    sideContainingAccessory = sideContainingAccessory == Side.NotSet
                                              ? Side.Sides[i]
                                              : Side.Both;
                }

            }

            return sideContainingAccessory;
        }

        /// <summary>
        /// Looks at index 0 and 1 directly, so it expects exactly two sides.
        /// </summary>
        static public Side GetSideSupportingFeature(SelectionFeatureInfo feature)
        {
            Side side = Side.NotSet;

            IHiSelectionInfo[] infos = HiSelectionInfoFromSides;
            // Both sides must have an instrument selected. If only one side is fitted, the result
            // is NotSet even if that side has the feature.
            if ((infos[0] != null) && (infos[1] != null))
            {
                // Right is checked first, so a feature found on the left afterwards upgrades the
                // result to Both, while left alone yields Left.
                if (infos[Side.Right].HasFeature(feature))
                {
                    side = Side.Right;
                }
                if (infos[Side.Left].HasFeature(feature))
                {
                    side = side == Side.NotSet ? Side.Left : Side.Both;
                }
            }

            return side;
        }


        /// <summary>
        /// Combines presence, from GetSideContainingAccessory, with the fitting dependency rules,
        /// and returns the sides where the accessory is both offered and usable.
        /// </summary>
        static public Side GetSideSupportingAccessory(string accessoryStringID)
        {
            Side side = Side.NotSet;

            Side accSide = GetSideContainingAccessory(accessoryStringID);
            if (accSide == Side.NotSet)
            {
                side = Side.NotSet;
            }
            else if (accSide == Side.Both)
            {
                // For an accessory on both sides, each side is tested on its own. Example: right
                // blocked and left fine gives Left; both fine gives Both; both blocked stays
                // NotSet.
                if (!IsAccessoryNotSupportedBecauseOfDependencies(accessoryStringID, Side.Right))
                {
                    side = Side.Right;
                }
                if (!IsAccessoryNotSupportedBecauseOfDependencies(accessoryStringID, Side.Left))
                {
                    side = side == Side.Right ? Side.Both : Side.Left;
                }
            }
            else if (IsAccessoryNotSupportedBecauseOfDependencies(accessoryStringID, accSide))
            {
                side = Side.NotSet;
            }
            else
            {
                side = accSide;
            }

            return side;
        }
        /// <summary>
        /// Check if the accessory is not supported beause of dependencies, because Fitting does not support TT
        /// For e.g. can not select SP2 becuase fitting at side is not Tcoil
        /// </summary>
        static public bool IsAccessoryNotSupportedBecauseOfDependencies(string accessoryName, Side side)
        {
            bool isDependendAccessoryError = false; // use a temporary variable so that we can step through to see which boolean config is set
            // The fitting is read per side, so the same accessory can pass on one side and fail on
            // the other.
            IFittingNode fitting = FittingUtils.GetCurrentFitting(side);
            switch (accessoryName)
            {
                case MyLinkId:
                    // MyLink is blocked on any fitting without a T-coil.
                    isDependendAccessoryError = !fitting.HasTCoil;
                    break;
                case KeyPilot_ID:
                case KeyPilot2_ID:
                case KeyPilot2A_ID:
                case WatchPilot_ID:
                case WatchPilot2_ID:
                case SoundPilot2_ID:
                case SoundPilotFM_ID:
                    // The pilot remotes are blocked only when the fitting has neither a T-coil nor
                    // a remote control. Either one is enough.
                    isDependendAccessoryError = !fitting.HasTCoil && !fitting.HasRemoteControl;
                    break;
                case Saturn_ID:
                case CampusS_ID:
                case CampusSX_ID:
                case CampusSX_TT_ID:
                case SmartLinkSX_ID:
                case SmartLinkSX_Plus_ID:
                case ZoomLink_ID:
                case ZoomLink_Plus_ID:
                case EasyLink_ID:
                case EasyLink_Plus_ID:
                    // A T-coil fitting always passes. Without a T-coil the fitting must have FM.
                    // Example: no T-coil and no FM gives true, meaning blocked.
                    isDependendAccessoryError = fitting.HasTCoil ? false : !fitting.HasFM;
                    break;
                default:
                    // IDs not listed above have no dependency and are never reported as blocked.
                    isDependendAccessoryError = false;
                    break;
            }

            return isDependendAccessoryError;
        }
        #endregion

        #region Accessory availability
        /// <summary>
        /// Searches six ranges in a fixed order and returns at the first one that contains the ID.
        /// Null ranges are skipped, and a null info gives false.
        /// </summary>
        static public bool HasHearingInstrumentSpecificAccessory(IHiSelectionInfo hi, string accessoryStringID)
        {
            if (hi != null)
            {
                if ((hi.FMReceivers != null) && hi.FMReceivers.IsInRange(accessoryStringID))
                {
                    return true;
                }
                if ((hi.FMTransmitters != null) && hi.FMTransmitters.IsInRange(accessoryStringID))
                {
                    return true;
                }
                if ((hi.BridgesHiban != null) && hi.BridgesHiban.IsInRange(accessoryStringID))
                {
                    return true;
                }
                if ((hi.AccessoriesHiban != null) && hi.AccessoriesHiban.IsInRange(accessoryStringID))
                {
                    return true;
                }
                if ((hi.RemoteControls != null) && hi.RemoteControls.IsInRange(accessoryStringID))
                {
                    return true;
                }
                if ((hi.RemoteControlsHiban != null) && hi.RemoteControlsHiban.IsInRange(accessoryStringID))
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region Helper
        /// <summary>
        /// Combines all given ranges into one single range, if a value is contained in more than one range
        /// only the first one is taken 
        /// </summary>
        /// <param name="ranges">EnumValueRanges for any ISelectionInfo</param>
        /// <returns>Combined EnumValueRange, null if ranges is empty</returns>
        static private IEnumValueRange CombineEnumValueRanges(IEnumValueRange[] ranges)
        {
            // Example: right {A:1, B:2} and left {B:5, C:3} merge to {A:1, B:2, C:3}, because B
            // keeps the byte of the first range that had it.
            EnumValueRange combinedRange = new EnumValueRange();
            foreach (IEnumValueRange range in ranges)
            {
                if (range != null)
                {
                    foreach (string value in range.Values)
                    {
                        if (!combinedRange.IsInRange(value))
                        {
                            // The byte value is copied from the source range, so callers reading
                            // GetByte on the merged range see the first side's encoding.
                            combinedRange.Add(value, range.GetByte(value));
                        }
                    }
                }
            }

            if (combinedRange != null)
                if (combinedRange.Values.Count == 0)
                    combinedRange = null;

            return combinedRange;
        }

        /// <summary>
        /// Returns the remote controls without the hiban accessories.
        /// </summary>
        static private IEnumValueRange FilterRemoteControls(IEnumValueRange sourceRange)
        {
            // Example: {"g1_MyPhone", "StatusPilot", "KeyPilot"} gives {"KeyPilot"}. The prefix
            // and name tests ignore case.
            EnumValueRange filteredRange = new EnumValueRange();
            foreach (string value in sourceRange.Values)
            {
                if (!value.StartsWith("g1_", StringComparison.InvariantCultureIgnoreCase) &&
                    !value.Equals(StatusPilotId, StringComparison.InvariantCultureIgnoreCase))
                {
                    filteredRange.Add(value, sourceRange.GetByte(value));
                }
            }
            return filteredRange;
        }

        /// <summary>
        /// Returns only the hiban accessories of the remote controls.
        /// </summary>
        static private IEnumValueRange FilterHibanAccessory(IEnumValueRange sourceRange)
        {
            // Exact complement of FilterRemoteControls: with the same input, only "g1_MyPhone" and
            // "StatusPilot" are kept.
            EnumValueRange filteredRange = new EnumValueRange();
            foreach (string value in sourceRange.Values)
            {
                if (value.StartsWith("g1_", StringComparison.InvariantCultureIgnoreCase) ||
                    value.Equals(StatusPilotId, StringComparison.InvariantCultureIgnoreCase))
                {
                    filteredRange.Add(value, sourceRange.GetByte(value));
                }
            }
            return filteredRange;
        }
        #endregion

        #region FM Transmitters

        /// <summary>
        /// received for the current HI
        /// </summary>
        static public IEnumValueRange FMReceivers
        {
            get
            {
                /// get the IHiSelectionInfo
                IHiSelectionInfo hiSelectionInfo = HiSelectionInfo;
                if (hiSelectionInfo == null)
                    return null;

                // Returns the first selected side's receivers as they are, possibly null.
                return hiSelectionInfo.FMReceivers;

            }
        }

        /// <summary>
        /// transmitters for the current HI
        /// </summary>
        static public IEnumValueRange FMTransmitters
        {
            get
            {
                /// get the IHiSelectionInfo
                IHiSelectionInfo hiSelectionInfo = HiSelectionInfo;
                // Null info is handled inside GetFMTransmitters, which returns null.
                return GetFMTransmitters(hiSelectionInfo);
            }
        }

        /// <summary>
        /// Returns the HI's FM transmitters without the four dynamic ones in
        /// PossibleDynamicFmTransmitter. Example: {"Saturn", "CampusS"} gives {"CampusS"}, and
        /// {"Saturn"} alone gives null because nothing remains. ArrayList.Contains matches with
        /// case-sensitive string equality.
        /// </summary>
        static public IEnumValueRange GetFMTransmitters(IHiSelectionInfo hiInfo)
        {
            /// get the IHiSelectionInfo
            if (hiInfo != null)
            {
                /// build temp array with dynamic FM stuff
                ArrayList dynFM = new ArrayList(AccessoriesHelper.PossibleDynamicFmTransmitter);

                /// get possible Transmitters for HearingInstrument
                IEnumValueRange hiFM = hiInfo.FMTransmitters;

                /// create copy
                EnumValueRange filteredFmTransmitters = new EnumValueRange();

                if (hiFM != null)
                {
                    /// compare each possible FM transmitter with dynFM to remove dynFM from list
                    foreach (string possFM in hiFM.Values)
                    {
                        if (!dynFM.Contains(possFM))
                        {
                            filteredFmTransmitters.Add(possFM, hiFM.GetByte(possFM));
                        }
                    }
                }
                if (filteredFmTransmitters.Values.Count == 0)
                    return null;
                else
                    return filteredFmTransmitters;
            }
            else
                return null;
        }
        /// <summary>
        /// Mirror of GetFMTransmitters for the first selected side: keeps only the dynamic
        /// transmitters and returns null when none match.
        /// </summary>
        static public IEnumValueRange DynamicFMTransmitters
        {
            get
            {
                /// get the IHiSelectionInfo
                IHiSelectionInfo hiSelectionInfo = HiSelectionInfo;
                if (hiSelectionInfo != null)
                {
                    /// build temp array with dynamic FM stuff
                    ArrayList dynFM = new ArrayList(AccessoriesHelper.PossibleDynamicFmTransmitter);

                    /// get possible Transmitters for HearingInstrument
                    IEnumValueRange hiFM = hiSelectionInfo.FMTransmitters;

                    /// create copy
                    EnumValueRange filteredFmTransmitters = new EnumValueRange();

                    if (hiFM != null)
                    {
                        /// compare each possible FM transmitter with dynFM to add dynFM to list
                        foreach (string possFM in hiFM.Values)
                        {
                            if (dynFM.Contains(possFM))
                            {
                                filteredFmTransmitters.Add(possFM, hiFM.GetByte(possFM));
                            }
                        }
                    }
                    if (filteredFmTransmitters.Values.Count == 0)
                        return null;
                    else
                        return filteredFmTransmitters;
                }
                else
                    return null;
            }
        }

        /// <summary>
        /// Same filter as DynamicFMTransmitters, except that no match yields an empty range, not
        /// null. Only a null hiInfo gives null.
        /// </summary>
        static public IEnumValueRange GetDynamicFMTransmitters(IHiSelectionInfo hiInfo)
        {
            /// get the IHiSelectionInfo
            if (hiInfo != null)
            {
                /// build temp array with dynamic FM stuff
                ArrayList dynFM = new ArrayList(AccessoriesHelper.PossibleDynamicFmTransmitter);

                /// get possible Transmitters for HearingInstrument
                IEnumValueRange hiFM = hiInfo.FMTransmitters;

                /// create copy
                EnumValueRange filteredFmTransmitters = new EnumValueRange();

                if (hiFM != null)
                {
                    /// compare each possible FM transmitter with dynFM to add dynFM to list
                    foreach (string possFM in hiFM.Values)
                    {
                        if (dynFM.Contains(possFM))
                        {
                            filteredFmTransmitters.Add(possFM, hiFM.GetByte(possFM));
                        }
                    }
                }
                return filteredFmTransmitters;
            }
            else
                return null;
        }

        /// <summary>
        /// Each side's non-dynamic transmitters are merged, and a side left with none contributes
        /// null.
        /// </summary>
        static public IEnumValueRange FmTransmittersForBothSides
        {
            get
            {
                IHiSelectionInfo[] infos = HiSelectionInfoFromSides;
                IEnumValueRange[] transmitters = new IEnumValueRange[infos.Length];
                for (int i = 0; i < infos.Length; i++)
                {
                    if (infos[i] != null)
                    {
                        transmitters[i] = GetFMTransmitters(infos[i]);
                    }
                }
                return CombineEnumValueRanges(transmitters);
            }
        }

        /// <summary>
        /// Empty per-side results from GetDynamicFMTransmitters add no values, so the merge still
        /// returns null when both sides have no dynamic transmitter.
        /// </summary>
        static public IEnumValueRange DynamicFmTransmittersForBothSides
        {
            get
            {
                IHiSelectionInfo[] infos = HiSelectionInfoFromSides;
                IEnumValueRange[] transmitters = new IEnumValueRange[infos.Length];
                for (int i = 0; i < infos.Length; i++)
                {
                    if (infos[i] != null)
                    {
                        transmitters[i] = GetDynamicFMTransmitters(infos[i]);
                    }
                }
                return CombineEnumValueRanges(transmitters);
            }
        }
        #endregion



        static public bool HasCustomHiInFitting
        {
            get
            {
                // Empty sides are passed as null and IsCustomHi treats them as false, so one
                // qualifying side is enough.
                foreach (IHiSelectionInfo info in HiSelectionInfoFromSides)
                {
                    if (IsCustomHi(info))
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Compares each side's family with == and returns true on the first side that matches.
        /// Null sides are skipped.
        /// </summary>
        static public bool HasFamilyInFitting(FamilyInfo family)
        {
            foreach (IHiSelectionInfo info in HiSelectionInfoFromSides)
            {
                if ((info != null) && (info.Family == family))
                {
                    return true;
                }
            }
            return false;
        }

        static public bool IsCustomHi(IHiSelectionInfo hiInfo)
        {
            if (hiInfo != null)
            {
                // Four styles qualify: ItcCustom, Bte, BteSlim and BteRecharge. Any other style,
                // or a null info, gives false.
                if ((hiInfo.Style == ZalleRo.AppFramework.BusinessTypes.Style.ItcCustom) ||
                     (hiInfo.Style == ZalleRo.AppFramework.BusinessTypes.Style.Bte) ||
                     (hiInfo.Style == ZalleRo.AppFramework.BusinessTypes.Style.BteSlim) ||
                     (hiInfo.Style == ZalleRo.AppFramework.BusinessTypes.Style.BteRecharge))
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Returns common Selection Colors for both sides.
        /// </summary>
        static public IEnumValueRange HiColors
        {
            get
            {
                IHiSelectionInfo hiSelectionInfo = HiSelectionInfo;
                if (hiSelectionInfo == null)
                    return null;
                // First selected side only. HiColorsFromBothSides gives the merged view.
                return hiSelectionInfo.Colors;
            }
        }

        /// <summary>
        /// Returns common ShellColors for both HearingInstruments.
        /// </summary>
        static public IEnumValueRange HiColorsFromBothSides
        {
            get
            {
                IHiSelectionInfo[] infos = HiSelectionInfoFromSides;
                IEnumValueRange[] colors = new IEnumValueRange[infos.Length];
                for (int i = 0; i < infos.Length; i++)
                {
                    if (infos[i] != null)
                    {
                        colors[i] = infos[i].Colors;
                    }
                }
                // Returns null when neither side provides colors.
                return CombineEnumValueRanges(colors);
            }
        }
        #endregion

        #region Fitting Overview
        /// <summary>
        /// Determines whether receivers are supported
        /// for example for the fitting overview
        /// </summary>
        static public bool hasReceivers()
        {
            // True when the merged receivers exist and are not just MyLink, or when MyLink is the
            // only receiver and the current fitting has a T-coil. Example: {"MyLink"} on a fitting
            // without T-coil gives false. The merged range is rebuilt for each use in this
            // expression.
            if ((FmReceiversForBothSides != null && !IsOnlyMyLinkAvailable(FmReceiversForBothSides)) || IsOnlyMyLinkSupported(FmReceiversForBothSides))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Determines whether transmitter are supported
        /// for example for the fitting overview
        /// </summary>
        static public bool hasTransmitters()
        {
            // Uses the same receiver-based test as hasReceivers, so both always return the same
            // value.
            if ((FmReceiversForBothSides != null && !IsOnlyMyLinkAvailable(FmReceiversForBothSides)) || IsOnlyMyLinkSupported(FmReceiversForBothSides))
                return true;
            else
                return false;
        }
        /// <summary>
        /// Determines whether dynamic transmitter are supported
        /// for example for the fitting overview
        /// </summary>
        static public bool hasDynamicTransmitters()
        {
            // Again the same receiver-based test as hasReceivers.
            if ((FmReceiversForBothSides != null && !IsOnlyMyLinkAvailable(FmReceiversForBothSides)) || IsOnlyMyLinkSupported(FmReceiversForBothSides))
                return true;
            else
                return false;
        }
        #endregion

        #region SessionPatientAccessories Helpers
        /// <summary>
        /// Two accessories count as equal when Name and SerialNumber match with ordinal string
        /// equality. A null accessory is compared as if both fields were empty strings, so two
        /// nulls are equal.
        /// </summary>
        static public bool Equals(PatientAccessory pa1, PatientAccessory pa2)
        {
            string s1 = pa1 != null ? pa1.Name : "";
            string s2 = pa2 != null ? pa2.Name : "";
            string s3 = pa1 != null ? pa1.SerialNumber : "";
            string s4 = pa2 != null ? pa2.SerialNumber : "";

            return s1 == s2 && s3 == s4;
        }

        static public bool Equals(PatientAccessory[] pa1, PatientAccessory[] pa2)
        {
            // Null and empty arrays both count as length 0, so they compare equal.
            int pa1Count = pa1 == null ? 0 : pa1.Length;
            int pa2Count = pa2 == null ? 0 : pa2.Length;
            if (pa1Count != pa2Count)
            {
                return false;
            }

            // Order is ignored: each entry of pa1 only has to match some entry of pa2. With equal
            // lengths, duplicates are not counted, so [A, A] against [A, B] returns true.
            for (int i = 0; i < pa1Count; i++)
            {
                PatientAccessory p1 = pa1[i];
                bool equals = false;
                for (int j = 0; !equals && j < pa2Count; j++)
                {
                    equals = Equals(p1, pa2[j]);
                }
                if (!equals)
                {
                    return false;
                }

            }
            return true;
        }

        /// <summary>
        /// Compares whether two IPatientAccessories are the same
        /// </summary>
        static public bool Equals(IPatientAccessories p1, IPatientAccessories p2)
        {
            // The same reference, including both null, is equal. Exactly one null is unequal.
            if (p1 == p2)
            {
                return true;
            }
            else if (p1 == null || p2 == null)
            {
                return false;
            }
            // Compares the remote control, hiban remote, hiban bridge and transmitter lists, the
            // two receivers and the two shell colors. RemoteControlSmartAccessories is not part of
            // this comparison.
            return
                Equals(p1.RemoteControl, p2.RemoteControl) &&
                Equals(p1.RemoteControlHiban, p2.RemoteControlHiban) &&
                Equals(p1.BridgeHiban, p2.BridgeHiban) &&
                Equals(p1.FMTransmitter, p2.FMTransmitter) &&
                Equals(p1.FMReceiverLeft, p2.FMReceiverLeft) &&
                Equals(p1.FMReceiverRight, p2.FMReceiverRight) &&
                p1.ShellColorLeft == p2.ShellColorLeft &&
                p1.ShellColorRight == p2.ShellColorRight;

        }

        #endregion

        #region MyLink   

        /// <summary>
        /// Example: first name "Xy", last name "Zw" gives "X. Zw", and maxLength 3 cuts it to "X.
        /// ". Only a last name gives it unchanged, only a first name gives that name, and neither
        /// gives an empty string. A negative maxLength makes Substring throw.
        /// </summary>
        static public string GetDefaultCustomerName(int maxLength)
        {
            IPersonalData pd = FittingUtils.CurrentPatient.GetPersonalData();
            string customerName = "";
            // first Name and LastName
            if (pd.LastName != null && pd.LastName.Length > 0)
            {
                if (pd.FirstName != null && pd.FirstName.Length > 0)
                {
                    customerName = string.Format("{0}. {1}", pd.FirstName.Substring(0, 1), pd.LastName);
                }
                else
                {
                    customerName = pd.LastName;
                }
            }
            else if (pd.FirstName != null && pd.FirstName.Length > 0)
            {
                customerName = pd.FirstName;
            }
            if (customerName.Length > maxLength)
            {
                return customerName.Substring(0, maxLength);
            }
            return customerName;
        }

        #endregion

        static public void ShowAccessoryExceptionInfo(Exception exc, string captionKey)
        {
            // Same as the three-argument overload with no extra message key.
            ShowAccessoryExceptionInfo(exc, captionKey, null);
        }
        static public void ShowAccessoryExceptionInfo(Exception exc, string captionKey, string extraKey)
        {
            // The accessory manager node must implement IExceptionProcessingEx, otherwise the cast
            // throws InvalidCastException.
            MessageDescription md = ((IExceptionProcessingEx)CommonData.AccessoryManagerNode).GetDescription(exc);
            // The extra key is pushed only when given and different from the current display key,
            // so the same message is not stacked twice.
            if (md != null && !String.IsNullOrEmpty(extraKey) && extraKey != md.DisplayMsgKey)
            {
                md.PushDisplayMsg(extraKey, md.DebugInfo, md.DisplayMsgArgs);
            }
            string msg = GuiStrings.GetStringComplete(md);
            string dbg = GuiStrings.GetStringDebug(md);
            // log debug to file
            ExceptionMsgBuilder.LogExceptionMessage(dbg, exc);
            // show final message		
            if (ChinookConfig.IsDevelopmentVersion())
            {
                // Development builds show the debug text and other builds show the user text, both
                // under the localized caption.
                MsgBox.Show(dbg, GuiStrings.GetString(captionKey), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                MsgBox.Show(msg, GuiStrings.GetString(captionKey), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return;

        }

        #region Accessories

        /// <summary>
        /// Gets the accessory node by the given accessory type and index in the
        /// list of accessories of the specified type.
        /// </summary>
        /// <param name="accessoryType">Type of the accessory.</param>
        /// <param name="accIndex">Index of the accessory in the list of accessories of the specified type.</param>
        /// <returns>the accessory node with the given type on the given index in the accessory list</returns>
        static public IAccessoryNode GetAccessoryNode(string accessoryType, int accIndex)
        {
            // Walks the collection because ICollection has no indexer. A negative index, an index
            // past the end, or a null collection all give null.
            if (accIndex >= 0)
            {
                ICollection accessories = CommonData.AccessoryManagerNode.GetAccessories(accessoryType);
                if (accessories != null)
                {
                    int i = 0;
                    foreach (IAccessoryNode accessory in accessories)
                    {
                        if (i == accIndex)
                        {
                            return accessory;
                        }
                        ++i;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Does the program already know all accessories of the given type? (Did not need to
        /// connect to accessories to find out about it)
        /// </summary>
        /// <param name="accessoryType">Type of the accessory.</param>
        /// <returns>true if it knows all accessories already, false if it needs to sync devices.</returns>
        static public bool AreAccessoriesSynchronized(string accessoryType)
        {
            // True when no accessory of the type still needs saving. A null or empty collection
            // also gives true.
            ICollection accessories = CommonData.AccessoryManagerNode.GetAccessories(accessoryType);
            if (accessories != null)
            {
                foreach (IAccessoryNode accessory in accessories)
                {
                    if (accessory.NeedsToBeSaved())
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Let the accessory manager with the given accessory type start trying to detect
        /// the accessories.
        /// </summary>
        /// <param name="accType">Type of the accessory.</param>
        static public void AddAccessory(string accType)
        {
            // The command is registered only for this call: it is added under its key, executed,
            // and removed again, so it must be added before Execute runs.
            CommandKey oKey = Commands.CmdAddAccessory(accType);
            Commands.Manager.AddCommand(new Commands.AddAccessoryCommand(oKey, accType));
            Commands.Execute(Commands.CmdAddAccessory(accType));
            Commands.Manager.RemoveCommand(oKey);
        }

        /// <summary>
        /// stores a copy of User's PAcc
        /// </summary>
        static public void SaveToPatientAccessories()
        {
            // Nothing is written if the session copy was never created. Otherwise the patient's
            // own accessories object is overwritten by Assign and then saved by UpdateAccessories.
            if (_sessionsPatientAccessories != null)
            {
                IPatientAccessories pAcc = FittingUtils.CurrentPatient.GetAccessories();
                pAcc.Assign(_sessionsPatientAccessories);
                FittingUtils.CurrentPatient.UpdateAccessories();
            }
        }

        /// <summary>
        /// assumes that users copy is current if user and our version of users acc
        /// will say that save is not required
        /// </summary>
        static public bool IsSaveRequired()
        {
            // Without a patient or a session copy there is nothing to save.
            if (FittingUtils.CurrentPatient == null) return false;
            if (_sessionsPatientAccessories == null) return false;

            // Uses the IPatientAccessories overload, so shell colors and the main accessory lists
            // decide, while RemoteControlSmartAccessories is ignored.
            if (Equals(_sessionsPatientAccessories, FittingUtils.CurrentPatient.GetAccessories()))
                return false;

            return true;

        }

        /// <summary>
        /// Call to filter the currently selected accessories and only update
        /// the ones that are supported by the current HI.
        /// </summary>
        static public IPatientAccessories UpdatePatientAccessoriesforCurrentHI()
        {
            // Uses index 0 and falls back to index 1, so the filter follows the first side that
            // has an instrument.
            IHiSelectionInfo info = CommonData.CurrentHiSelectionInfo[0];
            if (info == null)
            {
                info = CommonData.CurrentHiSelectionInfo[1];
            }
            // Reading the property also creates _sessionsPatientAccessories if needed, which the
            // later steps read directly through the field.
            IPatientAccessories copyAccessories = SessionsPatientAccessories.Clone() as IPatientAccessories;
            // With no instrument selected, the unfiltered clone is stored and returned.
            if (info == null)
            {
                _hiPatientAccessories = copyAccessories;
                return copyAccessories;
            }
            if (copyAccessories != null)
            {
                // These lists are cleared so that only entries confirmed against the instrument
                // below are put back. BridgeHiban and the shell colors are not cleared and keep
                // their cloned values unless refilled below.
                copyAccessories.RemoteControl = null;
                copyAccessories.FMReceiverLeft = null;
                copyAccessories.FMReceiverRight = null;
                copyAccessories.FMTransmitter = null;
                copyAccessories.RemoteControlHiban = null;
            }
            else
            {
                copyAccessories = new PatientAccessories();
            }

            // Classic and smart remote controls are checked together. Example: 2 classic and 1
            // smart entry give a combined array of 3.
            PatientAccessory[] newPATList = SessionsPatientAccessories.RemoteControl;
            if (newPATList == null)
            {
                newPATList = SessionsPatientAccessories.RemoteControlSmartAccessories;
            }
            else if (SessionsPatientAccessories.RemoteControlSmartAccessories != null)
            {
                PatientAccessory[] smartAccessories = SessionsPatientAccessories.RemoteControlSmartAccessories;
                // The combined array keeps the classic entries first and the smart entries after
                // them.
                PatientAccessory[] combinedList = new PatientAccessory[newPATList.Length + smartAccessories.Length];
                Array.Copy(newPATList, combinedList, newPATList.Length);
                Array.Copy(smartAccessories, 0, combinedList, newPATList.Length, smartAccessories.Length);
                newPATList = combinedList;
            }
            if (newPATList != null)
            {
                List<PatientAccessory> newPATListReduced = new List<PatientAccessory>();
                // If the instrument lists no remote controls, RemoteControl stays null from the
                // clearing above.
                IEnumValueRange newRc = info.RemoteControls;
                if (newRc != null && newRc.Values != null)
                {
                    foreach (PatientAccessory defPAT in newPATList)
                    {
                        foreach (string hi2RC in newRc.Values)
                        {
                            // This match is case-sensitive, unlike the hiban, bridge, receiver and
                            // transmitter checks below, which compare lower-cased names.
                            if (defPAT.Name == hi2RC)
                            {
                                newPATListReduced.Add(defPAT);
                                break;
                            }
                        }
                    }
                    // Kept entries stay in session order, and an empty result becomes an empty
                    // array, not null.
                    copyAccessories.RemoteControl = newPATListReduced.ToArray();
                }
            }
            IEnumValueRange RemoteControlsHiban = info.RemoteControlsHiban;
            if (RemoteControlsHiban != null && RemoteControlsHiban.Values != null)
            {
                // Reads from the session field, which the property access above has made non-null.
                PatientAccessory[] oldRemoteControlHiban = _sessionsPatientAccessories.RemoteControlHiban;
                if (oldRemoteControlHiban != null)
                {
                    List<PatientAccessory> controlHibanReduced = new List<PatientAccessory>();
                    foreach (PatientAccessory defPAT in oldRemoteControlHiban)
                    {
                        foreach (string hi2RC in RemoteControlsHiban.Values)
                        {
                            if (defPAT.Name.ToLower() == hi2RC.ToLower())
                            {
                                controlHibanReduced.Add(defPAT);
                                break;
                            }
                        }
                    }
                    copyAccessories.RemoteControlHiban = controlHibanReduced.ToArray();
                }
            }
            // This local takes the instrument's bridge range and hides the static BridgesHiban
            // property inside this method.
            IEnumValueRange BridgesHiban = info.BridgesHiban;
            if (BridgesHiban != null && BridgesHiban.Values != null)
            {
                PatientAccessory[] oldAccessoriesHiban = _sessionsPatientAccessories.BridgeHiban;
                if (oldAccessoriesHiban != null)
                {
                    List<PatientAccessory> accessoriesHibanReduced = new List<PatientAccessory>();
                    foreach (PatientAccessory defPAT in oldAccessoriesHiban)
                    {
                        foreach (string hi2RC in BridgesHiban.Values)
                        {
                            if (defPAT.Name.ToLower() == hi2RC.ToLower())
                            {
                                accessoriesHibanReduced.Add(defPAT);
                                break;
                            }
                        }
                    }
                    // If the session has no bridges, or the instrument lists none, the cloned
                    // BridgeHiban from the session is kept as is.
                    copyAccessories.BridgeHiban = accessoriesHibanReduced.ToArray();

                }
            }

            {
                // Receivers are checked per side against that side's own selection info, unlike
                // the other lists, which use the first selected side.
                PatientAccessory receiverL = _sessionsPatientAccessories.FMReceiverLeft;
                PatientAccessory receiverR = _sessionsPatientAccessories.FMReceiverRight;

                /// filter fmReceivers
                IHiSelectionInfo hiSelectionInfoLeft = CommonData.CurrentHiSelectionInfo[Side.Left];
                IHiSelectionInfo hiSelectionInfoRight = CommonData.CurrentHiSelectionInfo[Side.Right];
                if (hiSelectionInfoLeft != null)
                {
                    IEnumValueRange receiversLeft = hiSelectionInfoLeft.FMReceivers;
                    if (receiversLeft != null && receiversLeft.Values != null && receiverL != null)
                    {
                        foreach (string toValidateValue in receiversLeft.Values)
                        {
                            if (receiverL.Name.ToLower() == toValidateValue.ToLower())
                            {
                                // The receiver is kept only when its name matches one of the
                                // side's receivers. Otherwise it stays null from the clearing
                                // above.
                                copyAccessories.FMReceiverLeft = receiverL;
                            }
                        }
                    }
                }
                if (hiSelectionInfoRight != null)
                {
                    IEnumValueRange receiversRight = hiSelectionInfoRight.FMReceivers;
                    if (receiversRight != null && receiversRight.Values != null && receiverR != null)
                    {
                        foreach (string toValidateValue in receiversRight.Values)
                        {
                            if (receiverR.Name.ToLower() == toValidateValue.ToLower())
                            {
                                copyAccessories.FMReceiverRight = receiverR;
                            }
                        }
                    }
                }

                /// filter fmTransmitters 
                PatientAccessory[] transmitters = _sessionsPatientAccessories.FMTransmitter;
                // Transmitters are kept only when the instrument lists some. A null range leaves
                // FMTransmitter null.
                if (transmitters != null)
                {
                    List<PatientAccessory> reducedTransmitters = new List<PatientAccessory>();
                    IEnumValueRange possibleTransmitters = info.FMTransmitters;
                    if (possibleTransmitters != null && possibleTransmitters.Values != null)
                    {
                        foreach (PatientAccessory defPAT in transmitters)
                        {
                            foreach (string hi2RC in possibleTransmitters.Values)
                            {
                                if (defPAT.Name.ToLower() == hi2RC.ToLower())
                                {
                                    reducedTransmitters.Add(defPAT);
                                    break;
                                }
                            }
                        }
                        copyAccessories.FMTransmitter = reducedTransmitters.ToArray();
                    }
                }
            }
            // Stored for DiffAndAddAccessories and DiffAndRemoveAccessories, which update this
            // copy alongside the session copy.
            _hiPatientAccessories = copyAccessories;
            return copyAccessories;
        }

        /// <summary>
        /// Will apply all changes that originated on the user interface
        /// to the underlying accessory system.
        /// </summary>
        static public void UpdateSessionAccessories(IPatientAccessories userChanged)
        {
            // A user copy equal to the session copy changes nothing, and the filtered copy is not
            // rebuilt.
            if (Equals(userChanged, _sessionsPatientAccessories))
            {
                // nothing to do
                return;
            }

            // All changes run inside the scope object returned by FacadeRoot.Command, which is
            // disposed when the block ends, including on exception.
            using (CommonData.FacadeRoot.Command(ZalleRo.AppFramework.GUIResource.Command.ChangeAccUpdateOff, Side.Both, true))
            {
                // Rebuilds _hiPatientAccessories from the session copy so that both diffs start
                // from copies that agree. The return value is not needed because the field is set.
                UpdatePatientAccessoriesforCurrentHI();

                // Shell colors are taken over directly in both copies, without any diffing.
                _hiPatientAccessories.ShellColorLeft = userChanged.ShellColorLeft;
                _hiPatientAccessories.ShellColorRight = userChanged.ShellColorRight;
                _sessionsPatientAccessories.ShellColorLeft = userChanged.ShellColorLeft;
                _sessionsPatientAccessories.ShellColorRight = userChanged.ShellColorRight;

                // Adding runs before removing. Session entries the instrument does not support
                // never enter the filtered copy, so removal, which works from that copy, leaves
                // them in the session.
                DiffAndAddAccessories(userChanged);

                DiffAndRemoveAccessories(userChanged);
            }
        }

        static private void DiffAndAddAccessories(IPatientAccessories userChanged)
        {
            // Picks the same first side as UpdatePatientAccessoriesforCurrentHI, so additions
            // follow the same instrument as the filtering.
            IHiSelectionInfo hi = CommonData.CurrentHiSelectionInfo[0];
            if (hi == null)
            {
                hi = CommonData.CurrentHiSelectionInfo[1];
            }
            if (hi == null)
            {
                //this hi does not have any accessories supported/displayed, no add to check.
                return;
            }

            // Slot 0 carries the session list and slot 1 the filtered list of one category, so a
            // single helper call can update both.
            PatientAccessory[][] accessories = new PatientAccessory[2][];

            // Each category is diffed only when the instrument offers that kind of accessory.
            // Additions in other categories are ignored here.
            if (hi.RemoteControls != null)
            {
                accessories[0] = _sessionsPatientAccessories.RemoteControl;
                accessories[1] = _hiPatientAccessories.RemoteControl;
                DiffAndAddAccessories(ref accessories, userChanged.RemoteControl);
                _sessionsPatientAccessories.RemoteControl = accessories[0];
                _hiPatientAccessories.RemoteControl = accessories[1];
            }

            if (hi.RemoteControlsHiban != null)
            {
                accessories[0] = _sessionsPatientAccessories.RemoteControlHiban;
                accessories[1] = _hiPatientAccessories.RemoteControlHiban;
                DiffAndAddAccessories(ref accessories, userChanged.RemoteControlHiban);
                _sessionsPatientAccessories.RemoteControlHiban = accessories[0];
                _hiPatientAccessories.RemoteControlHiban = accessories[1];
            }

            if (hi.BridgesHiban != null)
            {
                accessories[0] = _sessionsPatientAccessories.BridgeHiban;
                accessories[1] = _hiPatientAccessories.BridgeHiban;
                DiffAndAddAccessories(ref accessories, userChanged.BridgeHiban);
                _sessionsPatientAccessories.BridgeHiban = accessories[0];
                _hiPatientAccessories.BridgeHiban = accessories[1];
            }

            if (hi.FMTransmitters != null)
            {
                accessories[0] = _sessionsPatientAccessories.FMTransmitter;
                accessories[1] = _hiPatientAccessories.FMTransmitter;
                DiffAndAddAccessories(ref accessories, userChanged.FMTransmitter);
                _sessionsPatientAccessories.FMTransmitter = accessories[0];
                _hiPatientAccessories.FMTransmitter = accessories[1];
            }

            // Receivers are single values, so the user's choice replaces the session's directly.
            _sessionsPatientAccessories.FMReceiverLeft = userChanged.FMReceiverLeft;
            _sessionsPatientAccessories.FMReceiverRight = userChanged.FMReceiverRight;
        }

        static private void DiffAndAddAccessories(ref PatientAccessory[][] accessories, PatientAccessory[] userChangedList)
        {
            // A null or empty user list adds nothing. Removing entries is left to
            // DiffAndRemoveAccessories.
            if (userChangedList == null || userChangedList.Length <= 0)
            {
                return;
            }
            // When the session list is empty, both slots take the user's array itself, so the two
            // copies then share that array instance.
            if (accessories[0] == null || accessories[0].Length <= 0)
            {
                accessories[0] = userChangedList;
                accessories[1] = userChangedList;
                return;
            }

            // Example: session [A, B], filtered [A], user [A, C] gives session [A, B, C] and
            // filtered [A, C]. Presence is checked only against the session list, with name and
            // serial equality.
            List<PatientAccessory> defAccessories = new List<PatientAccessory>(accessories[0]);
            List<PatientAccessory> curAccessories = new List<PatientAccessory>(accessories[1]);
            List<PatientAccessory> userAccessories = new List<PatientAccessory>(userChangedList);

            foreach (PatientAccessory accessory in userAccessories)
            {
                bool found = false;
                foreach (PatientAccessory defAccessory in defAccessories)
                {
                    // The static name-and-serial Equals decides whether the user's accessory is
                    // already known.
                    if (Equals(accessory, defAccessory))
                    {
                        //we already have the accessories
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    //add this accessory
                    defAccessories.Add(accessory);
                    curAccessories.Add(accessory);
                }
            }
            accessories[1] = curAccessories.ToArray();
            accessories[0] = defAccessories.ToArray();
        }

        /// <summary>
        /// Unlike the add pass, this runs for every category whatever the instrument offers.
        /// </summary>
        static private void DiffAndRemoveAccessories(IPatientAccessories userChanged)
        {
            PatientAccessory[][] accessories = new PatientAccessory[2][];

            //RemoteControl
            accessories[0] = _sessionsPatientAccessories.RemoteControl;
            accessories[1] = _hiPatientAccessories.RemoteControl;
            DiffAndRemoveAccessories(accessories, userChanged.RemoteControl);
            _sessionsPatientAccessories.RemoteControl = accessories[0];
            _hiPatientAccessories.RemoteControl = accessories[1];

            //RemoteControlHiban
            accessories[0] = _sessionsPatientAccessories.RemoteControlHiban;
            accessories[1] = _hiPatientAccessories.RemoteControlHiban;
            DiffAndRemoveAccessories(accessories, userChanged.RemoteControlHiban);
            _sessionsPatientAccessories.RemoteControlHiban = accessories[0];
            _hiPatientAccessories.RemoteControlHiban = accessories[1];

            //BridgeHiban
            accessories[0] = _sessionsPatientAccessories.BridgeHiban;
            accessories[1] = _hiPatientAccessories.BridgeHiban;
            DiffAndRemoveAccessories(accessories, userChanged.BridgeHiban);
            _sessionsPatientAccessories.BridgeHiban = accessories[0];
            _hiPatientAccessories.BridgeHiban = accessories[1];

            //FMTransmitter
            accessories[0] = _sessionsPatientAccessories.FMTransmitter;
            accessories[1] = _hiPatientAccessories.FMTransmitter;
            DiffAndRemoveAccessories(accessories, userChanged.FMTransmitter);
            _sessionsPatientAccessories.FMTransmitter = accessories[0];
            _hiPatientAccessories.FMTransmitter = accessories[1];

            //FMReceiverLeft
            _hiPatientAccessories.FMReceiverLeft = userChanged.FMReceiverLeft;
            _sessionsPatientAccessories.FMReceiverLeft = userChanged.FMReceiverLeft;

            //FMReceiverRight
            _hiPatientAccessories.FMReceiverRight = userChanged.FMReceiverRight;
            _sessionsPatientAccessories.FMReceiverRight = userChanged.FMReceiverRight;

        }

        static private void DiffAndRemoveAccessories(PatientAccessory[][] accessories, PatientAccessory[] userChangedList)
        {
            // A null user list removes nothing, while an empty but non-null list removes every
            // entry of the filtered list.
            if (userChangedList == null)
            {
                return;
            }

            // If either list is empty there is nothing to remove from both, so both stay
            // unchanged.
            if ((accessories[1] == null) || (accessories[1].Length <= 0) ||
                (accessories[0] == null) || (accessories[0].Length <= 0))
            {
                return;
            }

            List<PatientAccessory> defAccessories = new List<PatientAccessory>(accessories[0]);
            List<PatientAccessory> curAccessories = new List<PatientAccessory>(accessories[1]);

            List<PatientAccessory> userAccessories = new List<PatientAccessory>(userChangedList);

            List<PatientAccessory> removeAccessories = new List<PatientAccessory>();

            // Example: session [A, B, C], filtered [A, C], user [A] marks C, giving session [A, B]
            // and filtered [A]. B is not in the filtered list, so it is not examined and stays.
            foreach (PatientAccessory defAccessory in curAccessories)
            {
                bool found = false;
                foreach (PatientAccessory accessory in userAccessories)
                {
                    if (Equals(accessory, defAccessory))
                    {
                        //the user still has the accessory
                        found = true;
                        break;
                    }
                }
                // Items are only collected here, because removing from curAccessories while
                // enumerating it would throw.
                if (!found)
                {
                    //remove this accessory
                    removeAccessories.Add(defAccessory);

                }
            }

            foreach (var item in removeAccessories)
            {
                // List.Remove matches by PatientAccessory's own Equals through the default
                // comparer, not by the static name-and-serial helper, and removes only the first
                // match in each list.
                defAccessories.Remove(item);
                curAccessories.Remove(item);
            }

            // Both slots receive new arrays, which the caller writes back into the session and
            // filtered copies.
            accessories[0] = defAccessories.ToArray();
            accessories[1] = curAccessories.ToArray();
        }
        #endregion
    }


}
