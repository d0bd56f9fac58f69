/*
 * Handles the events of the system setup dialog and the helpers behind them. Nine ABR correction
 * text boxes are registered in _ABRCorrectionTable under their frequency written as a string. They
 * are checked as the user types and compared with the default curve in _defaultNhlCorrection to
 * enable the reset button. On save they are merged with that curve into a custom correction stored
 * in ChinookConfig. InitCalcuations and ModifyCalculations pair the loading and writing back of
 * formula, measurement method and ABR values. The OK handler saves the setup, then the logo and
 * the encrypted SMTP password, and sets an OK result only when all of that gets through.
 */
using System;
using System.Windows.Forms;
using System.ServiceProcess;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.CustomResources;
using ZalleRo.AppFramework.GUIResource;
using ZalleRo.AppFramework.Utils;
using ZalleRo.AppFramework.Utils.AppEnvironment;
using ZalleRo.AppFramework.Utils.CommonTools;
using ZalleRo.AppFramework.Utils.ComponentManagement;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.Hipi;
using ZalleRo.AppPlatform.PropertyProgram;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;
using System.Collections;
using TextBox = ZalleRo.AppPlatform.Gui.TextBox;
using ComboBox = ZalleRo.AppPlatform.Gui.ComboBox;

namespace ZalleRo.FittingApp.Fentanix {
    public partial class FormSystemSetup : FormDialogBase {

        /// <summary>
        /// Keys are the frequencies as Convert.ToString writes a whole-number double, so a curve
        /// frequency of 1500.0 looks up "1500"; a curve frequency missing here has no editable box.
        /// </summary>
        private void InitSupportedFrequencies() {
            _ABRCorrectionTable.Add("250", this.textBoxABR_250);
            _ABRCorrectionTable.Add("500", this.textBoxABR_500);
            _ABRCorrectionTable.Add("750", this.textBoxABR_750);
            _ABRCorrectionTable.Add("1000", this.textBoxABR_1000);
            _ABRCorrectionTable.Add("1500", this.textBoxABR_1500);
            _ABRCorrectionTable.Add("2000", this.textBoxABR_2000);
            _ABRCorrectionTable.Add("3000", this.textBoxABR_3000);
            _ABRCorrectionTable.Add("4000", this.textBoxABR_4000);
            _ABRCorrectionTable.Add("6000", this.textBoxABR_6000);
        }

        /// <summary>
        /// A frequency is editable only if its string form matches a key exactly: 750.0 becomes
        /// "750" and matches, while a frequency with a fractional part produces a decimal string
        /// that matches no key.
        /// </summary>
        private bool IsABRFrequencyChangeable(double freq) {

            return _ABRCorrectionTable.ContainsKey(Convert.ToString(freq));

        }

        /// <summary>
        /// Returns 0.0 when no default curve is loaded. Otherwise it scans the curve's keys for an
        /// exact double match and reads the value at the index found, so a frequency that appears
        /// twice resolves to its last occurrence.
        /// </summary>
        private double GetDefaultCorrectionValue(double freq) {
            if (_defaultNhlCorrection == null)
            {
                return 0.0;
            }
            double[] keyArray = _defaultNhlCorrection.Key;
            int index = 0;
            int position = 0;
            foreach (double key in keyArray) {
                if (key.Equals(freq)) {
                    position = index;
                }
                index++;
            }

            double x = _defaultNhlCorrection[position].Value;
            return x;
        }

        /// <summary>
        /// Finds the box by Name rather than by reference, converts its string key back to a double
        /// ("2000" gives 2000.0) and reuses the frequency overload; a box that is not in the table
        /// gets 0.0.
        /// </summary>
        private double GetDefaultCorrectionValue(TextBox box) {
            IDictionaryEnumerator _enumerator = _ABRCorrectionTable.GetEnumerator();
            TextBox currentBox = null;
            while (_enumerator.MoveNext()) {
                currentBox = (TextBox)(_enumerator.Value);
                if (currentBox.Name == box.Name) {
                    return GetDefaultCorrectionValue(Convert.ToDouble(_enumerator.Key));
                }
            }
            return 0.0;
        }
        
        /// <summary>
        /// True as soon as any box differs from its default. Both sides are compared as Int16: the
        /// box text by integer parsing and the default by rounding, so a default of 10.4 becomes 10
        /// and a box reading "10" counts as unchanged. Text that does not parse as an integer, such
        /// as empty, "-" or "3.5", throws and also counts as changed.
        /// </summary>
        private bool EnableResetToDefaultButton() {

            IDictionaryEnumerator _enumerator = _ABRCorrectionTable.GetEnumerator();

            bool returnValue = false;

            int currentValue = 0;
            int defaultValue = 0;
            while (_enumerator.MoveNext()) {
                try
                {
                    currentValue = Convert.ToInt16(((TextBox)_enumerator.Value).Text);
                }
                catch (Exception)
                {
                    returnValue = true;
                }
                defaultValue = Convert.ToInt16(this.GetDefaultCorrectionValue(Convert.ToDouble(_enumerator.Key)));
                if (!currentValue.Equals(defaultValue)) {
                    returnValue = true;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Builds the custom correction from the default curve. Each default frequency is kept in
        /// order and takes the box's value when it has a box holding a number, otherwise the
        /// default value. Requires _defaultNhlCorrection to be set, since Count is read without a
        /// null check. Box text can only be empty, "-" or numeric here, because the TextChanged
        /// handler replaces anything else.
        /// </summary>
        private void ModifyABRCorrectionValues()
        {
            ArrayList freqs = new ArrayList();
            ArrayList values = new ArrayList();
            double freq = double.MinValue;
            string correctionValue = string.Empty;

            for (int i = 0; i < _defaultNhlCorrection.Count; i++)
            {
                freq = _defaultNhlCorrection[i].Key;
                freqs.Add(freq);

                if (IsABRFrequencyChangeable(freq))
                {
                    correctionValue = ((TextBox)_ABRCorrectionTable[Convert.ToString(freq)]).Text;
                    if (correctionValue != string.Empty && correctionValue != "-")
                    {
                        values.Add(Convert.ToDouble(correctionValue));
                    }
                    else
                    {
                        values.Add(_defaultNhlCorrection[i].Value);
                    }
                }
                else
                {
                    values.Add(_defaultNhlCorrection[i].Value);
                }
            }

            // ToArray(typeof(double)) turns the boxed ArrayList entries into two double[] arrays
            // of equal length, one pair per default frequency.
            FrequencyResponseEx customCorrection = new FrequencyResponseEx(freqs.ToArray(typeof(double)) as double[], values.ToArray(typeof(double)) as double[]);
            // The custom curve is stored only while ChinookConfig holds a default curve; otherwise
            // nothing is written.
            if ((AppFramework.Utils.ChinookConfig.DefaultNhl2EhlCorrection != null) && (customCorrection != null))
            {
                AppFramework.Utils.ChinookConfig.CustomNhl2EhlCorrection = customCorrection;
            }
        }
        

        /// <summary>
        /// Loads the three calculation settings into the page, formula first; the measurement
        /// method is also reloaded whenever the formula combo changes.
        /// </summary>
        private void InitCalcuations() {
            InitFittingFormula();
            InitMeasurementMethod();
            InitABRCorrectionValues();
        }

        /// <summary>
        /// Writes the same three settings back, in the same order as InitCalcuations.
        /// </summary>
        private void ModifyCalculations() {
            ModifyFittingFormula();
            ModifyMeasurementMethod();
            ModifyABRCorrectionValues();
        }

        /// <summary>
        /// The languages page is filled only when it is selected, and again each time it is
        /// reselected; every page change is traced to the fitting log.
        /// </summary>
        private void featureSelectorSystemSetup_SelectedPageChanged(object sender, EventArgs e)
        {
            if (featureSelectorSystemSetup.SelectedPage == featurePageLanguages)
            {
                InitLanguages();
            }
            FALogHelper.TraceSelectedPage("SelectedPageChanged", this, featureSelectorSystemSetup);
        }

        /// <summary>
        /// DialogResult is reset to None first so the dialog stays open on any failure. It becomes
        /// OK only after the setup has been saved and both password boxes agree. When the passwords
        /// differ, what SaveSystemSetup and the logo control wrote is already stored; only the SMTP
        /// password and the OK result are held back.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e) {
            this.DialogResult = DialogResult.None;
            if (SaveSystemSetup())
            {
                if (reportingCustomiseLogo1 != null)
                {
                    reportingCustomiseLogo1.Save();
                }
                //save password for Smtp
                if (tbPassWord1.Text.Trim() == tbPassWord2.Text.Trim())
                {
                    // The two entries are compared after trimming, so passwords that differ only
                    // in leading or trailing spaces match. The trimmed text is what gets encrypted
                    // and saved with the SMTP settings.
                    FwkCryptography decrypt = new FwkCryptography();
                    string encrypted = decrypt.Encrypt(tbPassWord1.Text.Trim());
                    _smtpSettings.ModifySetting(ChinookConfigurationConst.SmtpPassword, encrypted);
                    _smtpConfigManager.Save(_smtpSettings, true);	
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    MsgBox.Show("Password Validation failed",
                        Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        #region Fitting Protected
        /// <summary>
        /// The password panel can be used only while protected fitting is ticked.
        /// </summary>
        private void checkBoxEnableProtectedFitting_CheckedChanged(object sender, EventArgs e)
        {
            panelPassword.Enabled = checkBoxEnableProtectedFitting.Checked;
        }
        #endregion

        #region Fitting Logging
        /// <summary>
        /// The logging options group can be used only while logging of all fitting actions is
        /// ticked.
        /// </summary>
        private void checkBoxLogAllFittingActions_CheckedChanged(object sender, EventArgs e)
        {
            groupBoxFittingLogging.Enabled = checkBoxLogAllFittingActions.Checked;
        }

        /// <summary>
        /// Outlook and SMTP are the two send options, and the server group box is shown for SMTP
        /// alone, so choosing Outlook hides it.
        /// </summary>
        private void radioButtonOutlook_Click(object sender, EventArgs e)
        {
            groupBoxSMTP.Visible = false;
        }

        private void radioButtonSMTP_Click(object sender, EventArgs e)
        {
            groupBoxSMTP.Visible = true;
        }
        
        #endregion

        #region Message Behaviour

        /// <summary>
        /// Clears every stored "don't show again" flag at once, then disables the button for the
        /// rest of this dialog session.
        /// </summary>
        private void buttonDeleteMessageFlags_Click(object sender, EventArgs e)
        {
            GuiConfig.ClearDontShowMessageFlags();
            buttonDeleteMessageFlags.Enabled = false;
        }

        #endregion          

        #region Languages

        /// <summary>
        /// Toggling the Noah language option rebuilds the GUI and help language choices.
        /// </summary>
        private void checkBoxUseNoahLanguage_CheckedChanged(object sender, EventArgs e)
        {
            InitGuiAndHelpLanguage();
        }

        #endregion

        #region Calculations

        /// <summary>
        /// Runs on every keystroke in any ABR box. The reset button state is recomputed first, from
        /// the text as typed. An empty box or a lone "-" is left alone so the user can clear a box
        /// or start a negative number. Anything else that does not parse as a double is replaced by
        /// the box's default rounded to a whole number; a default of -3.6 gives "-4". Assigning
        /// Text raises this handler again, but the new text parses, so the chain stops there.
        /// </summary>
        private void textBoxABRDefaultValue_TextChanged(object sender, EventArgs e)
        {
            buttonABRReset.Enabled = EnableResetToDefaultButton();
            TextBox currentBox = sender as TextBox;
            if (currentBox.Text != string.Empty && currentBox.Text != "-")
            {
                try
                {
                    Convert.ToDouble(currentBox.Text);
                }
                catch (Exception)
                {
                    currentBox.Text = Convert.ToInt16(GetDefaultCorrectionValue(currentBox)).ToString();
                }
            }
        }

        private void textBoxABR_Leave(object sender, EventArgs e)
        {
            TextBox currentBox = sender as TextBox;
            // An empty box, or one holding only a minus sign, is filled with the default on Leave
            // rather than on every keystroke, so the user can clear the box while typing.
            if (currentBox.Text == string.Empty || currentBox.Text == "-")
            {
                // The default is written as the double's own text, without the rounding used when
                // invalid text is replaced; the assignment raises TextChanged, which updates the
                // reset button.
                currentBox.Text = GetDefaultCorrectionValue(currentBox).ToString();
            }
        }


        /// <summary>
        /// Attaches both handlers to every box in the table, so it must run after
        /// InitSupportedFrequencies and only once; a second call would attach each handler twice.
        /// </summary>
        private void InitTextBoxABREvents()
        {
            IDictionaryEnumerator _enumerator = _ABRCorrectionTable.GetEnumerator();
            while (_enumerator.MoveNext())
            {
                ((TextBox)_enumerator.Value).TextChanged += new EventHandler(this.textBoxABRDefaultValue_TextChanged);
                ((TextBox)_enumerator.Value).Leave += new EventHandler(this.textBoxABR_Leave);
            }
        }

        /// <summary>
        /// Writes each box's default back. The string key goes through Convert.ToInt16 and widens
        /// to double, so "6000" looks up 6000.0. Each assignment raises TextChanged, which
        /// recomputes the reset button.
        /// </summary>
        private void buttonABRReset_Click(object sender, EventArgs e)
        {
            IDictionaryEnumerator _enumerator = _ABRCorrectionTable.GetEnumerator();
            while (_enumerator.MoveNext())
            {
                ((TextBox)_enumerator.Value).Text = this.GetDefaultCorrectionValue(Convert.ToInt16(_enumerator.Key)).ToString();
            }
        }

        /// <summary>
        /// The measurement method list is rebuilt on every formula change, keeping it in step with
        /// the selected formula.
        /// </summary>
        private void comboBoxDefaultFittingFormula_SelectedIndexChanged(object sender, EventArgs e)
        {
            InitMeasurementMethod();
        }
        #endregion

        /// <summary>
        /// The sender information dialog is modal and is disposed by the using block once it
        /// closes.
        /// </summary>
        private void buttonSenderInformation_Click(object sender, EventArgs e)
        {
            using (FormFLogSenderInfo dlg = new FormFLogSenderInfo())
                dlg.ShowDialog();
        }

        /// <summary>
        /// Loads the PropertyProgramModel component through the component manager and opens the
        /// pairing wizard on its IPropertyProgramModel interface. checkBoxWFD is ticked only when
        /// the wizard ends with OK; otherwise it is left as it was.
        /// </summary>
        private void buttonPairing_Click(object sender, EventArgs e)
        {

            IComponent component = CommonData.ComponentManager.GetComponent("PropertyProgramModel", "PropertyProgramModel", null, true);
            IPropertyProgramModel pp_model = component.GetInterface("IPropertyProgramModel") as IPropertyProgramModel;
            PPWizardMainForm ppWizard = new PPWizardMainForm(pp_model);
            if (ppWizard.ShowDialog() == DialogResult.OK)
            {
                checkBoxWFD.Checked = true;
            }
        }

        #region Fitting display behavior
        /// <summary>
        /// The display preference label and combo are shown only in a development version, but the
        /// combo is filled in every case. Each DictionaryOwner value becomes an entry with its
        /// localized text, and the entry equal to GuiConfig.DisplayPreferences is selected. If none
        /// matches, the empty entry with a null value supplies the initial value.
        /// </summary>
        void InitDisplayPreferences()
        {
            labelDisplayPreference.Visible = comboBoxDisplayPreference.Visible = (ChinookConfig.IsDevelopmentVersion());
            ListEntry initialValue = new ListEntry("", null);
            ArrayList allValues = new ArrayList();
            DictionaryOwner current = GuiConfig.DisplayPreferences;
            foreach (DictionaryOwner item in Enum.GetValues(typeof(DictionaryOwner)) )
            {
                string text = GuiStrings.GetString(item);
                ListEntry entry = new ListEntry(text, item);
                allValues.Add(entry);
                if (item == current)
                    initialValue = entry;
            }
            InitComboBox(this.comboBoxDisplayPreference, allValues, initialValue.Value);
        }

        /// <summary>
        /// A selected item is required, since SelectedItem is cast and dereferenced without a
        /// check.
        /// </summary>
        void ModifyDisplayPreferences()
        {
            GuiConfig.DisplayPreferences = (DictionaryOwner)((ListEntry)comboBoxDisplayPreference.SelectedItem).Value;
        }
        #endregion

        /// <summary>
        /// Event Trigger if Value for Logging Size is valid
        /// The Values are between 1 and 1000
        /// </summary>
        private void textBoxMaxLogSize_TextChanged(object sender, EventArgs e)
        {
            // Out-of-range whole numbers are clamped, so "1500" becomes "1000" and "0" becomes
            // "1". Text that is not an integer, including an empty box, is replaced with the size
            // stored in GuiConfig, so the box cannot be left empty. Assigning Text raises this
            // handler again, and the new value is in range, which ends the chain.
            int maxValue = 1000;
            int minValue = 1;

            TextBox currentBox = sender as TextBox;

            try
            {
                int temp = Convert.ToInt32(currentBox.Text);

                if (temp > maxValue)
                {
                    currentBox.Text = maxValue.ToString();
                }
                
                if (temp < minValue)
                {
                    currentBox.Text = minValue.ToString();
                }
            }
            catch (Exception)
            {
                currentBox.Text = GuiConfig.FittingLoggingMaxLogSizeMB.ToString();
            }
        }

        /// <summary>
        /// The target folder is named after the chosen file without its extension, so iPFGFAS1.zip
        /// unpacks into FLog\FAS\iPFGFAS1 under the customizable config directory. Files already in
        /// that folder are deleted first while subfolders stay. Only after the unzip succeeds are
        /// GuiConfig's active set and the label changed. Any exception is logged, and the file
        /// dialog is disposed in finally whatever happens.
        /// </summary>
        private void buttonImportAssessment_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            try
            {
                dlg.Title = GuiStrings.GetString("FLog.ImportAssessment");
                dlg.Filter = GuiStrings.GetString("FLog.FASFilePackage") + " (iPFGFAS*.zip)|iPFGFAS*.zip";
                dlg.RestoreDirectory = true;
                dlg.DefaultExt = ".zip";
                if (dlg.ShowDialog(MainFrame.Instance) == DialogResult.OK)
                {
                    string selectedAssement = System.IO.Path.GetFileNameWithoutExtension(dlg.FileName);
                    string dirPath = ApplicationEnvironment.Instance.CustomizableConfigDirectory 
                        + "\\FLog\\FAS\\"
                        + selectedAssement;
                    if (System.IO.Directory.Exists(dirPath))
                    {
                        foreach (string fileToDelete in System.IO.Directory.GetFiles(dirPath))
                        {
                            System.IO.File.Delete(fileToDelete);
                        }
                    }
                    Compression.UnZip(
                        dlg.FileName,
                        dirPath);
                    GuiConfig.SetValue("FittingLogging.ActiveAssessmentSet", selectedAssement);
                    this.labelActiveSet.Text = selectedAssement;
                }
            }
            catch (Exception ex)
            {
                string msgText = "Error: ImportAssessment failed";
                ExceptionMsgBuilder.LogExceptionMessage(msgText, ex);
            }
            finally
            {
                dlg.Dispose();
            }
        }

        /// <summary>
        /// Runs the accessories upgrade command with an empty argument array.
        /// </summary>
        private void buttonICubeUpgrade_Click(object sender, EventArgs e)
        {
            Commands.Execute(Commands.CmdAccessoriesUpgrade, new object [] {});
        }

        #region Remote Controll
        /// <summary>
        /// A CultureInfo whose ToString returns DisplayName, so list controls that call ToString
        /// show the readable language name.
        /// </summary>
        private class CultureEntry : System.Globalization.CultureInfo
        {
            public CultureEntry(string name)
                :
                base(name)
            {
            }

            public override string ToString()
            {
                return DisplayName;
            }
        }
        #endregion

        /// <summary>
        /// The info label shows only for the exact culture name "ja"; a specific name such as
        /// "ja-JP" does not match.
        /// </summary>
        private void CheckForJapaneseLanguage(string language)
        {
            labelJapaneseInfo.Visible = (language == "ja") ;
        }
        
        /// <summary>
        /// Each combo item must be a ListEntry whose Value is a CultureInfo, or the cast throws; a
        /// sender that is not this ComboBox type is ignored.
        /// </summary>
        private void comboBoxRemoteControlLanguage_SelectedValueChanged(object sender, EventArgs e)
        {
            ComboBox comboBox = sender as ComboBox;
            if (comboBox != null)
            {
                System.Globalization.CultureInfo culture = (System.Globalization.CultureInfo)((ListEntry)comboBox.SelectedItem).Value;
                CheckForJapaneseLanguage(culture.Name);
            }
        }

    }
}
