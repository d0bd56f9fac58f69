/*
 * Loads per-installation identifiers from the Chinook configuration once, in the static
 * constructor, and exposes them with a FwkCryptography object built from the local key. A missing
 * installation ID or local key is generated as a new GUID string and written back, so later runs
 * reuse the stored value. The unique system ID is the MAC address with colons removed, or the
 * installation ID when that yields nothing.
 */
using System;
using ZalleRo.AppFramework.Utils;
using ZalleRo.AppFramework.Utils.CommonTools;

namespace ZalleRo.FittingApp.Fentanix.IpfgFittingLogging
{
    /// <summary>
    /// Provide framework informations that can be added to the fitting log
    /// </summary>
    public class FALogInfoHelper
    {
        // Global - no declaration needed
        public static string _UniqueSystemID;
        public static string _AppInstallationID;
        public static string _LocalKey;
        public static FwkCryptography _LocalCryptography;

        /// <summary>
        /// Order matters: the installation ID must be resolved before GetUniqueSystemID runs,
        /// because its fallback returns _AppInstallationID and would otherwise return null.
        /// </summary>
        static FALogInfoHelper()
        {
            _AppInstallationID = ChinookConfig.GetValue(ChinookConfigurationConst.AppInstallationID, string.Empty);
            if (_AppInstallationID == string.Empty)
            {
                Guid key = Guid.NewGuid();
                _AppInstallationID = key.ToString();
                ChinookConfig.SetValue(ChinookConfigurationConst.AppInstallationID, _AppInstallationID);
            }

            _LocalKey = ChinookConfig.GetValue(ChinookConfigurationConst.LocalKey, string.Empty);
            if (_LocalKey == string.Empty)
            {
                _LocalKey = Guid.NewGuid().ToString();
                ChinookConfig.SetValue(ChinookConfigurationConst.LocalKey, _LocalKey);
            }
            _LocalCryptography = new FwkCryptography(_LocalKey);

            _UniqueSystemID = GetUniqueSystemID();
        }

        /// <summary>
        /// Recomputes on every call, while UniqueSystemID returns the value cached at startup. Any
        /// exception from reading the MAC is swallowed and treated as unavailable.
        /// </summary>
        static public string GetUniqueSystemID()
        {
            string id = string.Empty;
            try
            {
                id = PCInfo.MACAddress.Replace(":", "");
            }
            catch
            {
            }
            
            // if MAC is unavailable, use random PC key instead
            if (id == string.Empty)
            {
                id = _AppInstallationID;
            }

            return id;
        }

        static public string UniqueSystemID { get { return _UniqueSystemID; } }
        static public string AppInstallationID { get { return _AppInstallationID; } }
        static public string LocalKey { get { return _LocalKey; } }
        static public FwkCryptography LocalCryptography { get { return _LocalCryptography; } }
    }
}
