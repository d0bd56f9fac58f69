/*
 * Lets the user pick a measurement setting for each side's hearing instrument, save and activate
 * it on the device, and undo the effects when the dialog closes. On load, the form builds a
 * per-side map from setting keys to display text. It then fills each side's combo box with the
 * keys the device reports that also pass a version filter. Selecting an entry enables that side's
 * button, and the click writes the setting, unmutes the device and records that the side was
 * activated. The close button then restores the mute state captured at load and reboots every side
 * marked as activated. The per-side arrays are indexed by the integer value of Side.
 */
#region Using

using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.Utils;

using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Hipi;

using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;

using Gui = ZalleRo.AppPlatform.Gui;

#endregion

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// This class implements the dialog for homologation.
	/// </summary>
	public class FormHomologation : FormToolsDialogBase
	{
		#region Constants

		/// <summary>
		/// Used by the version filter both as a substring test (homologation builds) and as a
		/// prefix test (lab and ProGo builds).
		/// </summary>
		private const string _homologation = "Homologation";

		#endregion

		#region Private Members

		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private Gui.ComboBox comboBoxRightSettings;
		private Gui.ComboBox comboBoxLeftSettings;
		private Gui.Button buttonRightSaveAndActivate;
		private Gui.Button buttonLeftSaveAndActivate;
		private Gui.GroupBox groupBox2;
		private Gui.GroupBox groupBox1;
		private Gui.Button buttonClose;
		private Gui.Label label3;
		private Gui.Panel panel1;

		/// <summary>
		/// These arrays stay empty until InitForm runs, so any per-side method called before OnLoad
		/// would index null entries.
		/// </summary>
		private Gui.ComboBox[] _measSettingsComboBoxes = new Gui.ComboBox[2];
		private Gui.Button[] _saveAndActivateButtons = new Gui.Button[2];
		/// <summary>
		/// Captured for every side, even one that is not connected, but RestoreMuteState applies it
		/// only when that side's combo box ended up enabled.
		/// </summary>
		private bool[] _initialMuteState = new bool[2];
		/// <summary>
		/// Maps a setting key, as the device reports it, to the text shown in the combo box; each
		/// side gets its own map because receiver-specific keys differ per side.
		/// </summary>
		private Dictionary<string, string>[] _availableMeasSettings = new Dictionary<string, string>[] { new Dictionary<string, string>(), new Dictionary<string, string>() };
		/// <summary>
		/// Set only after the device accepted a setting; RestoreSettings skips all device work
		/// while both entries are false.
		/// </summary>
		private bool[] _SettingsActivated = new bool[2];

		#endregion

		#region Construction

		/// <summary>
		/// Overrides the designer border colours with the side colours: groupBox1 holds the
		/// right-side controls and groupBox2 the left.
		/// </summary>
		public FormHomologation(DetectionResult result, string[] hiProductIDs, string[] serialNumbers)
			: base(result, hiProductIDs, serialNumbers)
		{
			InitializeComponent();
			groupBox1.BorderColor = SideColor.GetRight();
			groupBox2.BorderColor = SideColor.GetLeft();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// Initialization needs a patient and connected devices, so it is skipped in the
			// designer.
			if (!DesignMode)
			{
				InitForm();
			}
		}

		#endregion

		#region Gui Methods

		private void InitForm()
		{
			// Must run before InitForm(side), because the combo filtering looks keys up in this
			// map; the control arrays must be filled before it for the same reason.
			InitAvailableMeasSettings();
			_measSettingsComboBoxes[(int)Side.Left] = comboBoxLeftSettings;
			_measSettingsComboBoxes[(int)Side.Right] = comboBoxRightSettings;
			_saveAndActivateButtons[(int)Side.Left] = buttonLeftSaveAndActivate;
			_saveAndActivateButtons[(int)Side.Right] = buttonRightSaveAndActivate;
			RestoreSnapshotOnClose = false;

			// show the form
			GuiTools.ProcessPendingMessages(true);

			using (AppCursor.Wait())
			{
				// init some occuring combo boxes
                InitForm(Side.Left);
                InitForm(Side.Right);
			}
		}

		/// <summary>
		/// Dictionary.Add throws on a duplicate key, so this must run only once per form instance.
		/// </summary>
		private void InitAvailableMeasSettings()
		{
			foreach (ESide sideTemp in Side.Sides)
			{
				Side side = (Side)sideTemp;
				// Left and Right for FOG, since they are general purpose
				_availableMeasSettings[(int)side].Add("HomologationFOG-t", GuiStrings.GetString("Homologation.FOG.TCoil"));
				_availableMeasSettings[(int)side].Add("HomologationFOG-m", GuiStrings.GetString("Homologation.FOG.Microphone"));
				_availableMeasSettings[(int)side].Add("HomologationFOG-mt", GuiStrings.GetString("Homologation.FOG.MicrophoneTCoil"));

				// Only for RTG
				_availableMeasSettings[(int)side].Add("HomologationRTG-ai", GuiStrings.GetString("Homologation.RTG.AudioInput"));
                _availableMeasSettings[(int)side].Add("HomologationRTG-mt", GuiStrings.GetString("Homologation.RTG.MicrophoneTCoil"));
                _availableMeasSettings[(int)side].Add("HomologationRTG-t", GuiStrings.GetString("Homologation.RTG.TCoil"));
                _availableMeasSettings[(int)side].Add("HomologationRTG-m", GuiStrings.GetString("Homologation.RTG.Microphone"));
                _availableMeasSettings[(int)side].Add("HomologationRTGIEC-mt", GuiStrings.GetString("Homologation.RTG.MicrophoneTCoil") + " IEC");
                _availableMeasSettings[(int)side].Add("HomologationRTGIEC-t", GuiStrings.GetString("Homologation.RTG.TCoil") + " IEC");
                _availableMeasSettings[(int)side].Add("HomologationRTGIEC-m", GuiStrings.GetString("Homologation.RTG.Microphone") + " IEC");

				// Only for FOG minus 10
				_availableMeasSettings[(int)side].Add("onlyHomologationFOGminus10dB-m", GuiStrings.GetString("Homologation.FOGminus10.Microphone"));

				// Only for Lab version
				_availableMeasSettings[(int)side].Add("FOG-6-m", GuiStrings.GetString("Homologation.FOG.ElrotoTestSetting"));
				_availableMeasSettings[(int)side].Add("ImageDefault", GuiStrings.GetString("Homologation.ManufacturingSettings"));
				_availableMeasSettings[(int)side].Add("onlyLabFOG-mbbfs", GuiStrings.GetString("Homologation.FOG.DirMic"));

				// settings for lab version
				_availableMeasSettings[(int)side].Add("onlyLabFOGminus7dB-m", GuiStrings.GetString("Homologation.FOGminus7.Microphone"));
				_availableMeasSettings[(int)side].Add("onlyLabFOGplus5dB-m", GuiStrings.GetString("Homologation.FOGplus5.Microphone"));

				// add receiver specific settings, thus copy and duplicate all settings for the corresponding receiver.
				Receiver receiver = FittingUtils.CurrentPatient.GetAcousticalCoupling(side).Parameters.Receiver;
				if (receiver != Receiver.Unknown)
				{
					// Iterates over a copy, because adding to a dictionary while enumerating it
					// throws InvalidOperationException.
					Dictionary<string, string> settings = new Dictionary<string, string>(_availableMeasSettings[(int)side]);

					foreach (KeyValuePair<string, string> pair in settings)
					{
						_availableMeasSettings[(int)side].Add(pair.Key + "." + receiver.ToString(), pair.Value);
					}
				}


			}

		}

		private void InitForm(Side side)
		{
			// Both controls start disabled, so a side that is unconnected or throws during setup
			// stays unusable.
			_saveAndActivateButtons[(int)side].Enabled = false;
			_measSettingsComboBoxes[(int)side].Enabled = false;

			// Store current Mute status
			_initialMuteState[(int)side] = HiTools.IsHiMuted(side);

			if (IsHiConnected(side, false) == null)
			{
				return;
			}

			try
			{
				// Controls are enabled only when the device reported at least one setting.
				if (InitMeasSettingsComboBoxes(side))
				{
					_saveAndActivateButtons[(int)side].Enabled = true;
					_measSettingsComboBoxes[(int)side].Enabled = true;
				}
			}
				// Ignore exceptions here since this method is called when the form will be constructed
				// Otherwise some child controls are not created. Later we can not test whether a child control exists, because this causes an ObjectDisposedException Bug1616.
				// The return value false disables save and activate button. If we have a dialog to save and activate, than use this one.
			catch
			{}

			// Re-evaluates the button. If the device reported settings but none passed the filter,
			// the combo box is enabled but empty, so the button is disabled again here.
			GetMeasurementSettingValue(side, true);
		}

		/// <summary>
		/// Returns true whenever the device reports any setting, even when none survive the filter.
		/// The first matching entry becomes the selection. Because the combo box is sorted, that
		/// entry need not be the top one shown.
		/// </summary>
		private bool InitMeasSettingsComboBoxes( Side side )
		{
			ArrayList availMeasSettings = GetMeasurementNode(side).GetAvailableMeasurementSettings();

			_measSettingsComboBoxes[(int)side].BeginUpdate();
			_measSettingsComboBoxes[(int)side].Items.Clear();

			_measSettingsComboBoxes[(int)side].DisplayMember = "Key";
			_measSettingsComboBoxes[(int)side].ValueMember = "Value";

			foreach ( string str in availMeasSettings )
			{
				if (_availableMeasSettings[(int)side].ContainsKey(str) && IsSettingSupportedInTheCurrentVersion(str))
				{
					// The display text is passed first and the setting key second;
					// GetMeasurementSettingValue reads the key back through Value.
					ListEntry entry = new ListEntry( _availableMeasSettings[(int)side][str], str );
					_measSettingsComboBoxes[(int)side].Items.Add(entry);

					if (_measSettingsComboBoxes[(int)side].SelectedItem == null)
					{
						_measSettingsComboBoxes[(int)side].SelectedItem = entry;
					}
				}
			}

			_measSettingsComboBoxes[(int)side].EndUpdate();

			return (availMeasSettings.Count > 0);                
		}

		/// <summary>
		/// Default examples: "HomologationFOG-m" passes and "HomologationFOG-m.X" passes via "-m.".
		/// "HomologationFOG-mt" fails, and "onlyHomologationFOGminus10dB-m" fails because of its
		/// prefix.
		/// </summary>
		private bool IsSettingSupportedInTheCurrentVersion(string setting)
		{
			// default filter for FOG/RTG: microphone settings only
			bool isSupported = !setting.StartsWith("only") && (setting.EndsWith("-m") || setting.Contains("-m."));

			// Replaces the default result rather than extending it. In a homologation build
			// "onlyHomologationFOGminus10dB-m" passes, while "FOG-6-m" fails.
			if (ChinookConfig.IsHomologationVersion())
			{
				isSupported = setting.IndexOf(_homologation) >= 0;
			}
			if (!isSupported)
			{
				// A fallback for settings still rejected. For example, "onlyLabFOG-mbbfs" passes
				// through the "Lab" substring, and "ImageDefault" passes through its prefix.
				if (ChinookConfig.IsLabVersion() || ChinookConfig.IsProGoVersion())
				{
					isSupported = setting.StartsWith(_homologation) || setting.StartsWith("ImageDefault") || setting.IndexOf("Lab") >= 0;
				}
			}
			return isSupported;
		}

		private void SaveAndActivate(string settingName, Side side)
		{
			GuiTools.ProcessPendingMessages(true);
			using (AppCursor appCursor = AppCursor.Wait())
			{
				// see if we can have write access to hi
				DetectionResult result = IsHiConnected(side, true);
				// Stops silently when write access or the device identity check fails; both calls
				// receive true, and their own handling decides what the user sees.
				if (result == null) return;
				if (!IsConnectedHICorrect(side, result, true)) return;

				try
				{
					// ElementWriter will reset all the boost/cut of the balance filters to 0.
					// That's why I ask user if he really want to perform this change.
					CheckHiVersionConflicts(side, result.ComposedHiid[(int)side], "");

					IMeasurementSettingsNode measurementSettingsNode = GetMeasurementNode(side);
					measurementSettingsNode.SaveAndActivate(settingName);
					// Set before unmuting, so that a failure in Mute still leaves the side marked
					// for restore on close.
					_SettingsActivated[(int)side] = true;

					//Examination is going on, thus unmute the hi
					measurementSettingsNode.Mute(false);

					try
					{
						// Logging errors are swallowed so they cannot suppress the success
						// message.
						if (GuiConfig.LogAllFittingActions)
							FittingApp.Fentanix.IpfgFittingLogging.FALogHelper.TraceCommand(ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.TraceAction.SaveMeasurementSettings,
								this, new TraceParam("settingName", settingName), new TraceParam("Side", side.ToString()));
					}
					catch
					{ }

					MsgBox.Show(GuiStrings.GetString("Msg.MeasurementSettingsSavedAndActivated"), Text,
						MessageBoxButtons.OK, MessageBoxIcon.Information);
						
				}
				catch (HipMapperReadException ex)
				{
					//No success, no HI was formated
					//but this exception means that user should better restart the dialogue
					Close();

					// The array has one slot per side, and only the slot for the failing side
					// carries a result; the other is null. The dialog is closed before the
					// formatting prompt.
					CommonData.FormatHiNeeded(new FittingResult[]
						{side == Side.Left ? new FittingResult(false, CommonData.FacadeRoot.GetExceptionString(ex)) : null,
						 side == Side.Right ? new FittingResult(false, CommonData.FacadeRoot.GetExceptionString(ex)) : null},
						 GuiStrings.GetString("Msg.MeasurementSettingsSavedAndActivated"));
				}
				catch (Exception exc)
				{
					// The exception message is run through the string table before it is shown.
					MsgBox.Show(GuiStrings.GetString("Msg.MeasurementSettings.Failed") + "\n" + GuiStrings.GetString(exc.Message), GuiStrings.GetString("Caption.FittingError"),
						MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
		}

		private void RestoreMuteState(Side aSide)
		{
			// An enabled combo box means the side was connected and reported settings during load;
			// other sides keep whatever mute state they have.
			if (_measSettingsComboBoxes[(int)aSide].Enabled)
			{
				HiTools.MuteHi(null, aSide, _initialMuteState[(int)aSide]);
			}
		}

		private void RestoreSettings()
		{
			RestoreMuteState(Side.Left);
			RestoreMuteState(Side.Right);

			// Mute state is restored first, so it is applied even when nothing was activated.
			if (!_SettingsActivated[Side.Left] && !_SettingsActivated[Side.Right])
			{
				return; 
			}

			// iPFG settings needs to be restored, since this can cause the negtive effects. (reboot with down load audiogram, etc).
			using (NonFittingTools.HiDetatcher())
			{
				Save hiInfo = CommonData.QueryAndSave(true, true, true);

				// If the query returns nothing, or any activated side is missing from it, only the
				// failure message is shown and neither side is rebooted.
				if (hiInfo == null || 
					_SettingsActivated[Side.Left] && !hiInfo.Hi[Side.Left] || 
					_SettingsActivated[Side.Right] && !hiInfo.Hi[Side.Right])
				{
					MsgBox.Show(GuiStrings.GetString("Msg.MeasurementSettings.RestoreFailed"), GuiStrings.GetString("Caption.FittingError"), MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				else
				{
					if (_SettingsActivated[Side.Left] && hiInfo.Hi[Side.Left])
					{
						FittingUtils.CurrentPatient.GetCurrentFitting(Side.Left).RebootHI(true); // does not restore original measurement settings but prepares the HI for restore.
					}
					if (_SettingsActivated[Side.Right] && hiInfo.Hi[Side.Right])
					{
						FittingUtils.CurrentPatient.GetCurrentFitting(Side.Right).RebootHI(true); // does not restore original measurement settings but prepares the HI for restore.
					}
				}
			}
		}
		#endregion

		#region Event Handlers

		private void buttonClose_Click(object sender, EventArgs e)
		{
			// Cleanup runs before the restore. A ChinookBaseException from either step is shown as
			// a warning and the dialog still closes. Any other exception leaves the handler before
			// Close.
			GuiTools.ProcessPendingMessages(true);
			using (AppCursor appCursor = AppCursor.Wait())
			{
				try
				{
					// clean up the non fitting context
					NonFittingTools.CleanUp();

					// restore the original measurement settings
					RestoreSettings();
				}
				catch (ChinookBaseException cbEx)
				{
					MsgBox.Show(GuiStrings.GetString(CommonData.FacadeRoot.GetExceptionString(cbEx)), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}

			// exit
			Close();
		}

		/// <summary>
		/// Serves two purposes: the selection handlers pass true to refresh the button, while the
		/// click handlers pass false to read the setting key without touching the button. The
		/// result is null when there is no selection or the entry has no value.
		/// </summary>
		private string GetMeasurementSettingValue(Side side, bool enableButton)
		{
			Gui.ComboBox measSettingsComboBox = ((int)side >= 0 && (int)side < _measSettingsComboBoxes.Length) ? _measSettingsComboBoxes[(int)side] : null;
			Gui.Button saveAndActivateButton = (enableButton && (int)side >= 0 && (int)side < _saveAndActivateButtons.Length) ? _saveAndActivateButtons[(int)side] : null;			
			ListEntry itemValue = measSettingsComboBox is Gui.ComboBox ? measSettingsComboBox.SelectedItem as ListEntry : null;
			string settingName = itemValue is ListEntry && itemValue.Value != null ? itemValue.Value.ToString() : null;
			
			if (saveAndActivateButton is Gui.Button)
			{
				// The button is enabled only for a non-empty key; for example, an empty combo box
				// yields null and disables it.
				saveAndActivateButton.Enabled = settingName is string && !string.IsNullOrEmpty(settingName);
			}

			return settingName;
		}

		private void comboBoxLeftSettings_SelectedIndexChanged(object sender, EventArgs e)
		{
			GetMeasurementSettingValue(Side.Left, true);
		}

		private void comboBoxRightSettings_SelectedIndexChanged(object sender, EventArgs e)
		{
			GetMeasurementSettingValue(Side.Right, true);
		}

		private void buttonLeftSaveAndActivate_Click(object sender, EventArgs e)
		{
			SaveAndActivate(GetMeasurementSettingValue(Side.Left, false), Side.Left);
		}

		private void buttonRightSaveAndActivate_Click(object sender, EventArgs e)
		{
			SaveAndActivate(GetMeasurementSettingValue(Side.Right, false), Side.Right);
		}

		#endregion

		#region Helper

		/// <summary>
		/// All measurement-node lookups go through here, so InitMeasSettingsComboBoxes and
		/// SaveAndActivate address the same per-side node.
		/// </summary>
		private IMeasurementSettingsNode GetMeasurementNode(Side side)
		{
			return NonFittingTools.GetMeasurementSettings(side);
		}
		#endregion

		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit dispose; the base class handles
			// the rest in both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormHomologation));
			this.buttonRightSaveAndActivate = new ZalleRo.AppPlatform.Gui.Button();
			this.comboBoxRightSettings = new ZalleRo.AppPlatform.Gui.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.buttonLeftSaveAndActivate = new ZalleRo.AppPlatform.Gui.Button();
			this.comboBoxLeftSettings = new ZalleRo.AppPlatform.Gui.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.groupBox2 = new ZalleRo.AppPlatform.Gui.GroupBox();
			this.groupBox1 = new ZalleRo.AppPlatform.Gui.GroupBox();
			this.buttonClose = new ZalleRo.AppPlatform.Gui.Button();
			this.label3 = new ZalleRo.AppPlatform.Gui.Label();
			this.panel1 = new ZalleRo.AppPlatform.Gui.Panel();
			this.panelDialogButtons.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxRightSettings)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxLeftSettings)).BeginInit();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelDialogButtons
			// 
			this.panelDialogButtons.Controls.Add(this.buttonClose);
			resources.ApplyResources(this.panelDialogButtons, "panelDialogButtons");
			this.panelDialogButtons.Controls.SetChildIndex(this.buttonClose, 0);
			// 
			// buttonRightSaveAndActivate
			// 
			this.buttonRightSaveAndActivate.BorderSize = 3;
			resources.ApplyResources(this.buttonRightSaveAndActivate, "buttonRightSaveAndActivate");
			this.buttonRightSaveAndActivate.Name = "buttonRightSaveAndActivate";
			this.buttonRightSaveAndActivate.Click += new System.EventHandler(this.buttonRightSaveAndActivate_Click);
			// 
			// comboBoxRightSettings
			// 
			this.comboBoxRightSettings.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBoxRightSettings, "comboBoxRightSettings");
			this.comboBoxRightSettings.Name = "comboBoxRightSettings";
			this.comboBoxRightSettings.Sorted = true;
			this.comboBoxRightSettings.SelectedIndexChanged += new System.EventHandler(this.comboBoxRightSettings_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// buttonLeftSaveAndActivate
			// 
			this.buttonLeftSaveAndActivate.BorderSize = 3;
			resources.ApplyResources(this.buttonLeftSaveAndActivate, "buttonLeftSaveAndActivate");
			this.buttonLeftSaveAndActivate.Name = "buttonLeftSaveAndActivate";
			this.buttonLeftSaveAndActivate.Click += new System.EventHandler(this.buttonLeftSaveAndActivate_Click);
			// 
			// comboBoxLeftSettings
			// 
			this.comboBoxLeftSettings.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBoxLeftSettings, "comboBoxLeftSettings");
			this.comboBoxLeftSettings.Name = "comboBoxLeftSettings";
			this.comboBoxLeftSettings.Sorted = true;
			this.comboBoxLeftSettings.SelectedIndexChanged += new System.EventHandler(this.comboBoxLeftSettings_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// groupBox2
			// 
			this.groupBox2.BorderColor = System.Drawing.Color.Blue;
			this.groupBox2.BorderSize = 1;
			this.groupBox2.Controls.Add(this.comboBoxLeftSettings);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Controls.Add(this.buttonLeftSaveAndActivate);
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			this.groupBox2.TextColor = System.Drawing.Color.Blue;
			// 
			// groupBox1
			// 
			this.groupBox1.BorderColor = System.Drawing.Color.Red;
			this.groupBox1.BorderSize = 1;
			this.groupBox1.Controls.Add(this.comboBoxRightSettings);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.buttonRightSaveAndActivate);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			this.groupBox1.TextColor = System.Drawing.Color.Red;
			// 
			// buttonClose
			// 
			this.buttonClose.AllowDrop = true;
			this.buttonClose.BorderSize = 3;
			resources.ApplyResources(this.buttonClose, "buttonClose");
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.ForeColor = System.Drawing.Color.Firebrick;
			this.label3.Image = null;
			this.label3.Name = "label3";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.label3);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			this.panel1.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.None;
			// 
			// FormHomologation
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox2);
			this.ForeColor = System.Drawing.SystemColors.WindowText;
			this.Name = "FormHomologation";
			this.Controls.SetChildIndex(this.groupBox2, 0);
			this.Controls.SetChildIndex(this.groupBox1, 0);
			this.Controls.SetChildIndex(this.panelDialogButtons, 0);
			this.Controls.SetChildIndex(this.panel1, 0);
			this.panelDialogButtons.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.comboBoxRightSettings)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxLeftSettings)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
