/*
 * Loads stored settings into the controls of several pages of the system setup dialog and writes
 * the edited values back. Each page has a pair of methods: an Init method that reads GuiConfig,
 * ChinookConfig, MultiMediaManager, FittingModePrefs or ResourceLocator into controls, and a
 * Modify method that stores the control state again. Most Modify methods also record the value in
 * an faSettings array at the slot given by CommonData.SelectedAttribute. Some Modify methods set
 * the shared _askToRestart flag when a stored value changes. InitMeasurementMethod reads the
 * selection of the default fitting formula combo, so InitFittingFormula must run before it.
 */
using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.Utils;
using ZalleRo.AppPlatform;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using static ZalleRo.AppPlatform.Gui.AudiogramControl;
using ZalleRo.AppPlatform.Hipi;
using ZalleRo.AppPlatform.MultiMedia;
using ZalleRo.AppPlatform.MultiMediaUtils;
using ZalleRo.AppPlatform.SoundScenes;
using ZalleRo.FittingApp.Fentanix;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// Dialog for system setup (tabbing around application).
	/// </summary>
	public partial class FormSystemSetup : FormDialogBase
	{
		#region Fitting

		/// <summary>
		/// Fills the fitting logging, assessment, upload, log size, junior mode and smart tips
		/// controls from their stored values, and shows the name of the active assessment set.
		/// </summary>
		private void InitFLogPreferences()
		{
			// initialize the values which are currently saved
			checkBoxLogAllFittingActions.Checked = GuiConfig.LogAllFittingActions;
			checkBoxLogFittingStatus.Checked = GuiConfig.LogFittingStatus;
			checkBoxLogFittingActions.Checked = GuiConfig.LogFittingActions;
			// The logging group box follows the stored "log all" value only when the page loads;
			// this method does not track later toggling of that checkbox.
			groupBoxFittingLogging.Enabled = checkBoxLogAllFittingActions.Checked;
			checkBoxEnableFittingAssessment.Checked = GuiConfig.EnableFittingAssessment;
			checkBoxContinueUploads.Checked = GuiConfig.ContinueUploadsWhenIpfgClosed;
			textBoxMaxLogSize.Text = GuiConfig.FittingLoggingMaxLogSizeMB.ToString();
			buttonDeleteMessageFlags.Enabled = GuiConfig.DontShowMPOChangedMessage;
			buttonDeleteMessageFlags.Visible = false;

            checkBoxProposeFittingMode.Checked = GuiConfig.ProposeJuniorMode;

            // for DataLogging Manager DLM
            checkBoxEnableSmartTips.Checked = ChinookConfig.DataLoggingManagerAlertsEnabled;

            //Fitting Assessment plot: Display ActiveSet Name
            string activeSet = GuiConfig.GetValue("FittingLogging.ActiveAssessmentSet", "");
            // The stored set name defaults to an empty string when the key is missing, so both a
            // missing key and an empty value show the localized "Text.Standard" label.
            if (activeSet == "")
            {
                activeSet = GuiStrings.GetString("Text.Standard");
            }

            labelActiveSet.Text = activeSet;
        }

		/// <summary>
		/// Checks the protected fitting password, then writes every fitting preference. It returns
		/// false before any value is written, so a rejected password leaves all stored settings
		/// unchanged. With protection enabled, "abc12" (5 characters) shows the error and returns
		/// false, while "abc123" passes. With protection disabled, any password passes, including
		/// an empty one.
		/// </summary>
		private bool ModifyFittingPreferences()
		{
			string pwd = textBoxPassword.Text;
			
			if( checkBoxEnableProtectedFitting.Checked 
				&& ( pwd == null || pwd.Length < 6 ) )
			{
				GuiTools.ShowModalMsg( new WorkflowEventArgs( WorkflowEventArgs.EAction.Error ) { MsgName = "Msg.FittingPasswordShort", Side = Side.NotSet } );
				return false;
			}

			ChinookConfig.EnableProtectedFitting = checkBoxEnableProtectedFitting.Checked;
			// The password text is stored even when protected fitting is switched off.
			ChinookConfig.ProtectedFittingPassword = pwd;
			GuiConfig.FittingEnableDetailedLevel = checkBoxEnableDetailledFittingLevel.Checked;
			GuiConfig.FittingShowAbsoluteValues = checkBoxShowAbsoluteFittingValues.Checked;
			GuiConfig.EnableDataLoggingSimulationMode = checkBoxEnableDLSimulationMode.Checked;
			FittingModePrefs.SetMuteAsDefaultPref(checkBoxEnableMuteAsDefault.Checked);
			GuiConfig.ProposeJuniorMode = checkBoxProposeFittingMode.Checked;
			GuiConfig.ContinueUploadsWhenIpfgClosed = checkBoxContinueUploads.Checked;
			// An empty or non-numeric entry keeps the stored maximum log size.
			int maxLogSize;
			if (int.TryParse(textBoxMaxLogSize.Text, out maxLogSize))
			{
				GuiConfig.FittingLoggingMaxLogSizeMB = maxLogSize;
			}
            // DLM
            ChinookConfig.DataLoggingManagerAlertsEnabled = checkBoxEnableSmartTips.Checked;

			// The three logging flags and the assessment flag are written to the global
			// fitting-log configuration. InitFLogPreferences reads them back from GuiConfig.
			IpfgFittingLogging.GlobalFLogConfig.LogAllFittingActions = checkBoxLogAllFittingActions.Checked;
			IpfgFittingLogging.GlobalFLogConfig.LogFittingStatus = checkBoxLogFittingStatus.Checked;
			IpfgFittingLogging.GlobalFLogConfig.LogFittingActions = checkBoxLogFittingActions.Checked;
			IpfgFittingLogging.GlobalFLogConfig.EnableFittingAssessment = checkBoxEnableFittingAssessment.Checked;

			// Each faSettings array is indexed by the int value of CommonData.SelectedAttribute.
			// Every array must be long enough for that index, otherwise the write throws
			// IndexOutOfRangeException partway through the method, after the config writes above
			// have already happened.
			faSettings.IsEnableProtectedFitting[(int)CommonData.SelectedAttribute] = this.checkBoxEnableProtectedFitting.Checked;
			faSettings.IsEnableDetailledFittingLevel[(int)CommonData.SelectedAttribute] = this.checkBoxEnableDetailledFittingLevel.Checked;
			faSettings.IsShowAbsoluteFittingValues[(int)CommonData.SelectedAttribute] = this.checkBoxShowAbsoluteFittingValues.Checked;
			faSettings.IsEnableDLSimulationMode[(int)CommonData.SelectedAttribute] = this.checkBoxEnableDLSimulationMode.Checked;
			faSettings.Password[(int)CommonData.SelectedAttribute] = this.textBoxPassword.Text;
			faSettings.IsLogAllFittingActions[(int)CommonData.SelectedAttribute] = this.checkBoxLogAllFittingActions.Checked;
			faSettings.IsEnableMuteAsDefault[(int)CommonData.SelectedAttribute] = this.checkBoxEnableMuteAsDefault.Checked;
			faSettings.IsLogFittingStatus[(int)CommonData.SelectedAttribute] = this.checkBoxLogFittingStatus.Checked;
			faSettings.IsLogFittingActions[(int)CommonData.SelectedAttribute] = this.checkBoxLogFittingActions.Checked;
			faSettings.ContinueUploadsWhenIpfgClosed[(int)CommonData.SelectedAttribute] = this.checkBoxContinueUploads.Checked;
			
			// True tells the caller that validation passed and all values were stored.
			return true;
		}
        #endregion Fitting

		#region WindowDisplay

		/// <summary>
		/// Large fonts can only be chosen on a screen of at least 1280 x 1024. At 1280 x 800 the
		/// checkbox is disabled but still shows the stored value.
		/// </summary>
		private void InitWindowDisplay()
		{
			checkBoxUseLargeFonts.Enabled = ( VideoMode.Current.Width >= 1280 )
				&& ( VideoMode.Current.Height >= 1024 );
			checkBoxUseLargeFonts.Checked = GuiConfig.FormsUseLargeFonts;
			checkBoxFadeScreens.Checked = GuiConfig.FadeScreens;
		}

		private void ModifyWindowDisplay()
		{
			// The checkbox is compared with the stored value before that value is overwritten, so
			// a restart is requested only for a real change and not on every save.
			if( checkBoxUseLargeFonts.Checked != GuiConfig.FormsUseLargeFonts )
			{
				_askToRestart = true;
			}
			GuiConfig.FormsUseLargeFonts = checkBoxUseLargeFonts.Checked;
			faSettings.IsUseLargeFonts[(int)CommonData.SelectedAttribute] = checkBoxUseLargeFonts.Checked;
			GuiConfig.FadeScreens = checkBoxFadeScreens.Checked;
		}

		#endregion WindowDisplay

		#region SoundDevice

		/// <summary>
		/// Fills the PC sound option and the external audiometer choices: the device, the left and
		/// right outputs and the volume. Visibility of the audiometer controls is then updated to
		/// match the selected device.
		/// </summary>
		private void InitSoundDevice()
		{
			
			// The optimize option is editable only when a mixer controller exists.
			// ModifySoundDevice writes it back only in that case.
			checkBoxOptimizePcSound.Enabled = ( MultiMediaManager.Instance.MixerController != null );
			checkBoxOptimizePcSound.Checked = MultiMediaManager.Instance.OptimizePcSound;

			IConfigSettings config = MultiMediaManager.Instance.ExternalDeviceSettings;

			// Only these two devices are offered, although other ExternalDevice values may exist.
			ExternalDevice[] allDevices = new ExternalDevice[2] {ExternalDevice.None, ExternalDevice.AuricalAudioMeter};
			// The placeholder has a null Value. If no entry matches the stored device name, null
			// is passed to InitComboBox as the value to select.
			ListEntry selDevice = new ListEntry("", null);
			ArrayList list1 = new ArrayList(allDevices.Length);
			foreach (ExternalDevice device in allDevices)
			{
				ListEntry le = new ListEntry(GuiStrings.GetString("ExternalDevice." + device), device);
				list1.Add(le);
				// The stored device is a string, so it is matched against the enum name. For
				// example, the stored value "AuricalAudioMeter" selects the second entry.
				if (device.ToString() == MultiMediaManager.Instance.ExternalDevice)
				{
					selDevice = le;
				}
			}
			InitComboBox(comboBoxExternalDevice, list1, selDevice.Value);

			OutputLeftType[] allOutputLeftType = (OutputLeftType[])Enum.GetValues(typeof(OutputLeftType));
			selDevice = new ListEntry("", null);
			ArrayList list2 = new ArrayList(allOutputLeftType.Length);
			foreach (OutputLeftType outputType in allOutputLeftType)
			{
				ListEntry le = new ListEntry(GuiStrings.GetString("AuricalOutput." + outputType), outputType);
				list2.Add(le);
 				// Without external device settings no entry matches, and the left output combo
 				// gets the null placeholder value.
 				if (config != null && outputType.ToString() == config.GetValue(_keyAuricalOutputLeft, (string)null))
				{
					selDevice = le;
				}
			}
			InitComboBox(comboBoxOutputLeft, list2, selDevice.Value);

			OutputRightType[] allOutputRightType = (OutputRightType[])Enum.GetValues(typeof(OutputRightType));
			selDevice = new ListEntry("", null);
			ArrayList list3 = new ArrayList(allOutputRightType.Length);
			foreach (OutputRightType outputType in allOutputRightType)
			{
				ListEntry le = new ListEntry(GuiStrings.GetString("AuricalOutput." + outputType), outputType);
				list3.Add(le);
				if (config != null && outputType.ToString() == config.GetValue(_keyAuricalOutputRight, (string)null))
				{
					selDevice = le;
				}
			}
			InitComboBox(comboBoxOutputRight, list3, selDevice.Value);

			// A volume of 40 is used when there are no device settings, and 40 is also passed as
			// the fallback for a missing volume key.
			trackBarAuricalVolume.Value = config != null ? config.GetValueAsInt(_keyAuricalVolume, 40) : 40;
			EnableSoundDeeviceFields();
		}

		/// <summary>
		/// Writes the PC sound option and the external device settings, and requests a restart when
		/// any of them changes. The device, outputs and volume are written only when external
		/// device settings exist. The faSettings entries are recorded either way.
		/// </summary>
		private void ModifySoundDevice()
		{
			if( checkBoxOptimizePcSound.Enabled )
			{
				MultiMediaManager.Instance.OptimizePcSound = checkBoxOptimizePcSound.Checked;
			}
			if( MultiMediaManager.Instance.ExternalDeviceSettings != null )
			{
				// Both sides are enum names as strings, so an unchanged selection does not trigger
				// a restart.
				if( MultiMediaManager.Instance.ExternalDevice
					!= ((ListEntry)comboBoxExternalDevice.SelectedItem).Value.ToString() )
				{
					MultiMediaManager.Instance.ExternalDevice
						= ((ListEntry)comboBoxExternalDevice.SelectedItem).Value.ToString();
					_askToRestart = true;
				}

				IConfigSettings config = MultiMediaManager.Instance.ExternalDeviceSettings;
				// Each SetValue that returns true sets _askToRestart. The three calls are separate
				// statements, so all of them run even after an earlier one returns true.
				if( config.SetValue(
					_keyAuricalOutputLeft, ((ListEntry)comboBoxOutputLeft.SelectedItem).Value.ToString() ) )
				{
					_askToRestart = true;
				}
				if( config.SetValue(
					_keyAuricalOutputRight, ((ListEntry)comboBoxOutputRight.SelectedItem).Value.ToString() ) )
				{
					_askToRestart = true;
				}
				if( config.SetValue( _keyAuricalVolume, trackBarAuricalVolume.Value ) )
				{
					_askToRestart = true;
				}
			}
			faSettings.IsOptimizePcSound[(int)CommonData.SelectedAttribute] = checkBoxOptimizePcSound.Checked;
			// The external device entry stores the selected item's ToString() result and not its
			// Value, unlike the device setting written above.
			faSettings.ExternalDevice[(int)CommonData.SelectedAttribute] = comboBoxExternalDevice.SelectedItem.ToString();
		}

		/// <summary>
		/// Reapplies the visibility of the audiometer controls whenever the device selection
		/// changes.
		/// </summary>
		private void comboBoxExternalDevice_SelectedValueChanged(object sender, EventArgs e)
		{
			EnableSoundDeeviceFields();
		}

		/// <summary>
		/// Shows the output combos, the volume slider and their labels only when a device other
		/// than None is selected. The selected item's Value is unboxed to ExternalDevice, so the
		/// combo must hold one of the entries built in InitSoundDevice.
		/// </summary>
		private void EnableSoundDeeviceFields()
		{
			bool b = ((ExternalDevice)((ListEntry)comboBoxExternalDevice.SelectedItem).Value) == ExternalDevice.None;
			comboBoxOutputLeft.Visible =
			comboBoxOutputRight.Visible =
			trackBarAuricalVolume.Visible =
			labelOutputLeft.Visible =
			labelOutputRight.Visible =
			labelAuricalVolume.Visible =
			labelMinAuricalVolume.Visible =
			labelMaxAuricalVolume.Visible =
			false == b;
		}

		#endregion SoundDevice

		#region InSituAudiogram

		/// <summary>
		/// Fills the in-situ audiometry controls. The two signal combos and their labels are hidden
		/// but still filled, because ModifyInSituAudiogram reads their selections.
		/// </summary>
		private void InitInSituAudiogram()
		{
			this.cbSignalHTL.Visible = false;
			this.cbSignalUCL.Visible = false;
			this.label12.Visible = false;
			this.label14.Visible = false;

			// Each combo gets its own new ArrayList, so the item lists are never shared between
			// combos.
			ArrayList items = new ArrayList();
			items.Add(new ListEntry	("Pulsed pure tone", ChinookConfig.isaPulsed));
			items.Add(new ListEntry	("Continuous pure tone", ChinookConfig.isaContinuous));
			string activeSignalHTL = ChinookConfig.InsituAudiometrySignalHTL;
			InitComboBox(this.cbSignalHTL, items,	activeSignalHTL);

			items = new ArrayList();
			items.Add(new ListEntry	("Pulsed pure tone", ChinookConfig.isaPulsed));
			items.Add(new ListEntry	("Continuous pure tone", ChinookConfig.isaContinuous));
			string activeSignalUCL = ChinookConfig.InsituAudiometrySignalUCL;
			InitComboBox(this.cbSignalUCL, items,	activeSignalUCL);

			items = new ArrayList();
			// Step sizes are kept as the strings "1", "2" and "5" so that they compare directly
			// with the stored string value.
			items.Add(new ListEntry	("1 dB", "1"));
			items.Add(new ListEntry	("2 dB", "2"));
			items.Add(new ListEntry	("5 dB", "5"));
			String actStepSize = ChinookConfig.InsituAudiometryStepSize;
			InitComboBox(this.cbStepSize, items,actStepSize);

			items = new ArrayList();
			items.Add(new ListEntry	(GuiStrings.GetString("Paliogram.UpArrowKey.DecreaseLevel"), ChinookConfig.isaDecreaseLevel));
			items.Add(new ListEntry	(GuiStrings.GetString("Paliogram.UpArrowKey.IncreaseLevel"), ChinookConfig.isaIncreaseLevel));
			string actUpArrowKey = ChinookConfig.InsituAudiometryUpArrowKey;
			InitComboBox(this.cbUpArrowKey, items, actUpArrowKey);

			this.checkAutomaticMode.Checked = ChinookConfig.InsituAudiometryIsAutomaticMode;
			// Each additional frequency is looked up by its value in Hz as a string.
			this.cb250Hz.Checked  = ChinookConfig.InsituAudiometryAdditionalFrequency("250");
			this.cb750Hz.Checked  = ChinookConfig.InsituAudiometryAdditionalFrequency("750");
			this.cb1500Hz.Checked = ChinookConfig.InsituAudiometryAdditionalFrequency("1500");
			this.cb3000Hz.Checked = ChinookConfig.InsituAudiometryAdditionalFrequency("3000");
			this.cb6000Hz.Checked = ChinookConfig.InsituAudiometryAdditionalFrequency("6000");
		}

        /// <summary>
        /// Reads every combo's selected ListEntry and stores its Value, including the hidden signal
        /// combos. Each combo therefore needs a selected item, or the cast and the access to Value
        /// throw.
        /// </summary>
        private void ModifyInSituAudiogram()
		{
            string signalHTL = (string)((ListEntry)cbSignalHTL.SelectedItem).Value;
            ChinookConfig.InsituAudiometrySignalHTL = signalHTL;

            string signalUCL = (string)((ListEntry)cbSignalUCL.SelectedItem).Value;
            ChinookConfig.InsituAudiometrySignalUCL = signalUCL;

            String stepSize = ((string)((ListEntry)cbStepSize.SelectedItem).Value);
            ChinookConfig.InsituAudiometryStepSize = stepSize;

            string upArrowKear = (string)((ListEntry)cbUpArrowKey.SelectedItem).Value;
            ChinookConfig.InsituAudiometryUpArrowKey = upArrowKear;

            ChinookConfig.InsituAudiometryIsAutomaticMode = checkAutomaticMode.Checked;

            // HTL, UCL mandatory frequencies are currently not modifiable
            ChinookConfig.InsituAudiometryMandatoryHTLFrequencies = 
                    ChinookConfig.InsituAudiometryMandatoryHTLFrequencies;
            // Builds a comma-terminated list of the checked frequencies. With 250 Hz and 3000 Hz
            // checked the result is "250,3000,"; with none checked it is an empty string.
            String addFreq = cb250Hz.Checked ? "250," : "";
        	addFreq += cb750Hz.Checked ? "750," : "";
			addFreq += cb1500Hz.Checked ? "1500," : "";
			addFreq += cb3000Hz.Checked ? "3000," : "";
			addFreq += cb6000Hz.Checked ? "6000," : "";
            ChinookConfig.InsituAudiometryAdditionalHTLFrequencies = addFreq;
            ChinookConfig.InsituAudiometryMandatoryUCLFrequencies = 
                    ChinookConfig.InsituAudiometryMandatoryUCLFrequencies;

			// Only the step size, arrow key, mode and frequency choices are recorded in
			// faSettings; the signal choices are not.
			faSettings.StepSizeSelected[(int)CommonData.SelectedAttribute] = stepSize;
			faSettings.UpArrowKeySelected[(int)CommonData.SelectedAttribute] = upArrowKear;
			faSettings.IsAutomaticMode[(int)CommonData.SelectedAttribute] = this.checkAutomaticMode.Checked;
			faSettings.IsAddFreq250Hz[(int)CommonData.SelectedAttribute] = this.cb250Hz.Checked;
			faSettings.IsAddFreq750Hz[(int)CommonData.SelectedAttribute] = this.cb750Hz.Checked;
			faSettings.IsAddFreq1500Hz[(int)CommonData.SelectedAttribute]= this.cb1500Hz.Checked;
			faSettings.IsAddFreq3000Hz[(int)CommonData.SelectedAttribute] = this.cb3000Hz.Checked;
			faSettings.IsAddFreq6000Hz[(int)CommonData.SelectedAttribute] = this.cb6000Hz.Checked;
		}

		#endregion InSituAudiogram

		#region Audiogram
		
		/// <summary>
		/// Selects the radio button that matches the stored bone conductor symbol mode. Left, and
		/// any value other than Left or Right, selects the left button.
		/// </summary>
		private void InitAudiogram()
		{
			switch ( GuiConfig.BoneConductorSymbolMode )
			{
				case BoneConductorSymbolModes.Left:
					rdoLeftBCLeft.Select();
					break;
				case BoneConductorSymbolModes.Right:
					rdoLeftBCRight.Select();
					break;
				default:
					rdoLeftBCLeft.Select();
					break;
			}
		}
        
		/// <summary>
		/// Any state other than the left button being checked is stored as Right.
		/// </summary>
		private void ModifyAudiogram()
		{
			if (rdoLeftBCLeft.Checked)
			{
				GuiConfig.BoneConductorSymbolMode = BoneConductorSymbolModes.Left;
			}
			else
			{
				GuiConfig.BoneConductorSymbolMode = BoneConductorSymbolModes.Right;
			}
		}
		#endregion Audiogram

		#region SoundSamples

		/// <summary>
		/// The restart hint is visible when the current media collection is not the active one.
		/// Choosing a different collection therefore shows the hint until the program restarts.
		/// </summary>
		private void InitSoundSamples()
		{
			labelChangeSoundSamples.Visible =
				!AppPlatform.SoundScenes.ResourceLocator.IsActiveMediaCollection(
					AppPlatform.SoundScenes.ResourceLocator.CurrentMediaCollection );
			InitCombo(
				this.comboBoxActiveCollection,
				AppPlatform.SoundScenes.ResourceLocator.InstalledMediaCollections,
				AppPlatform.SoundScenes.ResourceLocator.CurrentMediaCollection,
				new EventHandler( this.comboBoxActiveCollection_SelectedIndexChanged ) );
		}

		/// <summary>
		/// Fills a combo with StringComboBoxItems and selects the entry equal to activeCollection.
		/// If nothing matches, no entry is selected.
		/// </summary>
		private void InitCombo(
			AppPlatform.Gui.ComboBox combo,
			System.Collections.Generic.List<string> collections,
			string activeCollection,
			EventHandler selIndexChanged )
		{
			// The handler is detached while items are cleared and added, so filling the combo
			// raises no selection events. It is attached again at the end.
			combo.SelectedIndexChanged -= selIndexChanged;
			combo.Items.Clear();
			if( collections != null )
			{
				foreach( string collection in collections )
				{
					int idx = combo.Items.Add( new StringComboBoxItem( collection ) );
					if( collection == activeCollection )
					{
						combo.SelectedItem = combo.Items[idx];
					}
				}
			}
			// A list with zero or one collection disables the combo, and a null list leaves it
			// empty and disabled.
			combo.Enabled = combo.Items.Count > 1;
			combo.SelectedIndexChanged += selIndexChanged;
		}

		private void comboBoxActiveCollection_SelectedIndexChanged( object sender, EventArgs args )
		{
			// Updates the restart hint as soon as the user picks a collection. The value is not
			// stored here; that happens in ModifySoundSamples.
			StringComboBoxItem item = comboBoxActiveCollection.SelectedItem as StringComboBoxItem;
			labelChangeSoundSamples.Visible = !AppPlatform.SoundScenes.ResourceLocator.IsActiveMediaCollection( item.Value );
		}

		/// <summary>
		/// Switches the current media collection and requests a restart only when the chosen
		/// collection is not the active one. A missing selection changes nothing.
		/// </summary>
		private void ModifySoundSamples()
		{
			StringComboBoxItem item1 = comboBoxActiveCollection.SelectedItem as StringComboBoxItem;
			if( item1 != null
				&& !AppPlatform.SoundScenes.ResourceLocator.IsActiveMediaCollection( item1.Value ) )
			{
				_askToRestart = true;
				AppPlatform.SoundScenes.ResourceLocator.CurrentMediaCollection = item1.Value;
			}
		}

		#endregion SoundSamples

		#region SupportSettings

		private void InitSupportSettings()
		{
			this.checkBoxEnableVerboseHidTraceLevel.Checked = ChinookConfig.EnableVerboseTraceLevelOnHID;
		}

		/// <summary>
		/// Stores the verbose trace flag and applies it to the hearing instrument driver node at
		/// once, so the change does not wait for a restart.
		/// </summary>
		private void ModifySupportSettings()
		{
			ChinookConfig.EnableVerboseTraceLevelOnHID = this.checkBoxEnableVerboseHidTraceLevel.Checked;
			CommonData.FacadeRoot.GetHiDriverNode().SetTraceLevelToVerbose( ChinookConfig.EnableVerboseTraceLevelOnHID );
		}

		#endregion SupportSettings

		#region ContactDataSettings
		/// <summary>
		/// Loads the fitter contact fields, using an empty string for any missing key.
		/// </summary>
		private void InitContactDataSettings()
		{
			tbName.Text = GuiConfig.GetValue( "FitterContactData.Name", string.Empty );
			tbPhone.Text = GuiConfig.GetValue( "FitterContactData.Phone", string.Empty );
			tbAddress1.Text = GuiConfig.GetValue( "FitterContactData.Address1", string.Empty );
			tbAddress2.Text = GuiConfig.GetValue( "FitterContactData.Address2", string.Empty );
		}

		/// <summary>
		/// Writes all four contact fields back under the same keys that InitContactDataSettings
		/// reads.
		/// </summary>
		private void ModifyContactDataSettings()
		{
			GuiConfig.SetValue( "FitterContactData.Name", tbName.Text );
			GuiConfig.SetValue( "FitterContactData.Phone", tbPhone.Text );
			GuiConfig.SetValue( "FitterContactData.Address1", tbAddress1.Text );
			GuiConfig.SetValue( "FitterContactData.Address2", tbAddress2.Text );
		}
		#endregion ContactDataSettings

		#region TransferFittingSettings
		/// <summary>
		/// Loading from file is off when the key has never been stored.
		/// </summary>
		private void InitTransferFittingSettings()
		{
			chkEnableLoadFromFile.Checked = GuiConfig.GetBoolValue( "TransferSettings.EnableLoadingFromFile", false );
		}

		private void ModifyTransferFittingSettings()
		{
			GuiConfig.SetValue( "TransferSettings.EnableLoadingFromFile", chkEnableLoadFromFile.Checked );
		}
		#endregion TransferFittingSettings

		#region FittingFormula
		/// <summary>
		/// Fills the default fitting formula combo from the factory range of the fitting formula
		/// preference. Each entry shows the localized "FittingFormula." text and keeps the raw
		/// formula name as its Value.
		/// </summary>
		private void InitFittingFormula()
		{		
			// The change handler is detached while the combo is filled and attached again after
			// the selection is set, so loading raises no change events.
			this.comboBoxDefaultFittingFormula.SelectedIndexChanged -= this.comboBoxDefaultFittingFormula_SelectedIndexChanged;
            string[] allFormulas = CommonData.FacadeRoot.GetPreferencesNode().GetFittingPreferences().GetEnumPreference( PreferenceIdCalculation.FittingFormula ).OverallFactoryRange.Values;
			string selFormula = FittingModePrefs.GetDefaultFittingFormulaPref();

			ListEntry selectedFormula = new ListEntry("", null);
			ArrayList list1 = new ArrayList(allFormulas.Length);
			foreach (string formula in allFormulas)
			{
				ListEntry le = new ListEntry(GuiStrings.GetString("FittingFormula." + formula), formula);
				list1.Add(le);
				if (formula == selFormula)
				{
					selectedFormula = le;
				}
			}
			InitComboBox(this.comboBoxDefaultFittingFormula, list1, selectedFormula.Value);
			this.comboBoxDefaultFittingFormula.SelectedIndexChanged += this.comboBoxDefaultFittingFormula_SelectedIndexChanged;
		}

		private void ModifyFittingFormula()
		{
            // The formula preference is stored from the entry's Value, while faSettings receives
            // the item's ToString() result.
            string defaultFormula = ((ListEntry)comboBoxDefaultFittingFormula.SelectedItem).Value.ToString();
			FittingModePrefs.SetDefaultFittingFormulaPref(defaultFormula);
			faSettings.DefaultFittingFormula[(int)CommonData.SelectedAttribute]
				= this.comboBoxDefaultFittingFormula.SelectedItem.ToString();
		}
		#endregion FittingFormula

		#region AudiogramMeasurementMethod
		/// <summary>
		/// Offers the transducer types that can be displayed for the currently selected default
		/// formula, and preselects the stored measurement method.
		/// </summary>
		private void InitMeasurementMethod()
		{
			string selMethod = FittingModePrefs.GetAudiogramMeasurementMethodPref();

			ListEntry selectedMethod = new ListEntry("", null);
			ArrayList list1 = new ArrayList();

            // The formula combo must already be filled and have a selection, otherwise the as cast
            // yields null and the access to Value throws.
            string activeFormula = (string)(comboBoxDefaultFittingFormula.SelectedItem as ListEntry).Value;
            // The parse is case-sensitive and throws ArgumentException for a name that is not a
            // FormulaID member. For example, "ISO_2006" yields FormulaID.ISO_2006, which sets
            // isIso389 to true.
            FormulaID Preference = (FormulaID)Enum.Parse( typeof(FormulaID), activeFormula, false );
			bool isIso389 = Preference.Equals( FormulaID.ISO_2006 );			

			foreach (TransducerType transducer in GuiOption.GetDisplayableTransducerTypes( isIso389 ))
			{
				// The enum name serves as both the localization key suffix and the stored value,
				// so it is compared directly with the stored method string.
				string transducerString = Enum.GetName( typeof( TransducerType ), transducer );
				ListEntry le = new ListEntry( 
					GuiStrings.GetString("TransducerType." + transducerString), 
					transducerString );
				list1.Add(le);
				if(transducerString == selMethod)
				{
					selectedMethod = le;
				}
			}
			InitComboBox(this.comboBoxAudiogramMeasuredWith, list1, selectedMethod.Value);
		}

		/// <summary>
		/// Stores the Value of the selected transducer entry as the preference, and the item's
		/// ToString() result in faSettings.
		/// </summary>
		private void ModifyMeasurementMethod()
		{
			string method = ((ListEntry)comboBoxAudiogramMeasuredWith.SelectedItem).Value.ToString();
			FittingModePrefs.SetAudiogramMeasurementMethodPref(method);
			faSettings.AudiogramMeasurementMethod[(int)CommonData.SelectedAttribute]
				= this.comboBoxAudiogramMeasuredWith.SelectedItem.ToString();

		}
		#endregion

		#region ABR Correction Values
        /// <summary>
        /// Sets up the supported frequencies, then writes the default correction and after it the
        /// custom correction into the same text boxes. The custom value therefore wins for any
        /// frequency present in both. The default copy is also kept in _defaultNhlCorrection, but
        /// only when a default exists.
        /// </summary>
        private void InitABRCorrectionValues()
        {
            InitSupportedFrequencies();

            // Get Default NHL2EHL Correction
            if ( ChinookConfig.DefaultNhl2EhlCorrection != null )
            {
                _defaultNhlCorrection = new FrequencyResponseEx( ChinookConfig.DefaultNhl2EhlCorrection );            
                SetValueToTextBox(_defaultNhlCorrection);
            }

            // Get Custom NHL2EHL Correction
            if ( ChinookConfig.CustomNhl2EhlCorrection != null )
            {
                FrequencyResponseEx customNhl2EhlCorrection = new FrequencyResponseEx( ChinookConfig.CustomNhl2EhlCorrection );
                SetValueToTextBox(customNhl2EhlCorrection);
            }

            // The text box events are hooked only after both corrections have been written. The
            // reset button state is then computed from the filled values.
            InitTextBoxABREvents();
            buttonABRReset.Enabled = EnableResetToDefaultButton();
        }            

        /// <summary>
        /// Writes each correction point into the text box stored in _ABRCorrectionTable under its
        /// frequency key converted to a string. Frequencies that IsABRFrequencyChangeable rejects
        /// are skipped, so their text boxes keep their current text.
        /// </summary>
        private void SetValueToTextBox(FrequencyResponseEx nhlCorrection)
        {
            for ( int i = 0; i < nhlCorrection.Count; i++ )
            {
                if ( IsABRFrequencyChangeable( nhlCorrection[ i ].Key ) )
                {
                    ( (AppPlatform.Gui.TextBox)_ABRCorrectionTable[ System.Convert.ToString( nhlCorrection[ i ].Key )] ).Text = 
                        System.Convert.ToString( nhlCorrection[ i ].Value );
                }
            }
        }
        #endregion ABR Correction Values
    }
}
