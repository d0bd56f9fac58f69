/*
 * Loads the general system setup pages into the dialog's controls and writes them back when the
 * settings are saved. The constructor creates faSettings and removes feature pages based on host
 * mode, launcher type and wizard mode. It opens or creates the SMTP configuration, and
 * InitControls then fills the controls from ChinookConfig, GuiConfig, ChinookSettings and
 * _smtpSettings. SaveSystemSetup runs the matching Modify methods, which write control state back
 * to those stores and record each new value at index 1 of faSettings entries. ModifyLanguages and
 * ModifyCommunicationLinkConfig can raise the shared _askToRestart flag, and the stores are then
 * saved together. The language combos are filled only by InitLanguages, guarded by
 * _initializedLanguages, and ModifyLanguages does nothing until that has run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.Utils;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;
using ZalleRo.AppFramework.Utils.CommonTools;
using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppFramework.Utils.ComponentManagement;

using MsgBox = ZalleRo.AppPlatform.Gui.MsgBox;


using ResourceLocator = ZalleRo.AppPlatform.SoundScenes.ResourceLocator;

using ZalleRo.AppPlatform.Gui;

namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// SystemSetup dialog.
    /// </summary>
    public partial class FormSystemSetup : FormDialogBase
     {
        /// <summary>
        /// Constructor of SystemSetup dialog.
        /// </summary>
        public FormSystemSetup() : this(true) { }
        System.Collections.Hashtable _ABRCorrectionTable = new System.Collections.Hashtable();

        /// <summary>
        /// Constructor of SystemSetup dialog.
        /// </summary>
        /// <param name="checkInstalledFittingDevices">Check if the connection button should be disble</param>
        public FormSystemSetup(bool checkInstalledFittingDevices)
     {
            // The whole construction runs inside a MeasureTime scope of type SystemSettingsDialog,
            // which is disposed when the block closes. The initial page trace at the end of the
            // constructor therefore runs after that scope.
            using (new MeasureTime(MeasureTime.Types.SystemSettingsDialog)){
         // faSettings must exist before SaveSystemSetup, because every Modify method writes the
         // chosen values into index 1 of its entries.
         faSettings = new FASystemSettings();
         
         InitializeComponent();

         // The audiogram page is removed under the same IsNoah condition that makes InitControls
         // and SaveSystemSetup skip InitAudiogram and ModifyAudiogram, so page and logic stay
         // consistent.
         if (CommonData.IsNoah)
            featureSelectorSystemSetup.FeaturePages.Remove(featurePageAudiogram);
         
         
            // The fitting logging page is dropped for the Hipfit launcher or when
            // ChinookConfig.IsArgosy() is true.
            ChinookLauncherType lt = ComponentManager.TheManager.GlobalBusinessStateManager.LauncherType;
            if (lt == ChinookLauncherType.Hipfit || ChinookConfig.IsArgosy())
            {
                featureSelectorSystemSetup.FeaturePages.Remove(featurePageFittingLogging);
            }

            // The SMTP configuration is created on first use so GetConfiguration has one to
            // return. InitEmail reads this same _smtpSettings object, ModifyEmailSettings changes
            // it, and SaveSystemSetup persists it.
            _smtpConfigManager = ConfigurationManager.Instance;
            if (!_smtpConfigManager.ConfigurationExists(SMTPSETTINGCONFIG))
                _smtpConfigManager.CreateConfiguration(SMTPSETTINGCONFIG);
            _smtpSettings = _smtpConfigManager.GetConfiguration(SMTPSETTINGCONFIG);
            

            // This must follow the SMTP setup above, since InitEmail reads _smtpSettings.
            InitControls(checkInstalledFittingDevices);

            // In wizard mode the online activation checkbox is hidden and only the communication
            // and customise reports pages are kept.
            if (CommonData.IsWizard)
            {
                checkBoxOnlineActivation.Hide();
                FeaturePageCollection pages = featureSelectorSystemSetup.FeaturePages;
                // The loop walks backwards so that RemoveAt does not shift pages that are still to
                // be visited. For example, with [A, Comm, B], i=2 removes B, i=1 keeps Comm, and
                // i=0 removes A.
                for (int i = pages.Count - 1; i >= 0; i--)
                {
                    if (pages[i] != featurePageCommunication && pages[i] != featureCustomiseReports)
                        pages.RemoveAt(i);
                }
            }

            // The handler is attached only after the page set is final, so any page change raised
            // while pages are removed above does not reach
            // featureSelectorSystemSetup_SelectedPageChanged.
            featureSelectorSystemSetup.SelectedPageChanged += new EventHandler(featureSelectorSystemSetup_SelectedPageChanged);

            
        }
            FALogHelper.TraceSelectedPage("SelectedPage.Initial",this, featureSelectorSystemSetup);
     }      

        #region Initialize ComboBoxes
        /// <summary>
     /// Fills the Combobox with contents.
     /// </summary>
     private void InitComboBox(ZalleRo.AppPlatform.Gui.ComboBox cb, ArrayList entries, object selectedValue) {
            // With an empty list the combo is left completely untouched: no data source and no
            // EndUpdate. Otherwise each ListEntry shows its Key and yields its Value.
            if(entries.Count > 0) {
                cb.DataSource = entries;
                cb.DisplayMember = "Key";
                cb.ValueMember = "Value";
               
                // A null selectedValue keeps the binding's default selection. InitLanguages passes
                // null when no entry matched the current language.
                if(selectedValue != null) {
                    cb.SelectedValue = selectedValue;
                }   
             cb.EndUpdate();
             cb.SetAutoDropDownWidth();
            }
     }
        /// <summary>
        /// Fills the combo with one CultureEntry per language and selects the entry whose
        /// two-letter name matches currCulture. If en-US and en-GB are both listed, two "en"
        /// entries are added and the later one ends up selected.
        /// </summary>
        private void InitCombo(ZalleRo.AppPlatform.Gui.ComboBox combo,
            List<System.Globalization.CultureInfo> languages,
            System.Globalization.CultureInfo currCulture)
        {
            combo.Items.Clear();

            foreach (System.Globalization.CultureInfo item in languages)
            {
                int addedAt = combo.Items.Add(new CultureEntry(item.TwoLetterISOLanguageName));
                if (item.TwoLetterISOLanguageName == currCulture.TwoLetterISOLanguageName)
                    combo.SelectedItem = combo.Items[addedAt];

            }
        }
        /// <summary>
        /// Clears _askToRestart first, because ModifyLanguages and ModifyCommunicationLinkConfig
        /// only ever set it to true. Without the reset, a flag from an earlier pass would survive.
        /// The language combos are not filled here; InitLanguages does that separately.
        /// </summary>
        internal void InitControls(bool checkInstalledFittingDevices)
        {
            _askToRestart = false;
            InitCommunicationLink(checkInstalledFittingDevices);
            InitOnlineActivation();
            InitKeepActive();
            InitCalcuations();
            InitHiSelectionConfig();
            InitFittingPreferences();
            InitFLogPreferences();
            InitWindowDisplay();

            InitSoundDevice();
            InitEmail();
            InitInSituAudiogram();
            if (!CommonData.IsNoah)
            {
                InitAudiogram();
            }

            InitDisplayPreferences();

            InitSoundSamples();
            InitSupportSettings();
            InitContactDataSettings();
            InitTransferFittingSettings(); 

            // The checkbox starts hidden; InitLanguages shows it again when CommonData.IsNoah3 is
            // set.
            checkBoxUseNoahLanguage.Visible = false;
        }
        #endregion

        #region OK button clicked, save settings
        /// <summary>
        /// Saves all SystemSetup settings
        /// </summary>
        /// <returns>true if ok and users wants to close the dialog</returns>
        private bool SaveSystemSetup()
        {
            // ModifyFittingPreferences can veto the save. Returning false here happens before any
            // other Modify method or store save runs, so nothing is written.
            if (!ModifyFittingPreferences())
                return false;

            // All Modify methods run before the three stores are saved below, and before
            // _askToRestart is checked. This way every change that asks for a restart is seen by
            // the single message after the save.
            ModifyLanguages();
            ModifyCommunicationLinkConfig();
            ModifyCalculations();
            ModifyOnlineActivation();
            ModifyDisplayPreferences();
            ModifyKeepActive();
            ModifyHiSelectionConfig();

            ModifyWindowDisplay();
            ModifySoundDevice();
            ModifyEmailSettings();

            ModifyInSituAudiogram();
            if (!CommonData.IsNoah)
            {
                ModifyAudiogram();
            }

            ModifySoundSamples();
            ModifySupportSettings();
            ModifyContactDataSettings();
            ModifyTransferFittingSettings();
            // ChinookConfig, the SMTP configuration and GuiConfig are persisted only after every
            // Modify step has written into them.
            ChinookConfig.Save();
            _smtpConfigManager.Save(_smtpSettings, true);
            GuiConfig.Save();

            // At most one restart message is shown, however many settings raised the flag.
            if (_askToRestart)
            {
                MsgBox.Show(GuiStrings.GetString("Msg.SystemSetupChangedAskToRestart"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            ICurrentPatient p = CommonData.FacadeRoot.GetPatientNode().GetCurrentPatient();
            if (p != null) // in case we are called in the Wizard while we are not initialized
                p.GetCurrentHiNode().InitSystemSettings();  // Refresh and Reload settings - e.g. swedish test

            //#FL2 notify all screens
            CommonData.NotifyUpdateScreens(ZalleRo.AppFramework.GUIResource.Command.SystemSettingChanged);
            return true;
        }

        /// <summary>
        /// Runs only once per dialog; _initializedLanguages is set at the end. It fills the
        /// application, help, sound sample, voice message and remote control language combos.
        /// </summary>
        private void InitLanguages()
        {
            if (_initializedLanguages)
                return;

            checkBoxUseNoahLanguage.Visible = false;
            if (CommonData.IsNoah3)
            {
                checkBoxUseNoahLanguage.Visible = true;
                // The handler is detached while Checked is set from GuiConfig.UseNoahLanguage, so
                // the initial value does not fire checkBoxUseNoahLanguage_CheckedChanged.
                checkBoxUseNoahLanguage.CheckedChanged -= new EventHandler(checkBoxUseNoahLanguage_CheckedChanged);
                checkBoxUseNoahLanguage.Checked = GuiConfig.UseNoahLanguage;
                checkBoxUseNoahLanguage.CheckedChanged += new EventHandler(checkBoxUseNoahLanguage_CheckedChanged);
            }

            // This must come after the checkbox is set, because both InitGUILanguage and
            // InitHelpLanguage branch on its Checked state. _initializedLanguages is still false
            // here, so the help language comes from the stored HelpLanguage setting.
            InitGuiAndHelpLanguage();

            // Without installed media languages the sound sample combo is disabled, and
            // ModifyLanguages then leaves ResourceLocator.CurrentMediaLanguage unchanged.
            if ((ResourceLocator.InstalledMediaLanguages != null) &&
                (ResourceLocator.InstalledMediaLanguages.Count > 0))
            {   // Init Combobox Sound Samples
                SortedList<string, CultureInfo> sortedLanguages = Languages.Instance.GetDisplayLanguages(ResourceLocator.InstalledMediaLanguages);
                // This placeholder has a null value, so if no culture matches, InitComboBox keeps
                // the combo's default selection.
                ListEntry selected = new ListEntry("", null);
                ArrayList languages = new ArrayList();
                foreach (string key in sortedLanguages.Keys)
                {
                    CultureInfo culture = sortedLanguages[key];
                    ListEntry item = new ListEntry(key, culture);
                    languages.Add(item);
                    // Full culture names are compared, so "de-CH" does not match "de".
                    if (culture.Name == ResourceLocator.CurrentMediaLanguage.Name)
                        selected = item;
                }
                InitComboBox(comboBoxSoundSamplesLanguage, languages, selected.Value);
            }
            else
            {
                comboBoxSoundSamplesLanguage.Enabled = false;
            }

            ICatalog voiceMsgObject = ComponentManager.TheManager.GetComponent("Catalog", "Catalog", null, true).GetInterface("ICatalog") as ICatalog;
            {
                // Init Combobox Voice Messages
                SortedList sortedLanguages = Languages.Instance.GetDisplayLanguages(voiceMsgObject.GetVoiceMessageInfo().Languages);
                ListEntry selected = new ListEntry("", null);
                ArrayList languages = new ArrayList();
                // When no setting is stored, the voice message language defaults to "en"; the
                // match below is on the full culture name.
                string voiceMsgLanguage = ComponentManager.TheManager.ChinookSettings.GetStringSettingValue(ChinookConfigurationConst.VoiceMessagesLanguage, "en");
                foreach (string key in sortedLanguages.Keys)
                {
                    CultureInfo culture = sortedLanguages[key] as CultureInfo;
                    ListEntry item = new ListEntry(key, culture);
                    languages.Add(item);
                    if (culture.Name == voiceMsgLanguage)
                        selected = item;
                }
                InitComboBox(comboBoxVoiceMsgLanguage, languages, selected.Value);
            }

            {
                // Init Combobox RemoteControll
                string RCLanguage = CommonData.AccessoryManagerNode.DefaultLanguage;
                CheckForJapaneseLanguage(RCLanguage);
                SortedList sortedLanguages = Languages.Instance.GetDisplayLanguages(CommonData.AccessoryManagerNode.SupportedLanguages);
                ListEntry selected = new ListEntry("", null);
                ArrayList languages = new ArrayList();

                foreach (string key in sortedLanguages.Keys)
                {
                    CultureInfo culture = sortedLanguages[key] as CultureInfo;
                    ListEntry item = new ListEntry(key, culture);
                    languages.Add(item);
                    if (culture.Name == RCLanguage)
                        selected = item;
                }
                InitComboBox(comboBoxRemoteControlLanguage, languages, selected.Value);

                // Setting the flag only after every combo is filled tells ModifyLanguages and
                // InitHelpLanguage that the combos hold real selections.
                _initializedLanguages = true;
            }

        }
        private void InitGuiAndHelpLanguage()
        {
            InitGUILanguage();
            InitHelpLanguage();
        }
        /// <summary>
        /// When the Noah language checkbox is ticked, the application language combo is still
        /// filled but disabled.
        /// </summary>
        private void InitGUILanguage()
        {
            if (checkBoxUseNoahLanguage.Checked)
            {   // Init Combobox Application
                comboBoxApplicationLanguage.Enabled = false;
            }
            else
            {
                comboBoxApplicationLanguage.Enabled = true;
            }
            // Add new Application Languages
            string guiLanguage = ComponentManager.TheManager.ChinookSettings.GetStringSettingValue(ChinookConfigurationConst.ChinookLanguage, "en");
            // The candidate languages are the keys of Languages.Instance.AllChinookLanguages. They
            // are converted to a string array for GetDisplayLanguages, whose keys become the
            // display texts.
            ArrayList recordProgramLanguages = new ArrayList(Languages.Instance.AllChinookLanguages.Keys);

            // Create array with right capacity
            ArrayList languages = new ArrayList(recordProgramLanguages.Count);
            ListEntry selected = new ListEntry("", null);

            SortedList sortedLanguages = Languages.Instance.GetDisplayLanguages((string[])recordProgramLanguages.ToArray(typeof(string)));

            foreach (string key in sortedLanguages.Keys)
            {
                CultureInfo culture = sortedLanguages[key] as CultureInfo;
                ListEntry item = new ListEntry(key, culture);
                languages.Add(item);
                if (culture.Name == guiLanguage)
                    selected = item;
            }
            InitComboBox(comboBoxApplicationLanguage, languages, selected.Value);
        }
        /// <summary>
        /// The help language is chosen in order. If the Noah language box is ticked, the first two
        /// characters of the NoahLanguage setting are used when help exists in that language.
        /// Otherwise, before initialisation, the stored HelpLanguage setting is used; after it, the
        /// remembered _helpLanguage or the current combo choice.
        /// </summary>
        private void InitHelpLanguage()
        {
            ListEntry selected = new ListEntry("", null);
            ArrayList languages = new ArrayList();
            SortedList sortedLanguages = Languages.Instance.GetDisplayLanguages(Help.Languages);
            // Read Help Language
            string helpLanguage = string.Empty;
            if (checkBoxUseNoahLanguage.Checked)
            {
                if (_initializedLanguages)
                {
                    // When re-run after initialisation with the box ticked, the user's current
                    // help choice is remembered in _helpLanguage. Unticking later falls through to
                    // the branch below and restores it.
                    _helpLanguage = ((ListEntry)comboBoxHelpLanguage.SelectedItem).Value as CultureInfo;
                }
                // Only the first two characters are kept, so "de-AT" becomes "de". This needs a
                // setting value of at least two characters; the default is "en".
                CultureInfo noahCul = new CultureInfo(ComponentManager.TheManager.ChinookSettings.GetStringSettingValue(ChinookConfigurationConst.NoahLanguage, "en").Substring(0, 2));

                if (sortedLanguages.ContainsValue(noahCul))
                    helpLanguage = noahCul.Name;
            }
            // An empty helpLanguage means the Noah branch did not apply or Help.Languages has no
            // entry for that culture.
            if (helpLanguage == string.Empty)
            {
                if (!_initializedLanguages)
                {
                    helpLanguage = ComponentManager.TheManager.ChinookSettings.GetStringSettingValue(ChinookConfigurationConst.HelpLanguage, "en");
                }
                else
                {
                    // _helpLanguage is null when the box was never ticked since initialisation, so
                    // the combo's current selection is taken instead.
                    if (_helpLanguage == null)
                    {
                        _helpLanguage = ((ListEntry)comboBoxHelpLanguage.SelectedItem).Value as CultureInfo;
                    }
                    helpLanguage = _helpLanguage.Name;
                }
            }

            foreach (string key in sortedLanguages.Keys)
            {
                CultureInfo culture = sortedLanguages[key] as CultureInfo;
                ListEntry item = new ListEntry(key, culture);
                languages.Add(item);
                if (culture.Name == helpLanguage)
                    selected = item;
            }
            InitComboBox(comboBoxHelpLanguage, languages, selected.Value);
        }

        /// <summary>
        /// Returns at once when InitLanguages never ran, so language pages that were never opened
        /// do not write anything.
        /// </summary>
        private void ModifyLanguages()
        {
            if (!_initializedLanguages)
                return;

            // Modify GUI language

            string oldChinookLanguage = ComponentManager.TheManager.ChinookSettings.GetStringSettingValue(ChinookConfigurationConst.ChinookLanguage, "en");
            CultureInfo newChinookLanguage = (CultureInfo)((ListEntry)comboBoxApplicationLanguage.SelectedItem).Value;

            // Only the culture names are compared; a change sets the stored UI language and asks
            // for a restart.
            if (oldChinookLanguage != newChinookLanguage.Name)
            {
                Languages.Instance.SetUILanguage(newChinookLanguage, false, true);     //Sets only registry value, no restart
                _askToRestart = true;
            }

            // Modify Noah language
            if (GuiConfig.UseNoahLanguage != checkBoxUseNoahLanguage.Checked)
            {
                GuiConfig.UseNoahLanguage = checkBoxUseNoahLanguage.Checked;
                _askToRestart = true;
            }

            // The checkbox state is logged whether or not it changed.
            faSettings.IsUseNoahLanguage[1] = checkBoxUseNoahLanguage.Checked;

            // Modify Help Language            
            try
            {
                // access registry
                IConfigurationCollection scs = ComponentManager.TheManager.SystemSettings;
                
                // Each language is saved in its own try block, so a failure in one block skips
                // only the rest of that block and the other languages are still written.
                String subKey = scs.GetSetting("System.SubRegistryKeyPath").FirstValue;

                CultureInfo helpLanguage = (CultureInfo)((ListEntry)comboBoxHelpLanguage.SelectedItem).Value;
               

                // The help language is stored twice: by culture name in ChinookSettings, and as
                // its LCID under the "Shared" subkey of the configured registry path.
                ComponentManager.TheManager.ChinookSettings.ModifySetting(ChinookConfigurationConst.HelpLanguage, helpLanguage.Name);
                GuiTools.WriteRegistryKey(subKey + "\\Shared", "HelpLanguage", helpLanguage.LCID);                
            }
            catch { }

            // Modify SoundSamples language
            try
            {
                // A disabled combo means no media languages were installed, so there is nothing to
                // write.
                if (comboBoxSoundSamplesLanguage.Enabled)
                {
                    ResourceLocator.CurrentMediaLanguage = (CultureInfo)((ListEntry)comboBoxSoundSamplesLanguage.SelectedItem).Value;
                }
            }
            catch { }

            // Modify Voice message language
            try
            {
                CultureInfo voiceMsgLanguage = (CultureInfo)((ListEntry)comboBoxVoiceMsgLanguage.SelectedItem).Value;
                ComponentManager.TheManager.ChinookSettings.ModifySetting(ChinookConfigurationConst.VoiceMessagesLanguage, voiceMsgLanguage.Name);
            }
            catch { }

            // Modify RemoteControll language
            try
            {
                CultureInfo RemoteControllLanguage = (CultureInfo)((ListEntry)comboBoxRemoteControlLanguage.SelectedItem).Value;
                CommonData.AccessoryManagerNode.DefaultLanguage = RemoteControllLanguage.Name;
            }
            catch { }

            //Modify Languages Strings for FASettings           
            try
            {
                // The logged values are the ToString() of the selected items. A failure here,
                // unlike in the blocks above, is recorded in FASystemSettings._CatchedErrors.
                faSettings.ApplicationLanguage[1] = comboBoxApplicationLanguage.SelectedItem.ToString();
                faSettings.HelpLanguage[1] = comboBoxHelpLanguage.SelectedItem.ToString();
                faSettings.SoundSamplesLanguage[1] = comboBoxSoundSamplesLanguage.SelectedItem.ToString();
                faSettings.VoiceMsgLanguage[1] = comboBoxVoiceMsgLanguage.SelectedItem.ToString();
            }
            catch { FASystemSettings._CatchedErrors += "Modify_Languages: "; }
        }
        #endregion


        #region Init Communication Link Config
        /// <summary>
        /// Every device checkbox starts disabled. When checkInstalledFittingDevices is true, each
        /// device type that the hearing instrument node reports as installed is enabled.
        /// </summary>
        private void InitCommunicationLink(bool checkInstalledFittingDevices)
        {
            checkBoxHiPro.Enabled = false;
            checkBoxNoahLink.Enabled = false;
            checkBoxWFD.Enabled = false;
            // The Bluetooth button is enabled only when a wireless fitting device is detected,
            // never by the configured links below.
            buttonBluetooth.Enabled = false;

            if (checkInstalledFittingDevices)
            {
                FittingDevice[] fittingDevices = CommonData.FacadeRoot.GetHiNode().FittingDevices;
                foreach (FittingDevice fittingDevice in fittingDevices)
                {
                    switch (fittingDevice)
                    {
                        case FittingDevice.HiPro:
                            checkBoxHiPro.Enabled = true;
                            break;
                        case FittingDevice.NoahLinkUsb:
                            checkBoxNoahLink.Enabled = true;
                            break;
                        case FittingDevice.WirelessFittingDevice:
                            checkBoxWFD.Enabled = true;
                            buttonBluetooth.Enabled = true;
                            break;
                        default:
                            break;
                    }
                }
            }

            // "false" is for DevExpress: Otherwise, Devexpress puts the datasource in the checkbox caption.
            checkBoxHiPro.Checked = false;
            checkBoxNoahLink.Checked = false;
            checkBoxWFD.Checked = false;

            string[] commLink = ChinookConfig.CommunicationAvailableLinks;
            // A configured link is checked and also enabled even if its device was not detected,
            // so the user can still deselect it. For example, with HiPro configured but only
            // NoahLinkUsb installed, HiPro is checked and enabled.
            foreach (string link in commLink)
            {
                // Links are matched by enum name, the same form ModifyCommunicationLinkConfig
                // writes.
                if (link == FittingDevice.HiPro.ToString())
                {
                    checkBoxHiPro.Checked = true;
                    checkBoxHiPro.Enabled = true;
                }
                else if (link == FittingDevice.NoahLinkUsb.ToString())
                {
                    checkBoxNoahLink.Checked = true;
                    checkBoxNoahLink.Enabled = true;
                }
                else if (link == FittingDevice.WirelessFittingDevice.ToString())
                {
                    checkBoxWFD.Checked = true;
                    checkBoxWFD.Enabled = true;
                }
            }
        }

        private void InitEmail()
        {
            tbFrom.Text = GuiConfig.GetValue("SMTPMail.From", System.String.Empty);
            //SMTP settings
            tbServerName.Text = _smtpSettings.GetStringSettingValue(ChinookConfigurationConst.SmtpServerName, string.Empty);
            tbPortNumber.Text = _smtpSettings.GetStringSettingValue(ChinookConfigurationConst.SmtpPortNumber, string.Empty);
            tbAuthUserName.Text = _smtpSettings.GetStringSettingValue(ChinookConfigurationConst.SmtpAuthUser, string.Empty);
            try
            {
                // If reading or decrypting the stored password throws, the catch decrypts an empty
                // string instead.
                tbPassWord1.Text = (new FwkCryptography()).Decrypt(_smtpSettings.GetStringSettingValue(ChinookConfigurationConst.SmtpPassword, string.Empty));
            }
            catch
            {
                //the value doesn't exist, so set it empty
                tbPassWord1.Text = (new FwkCryptography()).Decrypt(System.String.Empty);
            }
            // The second password box starts with the same text as the first.
            tbPassWord2.Text = tbPassWord1.Text;

            //Outlook or SMTP
            bool enable_outlook = ChinookConfig.GetValue(ChinookConfigurationConst.EMailOutlook, "true").ToLower(CultureInfo.InvariantCulture) == "true";
            if (enable_outlook)
            {
                radioButtonOutlook.Checked = true;
                groupBoxSMTP.Visible = false;
            }
            else
            {
                radioButtonSMTP.Checked = true;
                groupBoxSMTP.Visible = true;
            }
        }
        #endregion

        #region Modify Communication Link Config
        /// <summary>
        /// The new link list is built in a fixed order: HiPro, NoahLinkUsb, then
        /// WirelessFittingDevice.
        /// </summary>
        private void ModifyCommunicationLinkConfig()
        {
            ArrayList commLinkArray = new ArrayList();

            if (checkBoxHiPro.Checked)
            {
                commLinkArray.Add(FittingDevice.HiPro.ToString());
            }

            if (checkBoxNoahLink.Checked)
            {
                commLinkArray.Add(FittingDevice.NoahLinkUsb.ToString());
            }

            if (checkBoxWFD.Checked)
            {
                commLinkArray.Add(FittingDevice.WirelessFittingDevice.ToString());
            }
            faSettings.IsHiPro[1] = checkBoxHiPro.Checked;
            faSettings.IsNoahLink[1] = checkBoxNoahLink.Checked;
            faSettings.IsWFD[1] = checkBoxWFD.Checked;

            string[] newCommLink = new string[commLinkArray.Count];
            commLinkArray.CopyTo(newCommLink);

            // The comparison depends on order, so a stored [WirelessFittingDevice, HiPro] against
            // a new [HiPro, WirelessFittingDevice] counts as changed. The list is then rewritten
            // and a restart is requested.
            if (HasCommLinkChanged(ChinookConfig.CommunicationAvailableLinks, newCommLink))
            {
                ChinookConfig.CommunicationAvailableLinks = newCommLink;
                _askToRestart = true;
            }
        }


        /// <summary>
        /// The Outlook choice, server name, user and port are written here. They are persisted only
        /// when SaveSystemSetup saves ChinookConfig, _smtpSettings and GuiConfig.
        /// </summary>
        private void ModifyEmailSettings()
        {
            //Outlook or SMTP
            ChinookConfig.SetValue(ChinookConfigurationConst.EMailOutlook, radioButtonOutlook.Checked);
            //SMTP settings
            _smtpSettings.ModifySetting(ChinookConfigurationConst.SmtpServerName, tbServerName.Text);
            _smtpSettings.ModifySetting(ChinookConfigurationConst.SmtpAuthUser, tbAuthUserName.Text);
            _smtpSettings.ModifySetting(ChinookConfigurationConst.SmtpPortNumber, tbPortNumber.Text);
           
            //From whom
            GuiConfig.SetValue("SMTPMail.From", tbFrom.Text);
            //FA log
            faSettings.IsOutLook[1] = radioButtonOutlook.Checked;
        }

        /// <summary>
        /// Returns true when the lengths differ, otherwise when any position holds a different
        /// string under ordinal comparison. Two empty arrays return false.
        /// </summary>
        private bool HasCommLinkChanged(string[] commLink, string[] newCommLink)
        {
            if (commLink.Length != newCommLink.Length)
            {
                return true;
            }
            else
            {
                bool sChanged = false;
                for (int i = 0; i < commLink.Length; i++)
                {
                    if (commLink[i] != newCommLink[i])
                    {
                        sChanged = true;
                        break;
                    }
                }
                return sChanged;
            }
        }
        #endregion

        #region Online Activation
        private void InitOnlineActivation()
        {
            checkBoxOnlineActivation.Checked = ChinookConfig.EnableOnlineActivation;
        }

        /// <summary>
        /// Both stores are written only when the value changed, but faSettings records the checkbox
        /// every time.
        /// </summary>
        private void ModifyOnlineActivation()
        {
            if (ChinookConfig.EnableOnlineActivation != checkBoxOnlineActivation.Checked)
            {
                bool active = checkBoxOnlineActivation.Checked;   // For DevExpress: Assign to local variable first
                GuiConfig.OnlineActivation = active;      // Also write to Noah because Noah should reflect this
                ChinookConfig.EnableOnlineActivation = active;
            }
            faSettings.IsOnlineActivationn[1] = checkBoxOnlineActivation.Checked;
        }
        #endregion

        #region Keep Active Settings
        /// <summary>
        /// Outside CommonData.IsNoah the value is forced to 0 and the group is disabled.
        /// ModifyKeepActive then writes 0 if a different value was stored.
        /// </summary>
        private void InitKeepActive()
        {
            AppActivationValue = CommonData.IsNoah ? ChinookConfig.KeepAppActive : 0;
            groupBoxAppActivation.Enabled = CommonData.IsNoah;
            radioButtonDeactivateAlways.Enabled = CommonData.IsNoah3;
        }

        private void ModifyKeepActive()
        {
            if (ChinookConfig.KeepAppActive != AppActivationValue)
                ChinookConfig.KeepAppActive = AppActivationValue;
            faSettings.KeepActive[1] = AppActivationValue;
        }
        /// <summary>
        /// The getter maps the radio buttons to 0, 1 or 2; "deactivate always" gives 2 only under
        /// CommonData.IsNoah3, otherwise 1. The setter clears all three buttons and checks one, and
        /// without IsNoah3 it maps 2 to "deactivate in Noah". So a stored 2 on a non-IsNoah3 system
        /// reads back as 1.
        /// </summary>
        private int AppActivationValue
        {
            get
            {
                if (radioButtonDeactivateInNoah.Checked)
                    return 1;
                if (radioButtonDeactivateAlways.Checked)
                    return CommonData.IsNoah3 ? 2 : 1;
                return 0;
            }
            set
            {
                radioButtonActiveAlways.Checked = radioButtonDeactivateInNoah.Checked = radioButtonDeactivateAlways.Checked = false;
                if (value == 1 || (value == 2 && !CommonData.IsNoah3))
                    radioButtonDeactivateInNoah.Checked = true;
                else if (value == 2)
                    radioButtonDeactivateAlways.Checked = true;
                else
                    radioButtonActiveAlways.Checked = true;
            }
        }
        #endregion

        #region HiSelection Config
        private void InitHiSelectionConfig()
        {
            // For Argosy the checkbox is only hidden; otherwise it is enabled when
            // GuiTools.IsLPfgAvailable is true and checked from GuiTools.ShowPfgHIs.
            if (ChinookConfig.IsArgosy())
            {
                checkBoxShowPfgHIs.Visible = false;
            }
            else
            {
                checkBoxShowPfgHIs.Enabled = GuiTools.IsLPfgAvailable;
                checkBoxShowPfgHIs.Checked = GuiTools.ShowPfgHIs;
            }

            // Init Combobox HISelectionGainMPO
            string[] displayUnits = Enum.GetNames(typeof(GuiConfig.HISelectionDisplayUnits));
            GuiConfig.HISelectionDisplayUnits currentUnit = GuiConfig.HISelectionDisplayUnit;

            ListEntry selected = new ListEntry("", null);
            ArrayList units = new ArrayList(displayUnits.Length);
            foreach (String value in displayUnits)
            {
                string text = GuiStrings.GetString("GainDisplay." + value);
                ListEntry item = new ListEntry(
                    text,
                    System.Enum.Parse(typeof(GuiConfig.HISelectionDisplayUnits), 
                    value));
                units.Add(item);
                if (value == currentUnit.ToString())
                    selected = item;
            }
            InitComboBox(comboBoxHISelectionGainMPO, units, selected.Value);
        }
        private void ModifyHiSelectionConfig()
        {
            // The stored unit is unboxed from the selected ListEntry value, so a selection must
            // exist when saving.
            GuiConfig.HISelectionDisplayUnit = (GuiConfig.HISelectionDisplayUnits)((ListEntry)comboBoxHISelectionGainMPO.SelectedItem).Value;
            faSettings.HISelectionGainMPO[1] = comboBoxHISelectionGainMPO.SelectedItem.ToString();
            GuiTools.ShowPfgHIs = checkBoxShowPfgHIs.Checked;
            faSettings.IsShowPfgHIs[1] = checkBoxShowPfgHIs.Checked;

        }
        #endregion

        #region --- Fitting Preferences ---
        /// <summary>
        /// Inits all preferences for fitting
        /// </summary>
        /// 
        private void InitFittingPreferences()
        {
            //EnableProtectedFitting
            checkBoxEnableProtectedFitting.Checked = ChinookConfig.EnableProtectedFitting;
            // The password panel follows the checkbox's state at load time.
            panelPassword.Enabled = checkBoxEnableProtectedFitting.Checked;

            //EnableDetailedLevel
            checkBoxEnableDetailledFittingLevel.Checked = GuiConfig.FittingEnableDetailedLevel;

            //ShowAbsoluteValues
            checkBoxShowAbsoluteFittingValues.Checked = GuiConfig.FittingShowAbsoluteValues;

            //Enable DataLogging SimulationMode
            checkBoxEnableDLSimulationMode.Checked = GuiConfig.EnableDataLoggingSimulationMode;

            //mute as default
            checkBoxEnableMuteAsDefault.Checked = FittingModePrefs.GetMuteAsDefaultPref();

            //Fitting Password
            textBoxPassword.Text = ChinookConfig.ProtectedFittingPassword;
        }
        #endregion --- Fitting Preferences ---
    }
}
