/*
 * Collects the application's system settings from the configuration and preference stores into
 * two-slot arrays, then turns them into label/value string arrays for reporting. The constructor
 * reads each group of settings in its own try block and fills only slot 0 of each array. A group
 * that throws leaves its slots at their defaults (false, 0 or null), and every group except
 * audiometry then appends a tag to the shared _CatchedErrors. GetIPFGInitialSystemSettings lists
 * the slot-0 values. GetChanges compares slot 0 with slot 1 and lists only the settings that
 * differ, so slot 1 must be filled before it is called.
 */
using System;
using System.ServiceProcess;
using System.Data;
using System.Globalization;
using ZalleRo.AppFramework;
using ZalleRo.FittingApp.SoundScenes;
using ZalleRo.AppPlatform.SoundScenes;
using ZalleRo.AppPlatform.MultiMedia;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.Utils;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform;
using ZalleRo.FittingApp.Fentanix;

namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Index 0 of each public array holds the value read at construction, and index 1 holds the
    /// value GetChanges compares it with. Because the arrays are public fields, any caller can
    /// write slot 1 directly.
    /// </summary>
    public class FASystemSettings
    {
        /// <summary>
        /// Being static, it gathers error tags from every instance in one string, and the code here
        /// only ever appends to it. Each tag ends with ': ', so two failures read as
        /// 'Initialize_HelpLanguage: Initialize_OutLook: '.
        /// </summary>
        public static string _CatchedErrors = "";
        
        public bool[] IsOnlineActivationn = new bool[2];
        /// <summary>
        /// This is an int rather than a bool. The constructor stores ChinookConfig.KeepAppActive
        /// here only for the Noah audiometry and real-ear launchers, and 0 for any other launcher
        /// type.
        /// </summary>
        public int[] KeepActive = new int[2];
        /// <summary>
        /// This flag and the HiPro and WFD flags come from one scan of the configured communication
        /// links, and a link missing from that list leaves its flag false.
        /// </summary>
        public bool[] IsNoahLink = new bool[2];
        public bool[] IsHiPro = new bool[2];
        public bool[] IsWFD = new bool[2];
        /// <summary>
        /// The language arrays hold CultureInfo.DisplayName text rather than culture codes, so
        /// GetChanges compares display names.
        /// </summary>
        public string[] ApplicationLanguage = new string[2];
        public string[] HelpLanguage = new string[2];
        public string[] SoundSamplesLanguage = new string[2];
        public string[] VoiceMsgLanguage = new string[2];
        /// <summary>
        /// Holds a localized string from GuiStrings rather than the unit key, so any comparison is
        /// against display text.
        /// </summary>
        public string[] HISelectionGainMPO = new string[2];
        public string[] DefaultFittingFormula = new string[2];
        public bool[] IsEnableProtectedFitting = new bool[2];
        /// <summary>
        /// Slot 0 is read from ChinookConfig.ProtectedFittingPassword and is masked when
        /// GetIPFGInitialSystemSettings lists it.
        /// </summary>
        public string[] Password = new string[2];
        public bool[] IsEnableDetailledFittingLevel = new bool[2];
        public bool[] IsShowAbsoluteFittingValues = new bool[2];
        public bool[] IsEnableDLSimulationMode = new bool[2];
        public bool[] IsLogAllFittingActions = new bool[2];
        public bool[] IsLogFittingStatus = new bool[2];
        public bool[] IsLogFittingActions = new bool[2];
        public bool[] IsEnableMuteAsDefault = new bool[2];
        /// <summary>
        /// The constructor assigns neither this field nor ContinueUploadsWhenIpfgClosed, so slot 0
        /// stays false unless a caller sets it. GetIPFGInitialSystemSettings still lists both.
        /// </summary>
        public bool[] EnableFittingAssessment = new bool[2];
        public bool[] ContinueUploadsWhenIpfgClosed = new bool[2];
        public bool[] IsUseLargeFonts = new bool[2];
        public bool[] IsOptimizePcSound = new bool[2];
        public string[] ExternalDevice = new string[2];
        public bool[] IsShowPfgHIs = new bool[2];
        public bool[] IsOutLook = new bool[2];
        public bool[] IsUseNoahLanguage = new bool[2];
        public string[] AudiogramMeasurementMethod = new string[2];

        /// <summary>
        /// These AudioDirect settings are read in the constructor's audiometry block. A failure
        /// there adds no tag to _CatchedErrors and leaves them null or false.
        /// </summary>
        public string[] StepSizeSelected = new string[2];
        public string[] UpArrowKeySelected = new string[2];
        public bool[] IsAutomaticMode = new bool[2];
        /// <summary>
        /// The five add-frequency flags appear only in GetChanges output, never in the initial
        /// settings list.
        /// </summary>
        public bool[] IsAddFreq250Hz = new bool[2];
        public bool[] IsAddFreq750Hz = new bool[2];
        public bool[] IsAddFreq1500Hz = new bool[2];
        public bool[] IsAddFreq3000Hz = new bool[2];
        public bool[] IsAddFreq6000Hz = new bool[2];

        /// <summary>
        /// One buffer holds label/value pairs at even/odd positions. GetIPFGInitialSystemSettings
        /// writes into it from index 0 and returns this same array instance, so a later call
        /// overwrites an earlier result.
        /// </summary>
        private string[] s = new string[_settingsCount];

        /// <summary>
        /// These labels are written next to each value. Consumers of the label/value arrays see the
        /// exact text, including a trailing colon where one is present.
        /// </summary>
        private const string sOnlineActivation = "On-line Activation:";
        private const string sKeepActive = "iPFG Activation in Noah:";
        private const string sNOAHlink = "NOAHlink:";
        private const string sHiPro = "HiPro:";
        private const string sWFD = "WFD:";
        private const string siPFGLanguage = "iPFG Language:";
        private const string sHelpLanguage = "Help Language:";
        private const string sSoundSamplesLanguage = "Sound Samples Language:";
        private const string sVoiceMsgLanguage = "Voice Messages Language:";
        private const string sDisplayOfGainAndMPO = "Display of Gain and MPO:";
        private const string sDefaultFittingFormula = "Default Fitting Formula:";
        private const string sEnableProtectedFitting = "Enable Protected Fitting:";
        private const string sPassword = "Password:";
        private const string sEnableDetailedFittingLevel = "Enable Detailed Fitting Level:";
        private const string sShowAbsoluteFittingValues = "Show Absolute Fitting Values:";
        private const string sEnableDataloggingSimulationMode = "Enable DataLogging Simulation Mode:";
        private const string sLogAllFittingActions = "Log All Fitting Actions:";
        private const string sEnableMuteAsDefault = "Enable Mute as Default in Toggle Sequence:";
        private const string sEnableFittingAssessment = "Enable Fitting Assessment";
        private const string sContinueUploadsWhenIpfgClosed = "Continue uploads wehn iPFG is closed";
        private const string sUseLargeDisplayFonts = "Use Large Display Fonts:";
        private const string sOptimizePCSoundSettings = "Optimize PC Sound Settings:";
        private const string sExternalDevice = "External Device:";
        private const string sShowPfgHIs = "Show also PFG Hearing Instruments:";
        private const string sOutlook = "EMail Client Outlook:";
        private const string sUseNoahLanguage = "Use Noah Language:";
        private const string sAudiogramMeasurmentMethod = "Audiogram measured with:";
        private const string sAudioDirect = "AudioDirect ";
        private const string sStepSizeSelected = "AudioDirect Level Resolution:";
        private const string sActionOfUpArrowKey = "AudioDirect Action of up arrow key:";
        private const string sAutomaticMode = "AudioDirect automatic mode:";
        private const string sAddFreq250Hz = "AudioDirect add. Frequency 250Hz:";
        private const string sAddFreq750Hz = "AudioDirect add. Frequency 750Hz:";
        private const string sAddFreq1500Hz = "AudioDirect add. Frequency 1500Hz:";
        private const string sAddFreq3000Hz = "AudioDirect add. Frequency 3000Hz:";
        private const string sAddFreq6000Hz = "AudioDirect add. Frequency 6000Hz:";

        /// <summary>
        /// Fixed capacity of both output arrays. The initial list uses 60 entries and GetChanges at
        /// most 66, and the rest stay null.
        /// </summary>
        private const int _settingsCount = 500;

        private string[] sNHLCorrection = new string[] {"250 Hz", "500 Hz", "750 Hz", "1000 Hz", "1500 Hz",
            "2000 Hz", "3000 Hz", "4000 Hz", "6000 Hz", "8000 Hz" };

        /// <summary>
        /// Each group is read independently, so one unavailable service or bad culture name does
        /// not stop the other groups from loading. The order of the groups does not matter, because
        /// no group reads another group's result.
        /// </summary>
        public FASystemSettings()
        {
            #region HelpLanguage
            try
            {
                // new CultureInfo throws for a culture name it does not recognize. The catch then
                // leaves HelpLanguage[0] null, while a valid code such as 'en' stores its display
                // name.
                string HelpLang = ChinookConfig.GetValue(ChinookConfigurationConst.HelpLanguage, "en");
                System.Globalization.CultureInfo crHelpLang = new CultureInfo(HelpLang);
                HelpLanguage[0] = crHelpLang.DisplayName;
            }
            catch
            {
                _CatchedErrors += "Initialize_HelpLanguage: ";
            }
            #endregion

            #region SoundSamplesLanguage
            try
            {
                System.Globalization.CultureInfo crLanguage = ResourceLocator.CurrentMediaLanguage;
                SoundSamplesLanguage[0] = crLanguage.DisplayName;

                // The sound settings share a try with the media language. If CurrentMediaLanguage
                // throws, these two stay false and null as well.
                IsOptimizePcSound[0] = MultiMediaManager.Instance.OptimizePcSound;
                ExternalDevice[0] = MultiMediaManager.Instance.ExternalDevice;
            }
            catch
            {
                _CatchedErrors += "Initialize_MediaManager: ";
            }
            #endregion

            #region VoiceMessagesLanguage
            try
            {
                // Same pattern as the help language: an unknown code skips the assignment and
                // appends a tag.
                string VoiceLang = ChinookConfig.GetValue(ChinookConfigurationConst.VoiceMessagesLanguage, "en");
                System.Globalization.CultureInfo crVoiceLang = new System.Globalization.CultureInfo(VoiceLang);
                VoiceMsgLanguage[0] = crVoiceLang.DisplayName;
            }
            catch
            {
                _CatchedErrors += "Initialize_VoiceMsgLanguage: ";
            }
            #endregion

            #region ApplicatonLanguage
            try
            {
                string AppLang = ChinookConfig.GetValue(ChinookConfigurationConst.ChinookLanguage, "en");
                System.Globalization.CultureInfo crAppLang = new CultureInfo(AppLang);
                ApplicationLanguage[0] = crAppLang.DisplayName;
            }
            catch
            {
                _CatchedErrors += "Initialize_ApplicationLanguage: ";

            }
            #endregion

            #region UseNoahLanguage
            try
            {
                IsUseNoahLanguage[0] = GuiConfig.GetBoolValue("Languages.UseNoahLanguage", true);
            }
            catch
            {
                _CatchedErrors += "Initialize_UseNoahLanguage: ";
            }
            #endregion

            #region CommunnicationLinks

            try
            {
                bool hiPro = false;
                bool noahLink = false;
                bool iPW = false;
                // The locals are copied into the arrays only after the whole loop. A throw during
                // the scan therefore leaves all three flags false rather than partly set.
                string[] commLinks = ChinookConfig.CommunicationAvailableLinks;
                foreach (string link in commLinks)
                {
                    // Links are matched by enum name text, unknown names are ignored, and a
                    // duplicate just sets the same flag again. For example, links {"HiPRO", "WFD"}
                    // give HiPro true, NoahLink false and WFD true.
                    if (link == FittingDevice.HiPRO.ToString()) hiPro = true;
                    else if (link == FittingDevice.NOAHLink.ToString()) noahLink = true;
                    else if (link == FittingDevice.WFD.ToString()) iPW = true;
                }
                IsHiPro[0] = hiPro;
                IsNoahLink[0] = noahLink;
                IsWFD[0] = iPW;
            }
            catch
            {
                _CatchedErrors += "Initialize_CommunicationLinks: ";
            }
            #endregion

            #region OutLook
            try
            {
                // The value is lowercased with the invariant culture, so 'True' and 'TRUE' both
                // give true. Any other text, such as 'yes', gives false.
                IsOutLook[0] = (ChinookConfig.GetValue(ChinookConfigurationConst.EMailOutlook, "true").ToLower(System.Globalization.CultureInfo.InvariantCulture) == "true");
            }
            catch
            {
                _CatchedErrors += "Initialize_OutLook: ";
            }

            #endregion

            #region OnlineActivation
            try
            {
                IsOnlineActivationn[0] = ChinookConfig.EnableOnlineActivation;
            }
            catch
            {
                _CatchedErrors += "Initialize_OnlineActivation: ";
            }
            #endregion

            #region KeepActive
            try
            {
                int keepActive = 0;
                ChinookLauncherType launcherType =
                    ComponentManager.TheManager.GlobalBusinessStateManager.LauncherType;
                // Only these two launcher types read KeepAppActive, and every other launcher keeps
                // 0.
                if (launcherType == ChinookLauncherType.NoahAudiometry ||
                    launcherType == ChinookLauncherType.NoahRealEarMeasurement)
                {
                    keepActive = ChinookConfig.KeepAppActive;
                }
                KeepActive[0] = keepActive;
            }
            catch
            {
                _CatchedErrors += "Initialize_KeepActive: ";
            }
            #endregion

            #region FittingPreferences

            try
            {
                string fittingFormula = FittingModePrefs.GetDefaultFittingFormulaPref();
                // The stored preference is a key, and prefixing 'FittingFormula.' looks up its
                // display text. Slot 0 therefore holds what the user sees, not the key.
                DefaultFittingFormula[0] = GuiStrings.GetString("FittingFormula." + fittingFormula);
            }
            catch
            {
                _CatchedErrors += "Initialize_DefaultFittingFormula: ";
            }
            // These reads share one try, so a throw at any line leaves that field and every later
            // field in the block at its default.
            try
            {
                // Uses the same prefix lookup as the formula: 'GainDisplay.' plus the display unit
                // here, and 'TransducerType.' plus the measurement method below.
                HISelectionGainMPO[0] = GuiStrings.GetString("GainDisplay." + GuiConfig.HISelectionDisplayUnit);

                AudiogramMeasurementMethod[0] = GuiStrings.GetString("TransducerType." + FittingModePrefs.GetAudiogramMeasurementMethodPref());

                IsEnableProtectedFitting[0] = ChinookConfig.EnableProtectedFitting;

                IsEnableDetailledFittingLevel[0] = GuiConfig.FittingEnableDetailedLevel;

                IsShowAbsoluteFittingValues[0] = GuiConfig.FittingShowAbsoluteValues;

                IsEnableDLSimulationMode[0] = GuiConfig.EnableDataLoggingSimulationMode;

                Password[0] = ChinookConfig.ProtectedFittingPassword;

                IsLogAllFittingActions[0] = GuiConfig.LogAllFittingActions;

                IsEnableMuteAsDefault[0] = FittingModePrefs.GetMuteAsDefaultPref();

                IsUseLargeFonts[0] = GuiConfig.FormsUseLargeFonts;

                IsShowPfgHIs[0] = GuiTools.ShowPfgHIs;
            }
            catch
            {
                _CatchedErrors += "Initialize_FittingPreferences: ";
            }
            #endregion

            #region Audiometry

            // The empty catch means a failure in this block is not recorded in _CatchedErrors.
            try
            {
                StepSizeSelected[0] = ChinookConfig.InsituAudiometryStepSize;
                UpArrowKeySelected[0] = ChinookConfig.InsituAudiometryUpArrowKey;
                IsAutomaticMode[0] = ChinookConfig.InsituAudiometryIsAutomaticMode;
                // Each frequency is passed as its Hz number in text and is checked separately.
                IsAddFreq250Hz[0] = ChinookConfig.InsituAudiometryAdditionalFrequency("250");
                IsAddFreq750Hz[0] = ChinookConfig.InsituAudiometryAdditionalFrequency("750");
                IsAddFreq1500Hz[0] = ChinookConfig.InsituAudiometryAdditionalFrequency("1500");
                IsAddFreq3000Hz[0] = ChinookConfig.InsituAudiometryAdditionalFrequency("3000");
                IsAddFreq6000Hz[0] = ChinookConfig.InsituAudiometryAdditionalFrequency("6000");
            }
            catch { }
            #endregion
        }

        /// <summary>
        /// Writes 30 label/value pairs (60 entries) from slot 0, with labels at even indexes and
        /// values at odd ones. Entries from 60 onward stay null.
        /// </summary>
        public string[] GetIPFGInitialSystemSettings()
        {
            #region Settings
            int i = 0;

            // bool and int values go through ToString, giving 'True', 'False' or digits such as
            // '0'. String values are copied as they are and may be null.
            s[i++] = sOnlineActivation; s[i++] = IsOnlineActivationn[0].ToString();
            s[i++] = sKeepActive; s[i++] = KeepActive[0].ToString();
            s[i++] = sNOAHlink; s[i++] = IsNoahLink[0].ToString();
            s[i++] = sHiPro; s[i++] = IsHiPro[0].ToString();
            s[i++] = sWFD; s[i++] = IsWFD[0].ToString();
            s[i++] = siPFGLanguage; s[i++] = ApplicationLanguage[0];
            s[i++] = sHelpLanguage; s[i++] = HelpLanguage[0];
            s[i++] = sSoundSamplesLanguage; s[i++] = SoundSamplesLanguage[0];
            s[i++] = sVoiceMsgLanguage; s[i++] = VoiceMsgLanguage[0];
            s[i++] = sDisplayOfGainAndMPO; s[i++] = HISelectionGainMPO[0];
            s[i++] = sDefaultFittingFormula; s[i++] = DefaultFittingFormula[0];
            s[i++] = sEnableProtectedFitting; s[i++] = IsEnableProtectedFitting[0].ToString();
            // A set password is replaced with '********', so 'abc' is listed masked. A null or
            // empty password passes through unchanged and reads as blank.
            s[i++] = sPassword; s[i++] = string.IsNullOrEmpty(Password[0]) ? Password[0] : "********";
            s[i++] = sEnableDetailedFittingLevel; s[i++] = IsEnableDetailledFittingLevel[0].ToString();
            s[i++] = sShowAbsoluteFittingValues; s[i++] = IsShowAbsoluteFittingValues[0].ToString();
            s[i++] = sEnableDataloggingSimulationMode; s[i++] = IsEnableDLSimulationMode[0].ToString();
            s[i++] = sLogAllFittingActions; s[i++] = IsLogAllFittingActions[0].ToString();
            s[i++] = sEnableMuteAsDefault; s[i++] = IsEnableMuteAsDefault[0].ToString();
            s[i++] = sEnableFittingAssessment; s[i++] = EnableFittingAssessment[0].ToString();
            s[i++] = sContinueUploadsWhenIpfgClosed; s[i++] = ContinueUploadsWhenIpfgClosed[0].ToString();
            s[i++] = sUseLargeDisplayFonts; s[i++] = IsUseLargeFonts[0].ToString();
            s[i++] = sOptimizePCSoundSettings; s[i++] = IsOptimizePcSound[0].ToString();
            s[i++] = sExternalDevice; s[i++] = ExternalDevice[0];
            s[i++] = sShowPfgHIs; s[i++] = IsShowPfgHIs[0].ToString();
            s[i++] = sOutlook; s[i++] = IsOutLook[0].ToString();
            s[i++] = sUseNoahLanguage; s[i++] = IsUseNoahLanguage[0].ToString();
            s[i++] = sAudiogramMeasurmentMethod; s[i++] = AudiogramMeasurementMethod[0];
            s[i++] = sStepSizeSelected; s[i++] = StepSizeSelected[0];
            s[i++] = sActionOfUpArrowKey; s[i++] = UpArrowKeySelected[0];
            s[i++] = sAutomaticMode; s[i++] = IsAutomaticMode[0].ToString();
            #endregion

            return s;
        }

        /// <summary>
        /// Emits a label and its new value from slot 1 for each setting whose two slots differ.
        /// Entries follow a fixed order, with automatic mode last, and no pairs are emitted when
        /// nothing changed. Slots past the last written pair are null.
        /// </summary>
        public string[] GetChanges()
        {
            // i is the next free entry, and it also goes into the error text to show how far the
            // output got before a failure.
            int i = 0;
            // This local array shadows the field s, so each GetChanges result is independent of
            // the others and of the initial list.
            string[] s = new string[_settingsCount];

            try
            {
                // Each test compares slot 0 with slot 1. String != compares by value, and null
                // against a non-null string counts as a change. For example, if only IsHiPro
                // changed, from {false, true}, the result is {'HiPro:', 'True'} followed by nulls.
                if (IsOnlineActivationn[0] != IsOnlineActivationn[1]) { s[i++] = sOnlineActivation; s[i++] = IsOnlineActivationn[1].ToString(); }
                if (KeepActive[0] != KeepActive[1]) { s[i++] = sKeepActive; s[i++] = KeepActive[1].ToString(); }
                if (IsNoahLink[0] != IsNoahLink[1]) { s[i++] = sNOAHlink; s[i++] = IsNoahLink[1].ToString(); }
                if (IsHiPro[0] != IsHiPro[1]) { s[i++] = sHiPro; s[i++] = IsHiPro[1].ToString(); }
                if (IsWFD[0] != IsWFD[1]) { s[i++] = sWFD; s[i++] = IsWFD[1].ToString(); }
                if (ApplicationLanguage[0] != ApplicationLanguage[1]) { s[i++] = siPFGLanguage; s[i++] = ApplicationLanguage[1]; }
                if (HelpLanguage[0] != HelpLanguage[1]) { s[i++] = sHelpLanguage; s[i++] = HelpLanguage[1]; }
                if (SoundSamplesLanguage[0] != SoundSamplesLanguage[1]) { s[i++] = sSoundSamplesLanguage; s[i++] = SoundSamplesLanguage[1]; }
                if (VoiceMsgLanguage[0] != VoiceMsgLanguage[1]) { s[i++] = sVoiceMsgLanguage; s[i++] = VoiceMsgLanguage[1]; }
                if (HISelectionGainMPO[0] != HISelectionGainMPO[1]) { s[i++] = sDisplayOfGainAndMPO; s[i++] = HISelectionGainMPO[1]; }
                if (DefaultFittingFormula[0] != DefaultFittingFormula[1]) { s[i++] = sDefaultFittingFormula; s[i++] = DefaultFittingFormula[1]; }
                if (IsEnableProtectedFitting[0] != IsEnableProtectedFitting[1]) { s[i++] = sEnableProtectedFitting; s[i++] = IsEnableProtectedFitting[1].ToString(); }
                if (Password[0] != Password[1]) { s[i++] = sPassword; s[i++] = Password[1]; }
                if (IsEnableDetailledFittingLevel[0] != IsEnableDetailledFittingLevel[1]) { s[i++] = sEnableDetailedFittingLevel; s[i++] = IsEnableDetailledFittingLevel[1].ToString(); }
                if (IsShowAbsoluteFittingValues[0] != IsShowAbsoluteFittingValues[1]) { s[i++] = sShowAbsoluteFittingValues; s[i++] = IsShowAbsoluteFittingValues[1].ToString(); }
                if (IsEnableDLSimulationMode[0] != IsEnableDLSimulationMode[1]) { s[i++] = sEnableDataloggingSimulationMode; s[i++] = IsEnableDLSimulationMode[1].ToString(); }
                if (IsLogAllFittingActions[0] != IsLogAllFittingActions[1]) { s[i++] = sLogAllFittingActions; s[i++] = IsLogAllFittingActions[1].ToString(); }
                if (IsEnableMuteAsDefault[0] != IsEnableMuteAsDefault[1]) { s[i++] = sEnableMuteAsDefault; s[i++] = IsEnableMuteAsDefault[1].ToString(); }
                if (IsUseLargeFonts[0] != IsUseLargeFonts[1]) { s[i++] = sUseLargeDisplayFonts; s[i++] = IsUseLargeFonts[1].ToString(); }
                if (IsOptimizePcSound[0] != IsOptimizePcSound[1]) { s[i++] = sOptimizePCSoundSettings; s[i++] = IsOptimizePcSound[1].ToString(); }
                if (ExternalDevice[0] != ExternalDevice[1]) { s[i++] = sExternalDevice; s[i++] = ExternalDevice[1]; }
                if (IsShowPfgHIs[0] != IsShowPfgHIs[1]) { s[i++] = sShowPfgHIs; s[i++] = IsShowPfgHIs[1].ToString(); }
                if (IsOutLook[0] != IsOutLook[1]) { s[i++] = sOutlook; s[i++] = IsOutLook[1].ToString(); }
                if (IsUseNoahLanguage[0] != IsUseNoahLanguage[1]) { s[i++] = sUseNoahLanguage; s[i++] = IsUseNoahLanguage[1].ToString(); }
                if (AudiogramMeasurementMethod[0] != AudiogramMeasurementMethod[1]) { s[i++] = sAudiogramMeasurmentMethod; s[i++] = AudiogramMeasurementMethod[1]; }
                if (StepSizeSelected[0] != StepSizeSelected[1]) { s[i++] = sStepSizeSelected; s[i++] = StepSizeSelected[1]; }
                if (UpArrowKeySelected[0] != UpArrowKeySelected[1]) { s[i++] = sActionOfUpArrowKey; s[i++] = UpArrowKeySelected[1]; }
                if (IsAddFreq250Hz[0] != IsAddFreq250Hz[1]) { s[i++] = sAddFreq250Hz; s[i++] = IsAddFreq250Hz[1].ToString(); }
                if (IsAddFreq750Hz[0] != IsAddFreq750Hz[1]) { s[i++] = sAddFreq750Hz; s[i++] = IsAddFreq750Hz[1].ToString(); }
                if (IsAddFreq1500Hz[0] != IsAddFreq1500Hz[1]) { s[i++] = sAddFreq1500Hz; s[i++] = IsAddFreq1500Hz[1].ToString(); }
                if (IsAddFreq3000Hz[0] != IsAddFreq3000Hz[1]) { s[i++] = sAddFreq3000Hz; s[i++] = IsAddFreq3000Hz[1].ToString(); }
                if (IsAddFreq6000Hz[0] != IsAddFreq6000Hz[1]) { s[i++] = sAddFreq6000Hz; s[i++] = IsAddFreq6000Hz[1].ToString(); }
                if (IsAutomaticMode[0] != IsAutomaticMode[1]) { s[i++] = sAutomaticMode; s[i++] = IsAutomaticMode[1].ToString(); }
            }
            catch (Exception ex)
            {
                // Records the index reached together with the exception message and stack trace.
                // Pairs written before the failure are still returned.
                _CatchedErrors += "Error occurred at GetChanges " + i.ToString() + "  " + ex.Message + "  " + ex.StackTrace;
            }

            return s;
        }
    }
}
