/*
 * Decides whether fitting logging is on at two levels: global switches kept in GuiConfig, and
 * per-patient switches stored as one-byte extra blobs on the current patient. Every getter is
 * gated by the GuiConfig.LogAllFittingActions master switch, and a patient item is on only if the
 * master, the matching global item and the patient blob are all on. The overall
 * LogAllFittingActions value is derived from the master plus any of the three items. Setters write
 * their store and raise the shared static Changed event, reporting LogAllFittingActions instead of
 * the item when the write flips the overall value.
 */
using System;
using System.Diagnostics;
using System.Security.AccessControl;
using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.Gui;

namespace ZalleRo.FittingApp.Fentanix.IpfgFittingLogging
{
    public enum FLogConfigItem
    {
        LogAllFittingActions,
        LogFittingStatus,
        LogFittingActions,
        EnableFittingAssessment
    };

    /// <summary>
    /// Holds only the three item flags; LogAllFittingActions has no field, so SetValue ignores it
    /// and GetValue returns false for it, as for any unlisted value.
    /// </summary>
    internal class FLogConfigData
    {
        public void SetValue(FLogConfigItem configItem, bool value)
        {
            switch (configItem)
            {
                case FLogConfigItem.LogFittingStatus:
                    LogFittingStatus = value;
                    break;
                case FLogConfigItem.LogFittingActions:
                    LogFittingActions = value;
                    break;
                case FLogConfigItem.EnableFittingAssessment:
                    EnableFittingAssessment = value;
                    break;
            }
        }
        public bool GetValue(FLogConfigItem configItem)
        {
            switch (configItem)
            {
                case FLogConfigItem.LogFittingStatus:
                    return LogFittingStatus;
                case FLogConfigItem.LogFittingActions:
                    return LogFittingActions;
                case FLogConfigItem.EnableFittingAssessment:
                    return EnableFittingAssessment;
            }
            return false;
        }
        public bool LogFittingActions;
        public bool LogFittingStatus;
        public bool EnableFittingAssessment;
    }

    public class FLogCfgEventArgs : EventArgs
    {
        /// <summary>
        /// instantiate args for event that reflect changes of FLog configuration
        /// </summary>
        /// <param name="configItem">the configuration item that changed</param>
        /// <param name="isGlobal">is it a change in the global setting which was changed (edit applies FW wide)  
        /// or a value changed in the ctx (call might affect more than one patient)</param>
        public FLogCfgEventArgs(FLogConfigItem configItem, bool isGlobal)
        {
           ConfigItem = configItem;
           IsGlobal = isGlobal;
        }
        public readonly FLogConfigItem ConfigItem;
        public readonly bool IsGlobal;
    } // FLogCfgEventArgs

    public class FLogConfiguration
    {
        public static event EventHandler Changed;
        /// <summary>
        /// The event is static, so the sender is null and handlers must cast the EventArgs to
        /// FLogCfgEventArgs to learn which item changed.
        /// </summary>
        public static void FireChangedEvent(FLogConfigItem configItem, bool isGlobal)
        {
            // Copying the delegate to a local means an unsubscribe on another thread cannot null
            // it between the check and the call.
            EventHandler handler = Changed;
            if (handler != null)
                handler(null, new FLogCfgEventArgs(configItem, isGlobal));
        }
    } // FLogConfiguration
    
    /// <summary>
    /// Global switches read and written directly in GuiConfig; the current patient plays no part.
    /// </summary>
    internal class GlobalFLogConfig : FLogConfiguration
    {
        /// <summary>
        /// Derived, not stored: true only if the master switch and at least one item are on. E.g.
        /// master on with all three items off reads false, although GuiConfig.LogAllFittingActions
        /// is true.
        /// </summary>
        public static bool LogAllFittingActions    
        {    
            get 
            {   
                if (GuiConfig.LogAllFittingActions == false)
                    return false;   

                return  GuiConfig.EnableFittingAssessment 
                        || GuiConfig.LogFittingStatus 
                        || GuiConfig.LogFittingActions;
            }    
            set 
            {   
                // Compares against the raw stored master switch, not the derived value, so writing
                // true while the master is already true does nothing, even if no item is on.
                if (GuiConfig.LogAllFittingActions == value)
                    return;
                SetConfigItem(FLogConfigItem.LogAllFittingActions, value);
            }    
        }

        public static bool LogFittingActions
        {
            get
            {
                if (GuiConfig.LogAllFittingActions == false)
                    return false;
                return GuiConfig.LogFittingActions;
            }
            set
            {
                // The early returns compare the raw GuiConfig value, so a write that matches it
                // raises no event even when the master switch hides the item.
                if (GuiConfig.LogFittingActions == value)
                    return;
                SetConfigItem(FLogConfigItem.LogFittingActions, value);
            }
        }

        public static bool LogFittingStatus   
        {    
            get 
            {   
                if (GuiConfig.LogAllFittingActions == false)
                    return false;
                return GuiConfig.LogFittingStatus;
            }    
            set 
            { 
                if (GuiConfig.LogFittingStatus == value)
                    return;
                SetConfigItem(FLogConfigItem.LogFittingStatus, value);
            }
        }

        public static bool EnableFittingAssessment
        {
            get
            {
                if (GuiConfig.LogAllFittingActions == false)
                    return false;
                return GuiConfig.EnableFittingAssessment;
            }
            set
            {
                if (GuiConfig.EnableFittingAssessment == value)
                    return;
                SetConfigItem(FLogConfigItem.EnableFittingAssessment, value);
            }
        }

        static void SetConfigItem(FLogConfigItem configItem, bool value)
        {
            // The derived overall value is captured before the write and compared after, so
            // switching on the first item under an enabled master (overall false to true) is
            // reported as LogAllFittingActions rather than as the item.
            bool logAllFittinActions = LogAllFittingActions;

            switch (configItem)
            {
                case FLogConfigItem.LogAllFittingActions:
                    GuiConfig.LogAllFittingActions = value;
                    break;
                case FLogConfigItem.LogFittingStatus:
                    GuiConfig.LogFittingStatus = value;
                    break;
                case FLogConfigItem.LogFittingActions:
                    GuiConfig.LogFittingActions = value;
                    break;
                case FLogConfigItem.EnableFittingAssessment:
                    GuiConfig.EnableFittingAssessment = value;
                    break;
            }
            if (logAllFittinActions != LogAllFittingActions)
                FireChangedEvent(FLogConfigItem.LogAllFittingActions, true);
            else
                FireChangedEvent(configItem, true);
        } // SetConfigItem

    } // GlobalFLogConfig

    /// <summary>
    /// Per-patient switches stored as extra blobs on FittingUtils.CurrentPatient and combined with
    /// the global ones.
    /// </summary>
    public class CurPatFLogConfig : FLogConfiguration
    {
        /// <summary>
        /// Migrates the old single "FLog" blob. GetExtraBlob yields true when there is no patient
        /// or no blob, so the body runs only when "FLog" is stored as false: it is removed and the
        /// three item blobs are written false, keeping logging off for that patient. Once removed,
        /// later calls return at once.
        /// </summary>
        static void ConvertFromPreviousIPfgVersions()
        {
            // is this the first time we access this pat with the new version?
            if (GetExtraBlob(FLogConfigItem.LogAllFittingActions, true) == true)
                return;
            
            RemoveExtraBlob(FLogConfigItem.LogAllFittingActions);
            
            // hand over old setting to new blobs
            SetExtraBlob(FLogConfigItem.EnableFittingAssessment, false);
            SetExtraBlob(FLogConfigItem.LogFittingStatus, false);
            SetExtraBlob(FLogConfigItem.LogFittingActions, false);
        } // ConvertFromPreviousIPfgVersions

        public static bool LogAllFittingActions
        {
            get
            {
                if (GuiConfig.LogAllFittingActions == false)
                    return false;
                // Conversion runs before the item blobs are read, so a patient still holding the
                // old false "FLog" blob reads every item as off.
                ConvertFromPreviousIPfgVersions();

                // Each item counts only when both its global flag and its patient blob are on. The
                // default passed is the global flag, which is already true whenever the blob is
                // read, and it is used only when there is no current patient.
                if  ((   GuiConfig.EnableFittingAssessment 
                      && GetExtraBlob(FLogConfigItem.EnableFittingAssessment, GuiConfig.EnableFittingAssessment))
                     || (   GuiConfig.LogFittingStatus 
                         && GetExtraBlob(FLogConfigItem.LogFittingStatus, GuiConfig.LogFittingStatus))
                     || (   GuiConfig.LogFittingActions 
                         && GetExtraBlob(FLogConfigItem.LogFittingActions, GuiConfig.LogFittingActions)))
                    return true;

                return false;
            }
            set
            {
                // Switching on first sets all three item blobs true, so the overall value becomes
                // true as far as the global flags allow.
                if (value)
                {
                    SetExtraBlob(FLogConfigItem.EnableFittingAssessment, true);
                    SetExtraBlob(FLogConfigItem.LogFittingStatus, true);
                    SetExtraBlob(FLogConfigItem.LogFittingActions, true);
                }
                // The value is then written to the old "FLog" blob. A false value takes effect
                // through the conversion: with the master on, the after-write read inside
                // SetConfigItem finds "FLog" false, removes it and writes the three item blobs
                // false. A true "FLog" is left in place, which the conversion skips.
                SetConfigItem(FLogConfigItem.LogAllFittingActions, value);
            }
        } // LogAllFittingActions

        public static bool EnableFittingAssessment
        {
            get 
            {
                if (GuiConfig.LogAllFittingActions == false)
                    return false;
                ConvertFromPreviousIPfgVersions();
                return    GuiConfig.EnableFittingAssessment
                       && GetExtraBlob(FLogConfigItem.EnableFittingAssessment, GuiConfig.EnableFittingAssessment);
            }
            set
            {
                // Unlike the global setters there is no early return, so every write stores the
                // blob and raises Changed.
                SetConfigItem(FLogConfigItem.EnableFittingAssessment, value);
            }
        }

        public static bool LogFittingActions
        {
            get
            {
                if (GuiConfig.LogAllFittingActions == false)
                    return false;
                ConvertFromPreviousIPfgVersions();
                return    GuiConfig.LogFittingActions
                       && GetExtraBlob(FLogConfigItem.LogFittingActions, GuiConfig.LogFittingActions);
            }
            set
            {
                SetConfigItem(FLogConfigItem.LogFittingActions, value);
            }
        }

        public static bool LogFittingStatus
        {
            get
            {
                if (GuiConfig.LogAllFittingActions == false)
                    return false;
                ConvertFromPreviousIPfgVersions();
                return    GuiConfig.LogFittingStatus
                       && GetExtraBlob(FLogConfigItem.LogFittingStatus, GuiConfig.LogFittingStatus);
            }
            set
            {
                SetConfigItem(FLogConfigItem.LogFittingStatus, value);
            }
        }

        /// <summary>
        /// Noah Action Dump is possible if at list one event (EventAssessment - EventActivity) is enabled
        /// </summary>
        /// <returns> isActionDumpEnabled </returns>
        public static bool IsNoahActionDumpEnabled()
        {
            // Each getter applies the master switch, the global item and the patient blob, so this
            // is true only when at least one item passes all three.
            if (LogFittingActions == true
                || LogFittingStatus == true
                || EnableFittingAssessment == true)
                return true;
            return false;
        }

        static void SetConfigItem(FLogConfigItem configItem, bool value)
        {
            string blobName = GetBlobName(configItem);

            // As in the global class, the overall value is compared before and after the write;
            // here the event carries isGlobal false.
            bool logAllFittingActions = LogAllFittingActions;

            SetExtraBlob(blobName, value);

            if (logAllFittingActions != LogAllFittingActions)
                FireChangedEvent(FLogConfigItem.LogAllFittingActions, false);
            else
                FireChangedEvent(configItem, false);
        } // SetConfigItem

        // return the extra blob name corresponding to a config item
        static string GetBlobName(FLogConfigItem configItem)
        {
            switch (configItem)
            {
                case FLogConfigItem.LogAllFittingActions:
                    return "FLog"; // don't change! obsolete extra blob for the overall FLog activation
                case FLogConfigItem.LogFittingStatus:
                    return "FLogStatus";
                case FLogConfigItem.LogFittingActions:
                    return "FLogActions";
                case FLogConfigItem.EnableFittingAssessment:
                    return "FLogAssessment";
            }
            // Any unlisted item maps to an empty blob name.
            return "";
        }

        static void SetExtraBlob(FLogConfigItem configItem, bool defaultVal)
        {
            SetExtraBlob(GetBlobName(configItem), defaultVal);
        }

        static void SetExtraBlob(string blobId, bool value)
        {
            Debug.Assert(FittingUtils.CurrentPatient != null);
            // Stored as a single byte, 1 for true and 0 for false, with a declared length of 1; a
            // current patient is required, as asserted.
            byte [] blobValue = new byte[1] { Convert.ToByte(value) };
            FittingUtils.CurrentPatient.GetExtraBlobNode().SetExtraBlob(blobId, 1, blobValue);
        }

        static bool GetExtraBlob(FLogConfigItem configItem, bool defaultVal)
        {
            return GetExtraBlob(GetBlobName(configItem), defaultVal);
        }

        /// <summary>
        /// The default is returned only when there is no current patient; a missing blob reads true
        /// whatever the default. Only the first byte is read, and any non-zero byte means true.
        /// </summary>
        static bool GetExtraBlob(string blobId, bool defaultVal)
        {
            if (FittingUtils.CurrentPatient == null)
                return defaultVal;
            bool blobValue = true;      // c: we don't know now, better logging (especially when switching logging while fitting) then not logging 
            IExtraBlobAccess blobAccess = FittingUtils.CurrentPatient.GetExtraBlobNode();
            byte[] blobBuffer =  blobAccess.GetExtraBlob(blobId);
            if (blobBuffer != null)
                blobValue = Convert.ToBoolean(blobBuffer[0]);
            return blobValue;
        }
        
        static void RemoveExtraBlob(FLogConfigItem configItem)
        {
            RemoveExtraBlob(GetBlobName(configItem));
        }
        
        static void RemoveExtraBlob(string blobId)
        {
            // Without a current patient nothing is removed.
            if (FittingUtils.CurrentPatient == null)
                return;
            IExtraBlobAccess blobAccess = FittingUtils.CurrentPatient.GetExtraBlobNode();
            blobAccess.RemoveExtraBlob(blobId);
        }

    } // CurPatFlogConfig
}
