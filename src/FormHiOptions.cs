/*
 * Presents an options dialog with feature pages for voice messages, confirmation beeps, manual
 * controls, data logging, bass boost, wireless and accessories, and writes each edit to the
 * current fitting as it is made. On opening or reloading, InitControls reads the current patient's
 * program manager and each feature into the controls, detaching handlers while filling them and
 * removing pages whose feature is unavailable. Most handlers wrap the change in a FacadeRoot
 * command, call the feature's setter and ApplyChanges where needed, then trace the change when all
 * fitting actions are logged. Closing with an OK result applies a pending extended-range change
 * and checks the accessory pairing id, cancelling the close when that check fails. Per-side
 * controls sit in two-element arrays indexed by the side's int value and carry their side in Tag,
 * so one handler serves both sides.
 */
using System;
using System.Collections.Generic;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.GUIResource;
using ZalleRo.AppFramework.Utils;
using ZalleRo.AppFramework.Utils.ComponentManagement;
using ZalleRo.AppPlatform;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Hipi;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppPlatform.HIManager;
using System.Globalization;
using System.Drawing;
using System.ComponentModel;

namespace ZalleRo.FittingApp.Fentanix {
	/// <summary>
	/// Hi options dialog.
	/// </summary>
	public class FormHiOptions : FormBase {
		/// <summary>
		/// Create new FormHiOptions.
		/// </summary>
		public FormHiOptions() {
			InitializeComponent();
			// Side labels get their side colors once. The page background colors come from
			// UpdateThemeColors and are refreshed on each theme change through the handler
			// subscribed below, which Dispose removes again.
			labelBeepLeft.ForeColor = ZalleRo.AppPlatform.Gui.SideColor.Get(Side.Left);
			labelBeepRight.ForeColor = ZalleRo.AppPlatform.Gui.SideColor.Get(Side.Right);
			UpdateThemeColors();
			GuiTheme.Changed += GuiTheme_Changed;
		}

		#region member vars
		/// <summary>
		/// Event-class names searched for, added to and removed from the acknowledge feature's
		/// active event classes; the == comparisons on them are exact and case-sensitive.
		/// </summary>
		private const string _userEvents = "UserEvents";
		private const string _easyBeepEvents = "EasyBeepEvents";
		/// <summary>
		/// One tooltip shared by every control that gets a side tint; SetToolTip is called per
		/// control with the left or right resource key below.
		/// </summary>
		private System.Windows.Forms.ToolTip toolTipSideIndicator = new System.Windows.Forms.ToolTip();
		private string toolTipSideIndicatorKeyLeft = "HiOption.ToolTip.SideIndicator.Left";
		private string toolTipSideIndicatorKeyRight = "HiOption.ToolTip.SideIndicator.Right";
		/// <summary>
		/// Border colors used to tint a checkbox or radio when a feature exists on only one of two
		/// fitted sides.
		/// </summary>
		Color colorLeft = ZalleRo.AppPlatform.Gui.SideColor.GetBorderLeft();
		Color colorRight = ZalleRo.AppPlatform.Gui.SideColor.GetBorderRight();
		/// <summary>
		/// Resource keys for the caption under the push-button picture, switched by the three
		/// push-button radio handlers, and for the group title in the RC-only layout.
		/// </summary>
		private string _pushButtonVcActiveKey = "HiOption.PushButtonVC.TacTronicVolumeControlActive";
		private string _pushButtonVcInactiveKey = "HiOption.PushButtonVC.TacTronicVolumeControlInactive";
		private string _pushButtonVolumeControlRCOnlyKey = "HiOption.PushButtonVC.volumeControlRCOnly";
		private static Bitmap _bitMapTransparent_16_16 = new Bitmap(16, 16);
		/// <summary>
		/// Static, so the flags are shared by every instance of this form and, with no reset in
		/// this class, stay set once a side's beep intensity has been changed; indexed by the
		/// side's int value and read by BeepDemo_Click and ApplyAcousticAckEqualizer.
		/// </summary>
		private static bool[] _beepIntensityTouched = new bool[2] { false, false };
		/// <summary>
		/// Taken from the current patient in InitControls; the program toggle and startup pages
		/// read and write program settings through it.
		/// </summary>
		private IProgramManagerNode _programMgr;
		/// <summary>
		/// Set through the internal DialogResult property; OnClosing commits extended range and
		/// pairing changes only when it is OK.
		/// </summary>
		private System.Windows.Forms.DialogResult _dialogResult;
		/// <summary>
		/// Per-side beep controls filled in InitBeepPage, positions 0 and 1 matching the side's int
		/// value.
		/// </summary>
		private ComboBox[] _cbPitch;
		private ComboBox[] _cbIntensity;
		private Button[] _btnDemo;
		/// <summary>
		/// Delay radios in the order fast, moderate, slow, as mapped in InitStartUpPage.
		/// </summary>
		private RadioButton[] _radios;
		/// <summary>
		/// Plain caption of the extended range checkbox, restored by its handler after the
		/// recalculation note has been appended.
		/// </summary>
		private string _checkBoxExtendedRangeText = "";
		#endregion

		#region  init

		/// <summary>
		/// Runs on every open and reload, which is why the Init methods detach a handler before
		/// attaching it, so a reload does not subscribe twice. The volume control page runs before
		/// the program toggle page, which may then hide checkBoxEnableVC and move controls on the
		/// shared manual controls page.
		/// </summary>
		void InitControls() {
			toolTipSideIndicator.AutoPopDelay = 5000;
			toolTipSideIndicator.InitialDelay = 500;
			toolTipSideIndicator.ReshowDelay = 500;
			toolTipSideIndicator.ShowAlways = true;

			// Must be set before the program toggle and startup pages run, as both dereference it.
			_programMgr = FittingUtils.CurrentPatient.ProgramManagerNode;

			InitVoiceMessagesPage();
			InitVolumeControlPage();
			InitDataLoggingPage();
			InitProgramTogglePage();
			InitStartUpPage();
			InitBeepPage();
			InitBassBoostPage();
			InitWirelessPage();

			InitAccessoriesPage();

			// Captured only after InitBassBoostPage set Checked with its handler detached, so the
			// caption has no recalculation note yet.
			_checkBoxExtendedRangeText = checkBoxExtendedRange.Text;

			// Traces the page that is selected once initialisation has removed the unsupported
			// pages.
			ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.FALogHelper.TraceSelectedPage("SelectedPage.Initial", this, featureSelector1);
		}

		/// <summary>
		/// Refills cb from entries and selects the last entry whose Value equals selectedValue by
		/// object.Equals; with no match nothing is selected, because Clear dropped the old
		/// selection. An empty list leaves the box as it was, old items and selection included.
		/// Most callers hook their selection handler only after this call, so the initial selection
		/// is not written back.
		/// </summary>
		void InitComboBox(ComboBox cb, System.Collections.ArrayList entries, object selectedValue) {
			if (entries.Count > 0) {
				cb.Items.Clear();
				foreach (ListEntry entry in entries) {
					cb.Items.Add(entry);
					if (object.Equals(selectedValue, entry.Value))
						cb.SelectedItem = entry;
				}
				cb.SetAutoDropDownWidth();
			}
		}

		/// <summary>
		/// Applies the theme's page color to the group boxes and panels that carry their own
		/// background; called from the constructor and on every theme change.
		/// </summary>
		void UpdateThemeColors() {
			Color theColor = GuiTheme.Current.GetColor(ThemeColors.PageColor);
			groupBoxSmarVoice.BackColor = theColor;
			groupBoxTacTronicActiveProg.BackColor = theColor;
			groupBoxVc.BackColor = theColor;
			panelBeeps.BackColor = theColor;
			groupBoxDelayedStartup.BackColor = theColor;
			groupBoxStartupProgram.BackColor = theColor;
			groupBoxDataLogging.BackColor = theColor;
			groupBoxWF.BackColor = theColor;
		}

		/// <summary>
		/// Written by whoever closes the dialog and read only in OnClosing.
		/// </summary>
		internal System.Windows.Forms.DialogResult DialogResult {
			get {
				return _dialogResult;
			}
			set {
				_dialogResult = value;
			}
		}
		#endregion

		#region page Voice Messages
		/// <summary>
		/// Looked up from the current patient's current node on each access rather than cached, so
		/// it always follows the node current at the time of the call.
		/// </summary>
		private IVoiceMessageProvider VoiceMessageProvider {
			get {
				return FittingUtils.CurrentPatient.GetCurrentHiNode().GetVoiceMessageProvider();
			}
		}

		/// <summary>
		/// Without voice message support the page is removed and the first remaining page selected,
		/// so the selector does not stay on a removed page. Otherwise the checkbox is synced with
		/// its handler detached, so reading the state does not write it back.
		/// </summary>
		private void InitVoiceMessagesPage() {
			if (!VoiceMessageProvider.IsVoiceMessageSupported) {
				if (featureSelector1.FeaturePages.Contains(featurePageVoiceMessages)) {
					featureSelector1.FeaturePages.Remove(featurePageVoiceMessages);
					featureSelector1.SelectedPage = featureSelector1.FeaturePages[0];
				}
			} else {
				checkBoxVoiceMessages.CheckedChanged -= checkBoxVoiceMessages_CheckedChanged;
				checkBoxVoiceMessages.Checked = VoiceMessageProvider.Enabled;
				checkBoxVoiceMessages.CheckedChanged += checkBoxVoiceMessages_CheckedChanged;
				InitVoiceMessagesPanel();
			}
		}

		/// <summary>
		/// The panel is enabled only while voice messages are on; every combo is rebuilt from the
		/// provider, which is why this runs again after the feature is toggled.
		/// </summary>
		private void InitVoiceMessagesPanel() {
			panelVoiceMessages.Enabled = checkBoxVoiceMessages.Checked;
			InitVoiceMsgLanguage();
			InitVoiceMsgSex();
			InitVoiceMsgIntensity();
			InitSoundEvents();
		}

		/// <summary>
		/// Display names come from a SortedList, so entries appear in key order; the current
		/// language is matched by CultureInfo.Name. Without a match the sentinel entry's null Value
		/// becomes the selection target.
		/// </summary>
		private void InitVoiceMsgLanguage() {
			comboBoxVoiceMsgLanguage.SelectedIndexChanged -= comboBoxVoiceMsgLanguage_SelectedIndexChanged;
			// The catalog component is fetched from the component manager by name and cast to
			// ICatalog.
			ICatalog catalog = ((IComponentManagerBase)ComponentManager.TheManager).GetComponent("Catalog", "Catalog", null, true).GetInterface("ICatalog") as ICatalog;
			System.Collections.SortedList displayLanguageSortedList = Languages.Instance.GetDisplayLanguages(catalog.GetVoiceMessageInfo().Languages);
			ListEntry voiceMsgLanguage = new ListEntry("", null);
			System.Collections.ArrayList languages = new System.Collections.ArrayList();
			foreach (string key in displayLanguageSortedList.Keys) {
				CultureInfo ci = displayLanguageSortedList[key] as CultureInfo;
				ListEntry entry = new ListEntry(key, ci);
				languages.Add(entry);
				if (ci.Name == VoiceMessageProvider.CurrentLanguage)
					voiceMsgLanguage = entry;
			}
			InitComboBox(comboBoxVoiceMsgLanguage, languages, voiceMsgLanguage.Value);
			comboBoxVoiceMsgLanguage.SelectedIndexChanged += comboBoxVoiceMsgLanguage_SelectedIndexChanged;
		}

		/// <summary>
		/// Entries show the resource text for "Sex." plus the value and keep the raw value, which
		/// is compared with the provider's current sex to pick the selection.
		/// </summary>
		private void InitVoiceMsgSex() {
			comboBoxVoiceMsgSex.SelectedIndexChanged -= comboBoxVoiceMsgSex_SelectedIndexChanged;
			ICatalog catalog = ((IComponentManagerBase)ComponentManager.TheManager).GetComponent("Catalog", "Catalog", null, true).GetInterface("ICatalog") as ICatalog;
			ListEntry voiceMsgSex = new ListEntry("", null);
			System.Collections.ArrayList sexes = new System.Collections.ArrayList();
			foreach (string val in catalog.GetVoiceMessageInfo().Sexes) {
				ListEntry entry = new ListEntry(GuiStrings.GetString("Sex." + val), val);
				sexes.Add(entry);
				if (val == VoiceMessageProvider.CurrentSex)
					voiceMsgSex = entry;
			}
			InitComboBox(comboBoxVoiceMsgSex, sexes, voiceMsgSex.Value);
			comboBoxVoiceMsgSex.SelectedIndexChanged += comboBoxVoiceMsgSex_SelectedIndexChanged;
		}
		/// <summary>
		/// Handled per side; a side with no current fitting gets its combo disabled. Each combo's
		/// Tag holds its side so the shared handler knows which side to write.
		/// </summary>
		private void InitVoiceMsgIntensity() {
			// Because this array is indexed by (int)s, a combo's position here must equal its
			// side's int value.
			ComboBox[] cbIntensity = new ComboBox[2] { comboBoxVoiceMsgIntensityLeft, comboBoxVoiceMsgIntensityRight };
			foreach (ESide side in Side.Sides) {
				Side s = (Side)side;
				if (FittingTools.GetCurrentFitting(s) != null) {
					cbIntensity[(int)s].SelectedIndexChanged -= comboBoxIntensities_SelectedIndexChanged;
					cbIntensity[(int)s].Tag = s;
					IEnumValueRange intensities = VoiceMessageProvider.GetIntensityValueRange(s);
					ListEntry curVolume = new ListEntry("", null);
					System.Collections.ArrayList volIntensityList = new System.Collections.ArrayList();
					foreach (string intensity in intensities.Values) {
						ListEntry entry = new ListEntry(GuiStrings.GetString("VoiceMessage.Intensity." + intensity), intensity);
						volIntensityList.Add(entry);
						if (intensity == GetCurrentVoiceMsgIntensity(s))
							curVolume = entry;
					}
					InitComboBox(cbIntensity[(int)s], volIntensityList, curVolume.Value);
					cbIntensity[(int)s].SelectedIndexChanged += comboBoxIntensities_SelectedIndexChanged;
				} else {
					cbIntensity[(int)s].Enabled = false;
				}
			}
		}

		/// <summary>
		/// Each selector gets its event key and its caption text; rerun after a language change.
		/// </summary>
		private void InitSoundEvents() {
			VoiceMessageSelectorBattery.Initialize("PowerManagement");
			VoiceMessageSelectorBattery.CheckBoxText = GuiStrings.GetString("Text.PowerManagement");
			VoiceMessageSelectorMicProtection.Initialize("WWReplacement");
			VoiceMessageSelectorMicProtection.CheckBoxText = GuiStrings.GetString("Text.WWReplacement");
			VoiceMessageSelectorProgID.Initialize("Prg");
			VoiceMessageSelectorProgID.CheckBoxText = GuiStrings.GetString("Text.Prg");
			VoiceMessageSelectorService.Initialize("ServiceInterval");
			VoiceMessageSelectorService.CheckBoxText = GuiStrings.GetString("Text.ServiceIntervalEvery");
		}

		/// <summary>
		/// Reads one side's intensity string from the provider; called once per listed intensity
		/// while the combo is built.
		/// </summary>
		private string GetCurrentVoiceMsgIntensity(Side side) {
			return VoiceMessageProvider.GetIntensity(side);
		}

		/// <summary>
		/// Writes one side's intensity but opens the command for Side.Both, then applies the
		/// provider's pending changes inside that command.
		/// </summary>
		private void SetCurrentVoiceMsgIntensity(Side side, string intensity) {
			using (CommonData.FacadeRoot.Command(Command.EditHiOptionsByErrors, Side.Both, true)) {
				VoiceMessageProvider.SetIntensity(side, intensity);
				VoiceMessageProvider.ApplyChanges();
			}
		}

		private void checkBoxVoiceMessages_CheckedChanged(object sender, EventArgs e) {
			using (CommonData.FacadeRoot.Command(Command.EditHiOptionsByErrors, Side.Both, true)) {
				VoiceMessageProvider.Enabled = checkBoxVoiceMessages.Checked;
				// After enabling, the provider is reset to defaults, applied with the change in its
				// command; the panel is then rebuilt from the new values.
				if (VoiceMessageProvider.Enabled)
					VoiceMessageProvider.SetToDefault();
				VoiceMessageProvider.ApplyChanges();
			}
			InitVoiceMessagesPanel();
		}

		/// <summary>
		/// The selected entry's Value is the CultureInfo built in InitVoiceMsgLanguage and only its
		/// Name is stored. The sound event selectors are re-initialised afterwards, outside the
		/// command.
		/// </summary>
		private void comboBoxVoiceMsgLanguage_SelectedIndexChanged(object sender, EventArgs e) {
			using (CommonData.FacadeRoot.Command(Command.EditHiOptionsByErrors, Side.Both, true)) {
				VoiceMessageProvider.CurrentLanguage = ((CultureInfo)((ListEntry)comboBoxVoiceMsgLanguage.SelectedItem).Value).Name;
				VoiceMessageProvider.ApplyChanges();
			}
			InitSoundEvents();
		}

		/// <summary>
		/// Stores the raw sex string of the selected entry and applies it within one command.
		/// </summary>
		private void comboBoxVoiceMsgSex_SelectedIndexChanged(object sender, EventArgs e) {
			using (CommonData.FacadeRoot.Command(Command.EditHiOptionsByErrors, Side.Both, true)) {
				VoiceMessageProvider.CurrentSex = ((ListEntry)comboBoxVoiceMsgSex.SelectedItem).Value.ToString();
				VoiceMessageProvider.ApplyChanges();
			}
		}

		/// <summary>
		/// Tag carries the side set in InitVoiceMsgIntensity; the entry's Value is the raw
		/// intensity string passed on unchanged.
		/// </summary>
		private void comboBoxIntensities_SelectedIndexChanged(object sender, EventArgs e) {
			ComboBox cb = (ComboBox)sender;
			SetCurrentVoiceMsgIntensity((Side)cb.Tag, ((ListEntry)cb.SelectedItem).Value.ToString());
		}

		#endregion

		#region page volume control
		/// <summary>
		/// Casts the feature the fitting returns for IVolumeControlA; all volume control reads and
		/// writes on this page go through it.
		/// </summary>
		IVolumeControlA GetVc(IFittingNode fitting) {
			IVolumeControlA vc = (IVolumeControlA)fitting.GetFeature(typeof(IVolumeControlA));
			return vc;
		}

		bool IsRcAvailable(IFittingNode fitting) {
			return fitting.IsFeatureAvailable(typeof(IRemoteControlA));
		}
		/// <summary>
		/// Strips the unit and parses with invariant digits, so a StepSize value of "2dB" becomes
		/// 2; anything left over that is not an integer makes Convert.ToInt32 throw.
		/// </summary>
		int GetStepSize(IVolumeControlA vc) {
			return Convert.ToInt32(vc.StepSize.Value.Replace("dB", ""), NumberFormatInfo.InvariantInfo);
		}

		/// <summary>
		/// Fills the up and down combos, the manual VC checkbox and its side tint from the current
		/// fitting. The combos show the range's top and bottom, offset plus or minus half the
		/// range, and Vc_SelectedIndexChanged turns the two choices back into range and offset.
		/// </summary>
		void InitVolumeControlPage() {
			IFittingNode fitting = FittingUtils.CurrentFitting;

			// A remote control accessory whose name equals MyPilot, compared lowercased, enables
			// the combos even when the fitting lacks its own RC feature.
			IPatientAccessories PA = AccessoriesHelper.UpdatePatientAccessoriesforCurrentHI();
			bool isMyPilotAvailable = false;
			if (PA.AllRemoteControls != null) {
				foreach (PatientAccessory patientAccesory in PA.AllRemoteControls) {
					if (patientAccesory.Name.ToLower() == "MyPilot".ToLower()) {
						isMyPilotAvailable = true;
						break;
					}
				}
			}

			// the hand control part
			if (IsRcAvailable(fitting) || HiOptionsFeatureHelper.IsManualVcAvailable(fitting) || ((HiOptionsFeatureHelper.IsVolumeToggleAAvailable(fitting) && !GuiOption.IsNathosLike || HiOptionsFeatureHelper.IsBinauralManualVcAvailableOnBothSides()) || isMyPilotAvailable)) {
				// The condition above groups as: RC, or manual VC, or (volume toggle A on a GUI
				// that is not Nathos-like, or binaural manual VC on both sides), or a MyPilot
				// accessory, since && binds tighter than || inside the parentheses.
				comboBoxVcDown.Enabled = comboBoxVcUp.Enabled = true;
				IVolumeControlA vc = GetVc(fitting);
				System.Collections.ArrayList volumeUpEntries = new System.Collections.ArrayList();
				// The 0dB choice is offered only when the fitting has no volume toggle A, so such
				// fittings can pick only nonzero steps.
				if (!HiOptionsFeatureHelper.IsVolumeToggleAAvailable(fitting))
					volumeUpEntries.Add(new ListEntry("0dB", 0));
				volumeUpEntries.Add(new ListEntry("+6dB", 6));
				volumeUpEntries.Add(new ListEntry("+10dB", 10));
				// Top of the range, offset + range/2: offset -2 with range 16 selects +6. A result
				// that is not one of the listed values leaves the combo without a selection.
				InitComboBox(comboBoxVcUp, volumeUpEntries, vc.Offset.Value + vc.Range.Value / 2);
				// Attached only after the initial selection, so opening the page writes nothing;
				// the prior detach keeps a single subscription after a reload.
				comboBoxVcUp.SelectedIndexChanged -= Vc_SelectedIndexChanged;
				comboBoxVcUp.SelectedIndexChanged += Vc_SelectedIndexChanged;
				System.Collections.ArrayList volumeDownEntries = new System.Collections.ArrayList();
				if (!HiOptionsFeatureHelper.IsVolumeToggleAAvailable(fitting))
					volumeDownEntries.Add(new ListEntry("0dB", 0));
				volumeDownEntries.Add(new ListEntry("-6dB", -6));
				volumeDownEntries.Add(new ListEntry("-10dB", -10));
				volumeDownEntries.Add(new ListEntry("-20dB", -20));
				volumeDownEntries.Add(new ListEntry("-30dB", -30));
				// Bottom of the range, offset - range/2; with offset -2 and range 16 this selects
				// -10.
				InitComboBox(comboBoxVcDown, volumeDownEntries, vc.Offset.Value - vc.Range.Value / 2);
				comboBoxVcDown.SelectedIndexChanged -= Vc_SelectedIndexChanged;
				comboBoxVcDown.SelectedIndexChanged += Vc_SelectedIndexChanged;
			} else {
				comboBoxVcDown.Enabled = comboBoxVcUp.Enabled = false;

				// Nathos-like GUIs hide the whole group when neither an RC nor a manual VC exists;
				// other GUIs only disable the combos.
				if (GuiOption.IsNathosLike && !IsRcAvailable(fitting) && !HiOptionsFeatureHelper.IsManualVcAvailable(fitting)) {
					groupBoxVolumeControl.Visible = false;
				}
			}

			// the manual volume control part
			if (HiOptionsFeatureHelper.IsManualVcAvailable(FittingUtils.CurrentFitting)) {
				// The checkbox reflects the current fitting's manual VC and is disabled when that
				// fitting has none.
				checkBoxEnableVC.Enabled = true;
				IManualVolumeControlA manualVolumeControl = HiOptionsFeatureHelper.GetManualVc(fitting);
				checkBoxEnableVC.Checked = manualVolumeControl.Enabled;
				checkBoxEnableVC.CheckedChanged -= checkBoxEnableManualVC_CheckedChanged;
				checkBoxEnableVC.CheckedChanged += checkBoxEnableManualVC_CheckedChanged;
			} else {
				checkBoxEnableVC.Enabled = false;
			}
			// Both variables move from NotSet to the first qualifying side, then to Both when the
			// second side qualifies too.
			Side sideManualVC = Side.NotSet;
			Side sideAvailable = Side.NotSet;
			foreach (ESide s in Side.Sides) {
				Side side = (Side)s;
				if (FittingUtils.GetCurrentFitting(side) != null) {
					if (sideAvailable != Side.NotSet) {
						sideAvailable = Side.Both;
					} else {
						sideAvailable = side;
					}
					if (HiOptionsFeatureHelper.IsManualVcAvailable(FittingUtils.GetCurrentFitting(side))) {
						if (sideManualVC != Side.NotSet) {
							sideManualVC = Side.Both;
						} else {
							sideManualVC = side;
						}
					}
				}
			}
			// Tints only when both sides are fitted but manual VC exists on just one: the checkbox
			// takes that side's color and the left or right side-indicator tooltip. With one
			// fitted side, or the feature on both, the default look is kept.
			if (sideManualVC != Side.Both && sideManualVC != Side.NotSet && sideAvailable == Side.Both) {
				checkBoxEnableVC.BoxTickColor = sideManualVC == Side.Left ? colorLeft : colorRight;
				checkBoxEnableVC.ForeColor = sideManualVC == Side.Left ? colorLeft : colorRight;
				string toolTipKey = sideManualVC == Side.Left ? toolTipSideIndicatorKeyLeft : toolTipSideIndicatorKeyRight;
				toolTipSideIndicator.SetToolTip(checkBoxEnableVC, GuiStrings.GetString(toolTipKey));
			}
		}

		/// <summary>
		/// Writes range, then offset, to the current fitting's volume control in one EditResp
		/// command for that fitting's side, and traces both values when all fitting actions are
		/// logged.
		/// </summary>
		void UpdateVcRange(int range, int offset) {
			using (ICommandCaller cc = CommonData.FacadeRoot.Command(ZalleRo.AppFramework.GUIResource.Command.EditResp, FittingUtils.CurrentFitting.Side, true)) {
				IVolumeControlA vc = GetVc(FittingUtils.CurrentFitting);
				vc.SetRange(range);
				vc.SetOffset(offset);
				// Tracing sits in its own try with an empty catch, so an exception from it does
				// not propagate out of this method after the values were set.
				try {
					if (GuiConfig.LogAllFittingActions) {
						List<ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.TraceParam> param = new List<ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.TraceParam>();
						param.Add(new ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.TraceParam("VolumeControlRange", new string[] { range.ToString() }));
						param.Add(new ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.TraceParam("VolumeControlOffset", new string[] { offset.ToString() }));
						ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.FALogHelper.TraceCommand(ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.TraceAction.HIOptions, this, param);
					}
				} catch {
				}
			}
		}

		/// <summary>
		/// Turns the two choices back into a centred range: offset is their midpoint and range
		/// twice the distance from it to the top. Up +10 and down -20 give offset (10 + -20)/2 = -5
		/// and range (10 - -5)*2 = 30. Every listed dB value is even, so the integer division never
		/// truncates.
		/// </summary>
		void Vc_SelectedIndexChanged(object sender, EventArgs e) {
			int upDb = (int)((ListEntry)comboBoxVcUp.SelectedItem).Value;
			int downDb = (int)((ListEntry)comboBoxVcDown.SelectedItem).Value;
			int offset = (upDb + downDb) / 2;
			int range = (upDb - offset) * 2;
			UpdateVcRange(range, offset);
		}

		/// <summary>
		/// Same command and tracing pattern as UpdateVcRange, switching the current fitting's
		/// manual VC on or off.
		/// </summary>
		private void UpdateVcEnabled(bool value) {
			using (ICommandCaller cc = CommonData.FacadeRoot.Command(ZalleRo.AppFramework.GUIResource.Command.EditResp, FittingUtils.CurrentFitting.Side, true)) {
				IManualVolumeControlA manualVolumeControl = HiOptionsFeatureHelper.GetManualVc(FittingUtils.CurrentFitting);
				manualVolumeControl.Enabled = value;
				try {
					if (GuiConfig.LogAllFittingActions) {
						List<ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.TraceParam> param = new List<ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.TraceParam>();
						param.Add(new ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.TraceParam("ManualVolumeControl", new string[] { value.ToString() }));
						ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.FALogHelper.TraceCommand(ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.TraceAction.HIOptions, this, param);
					}
				} catch {
				}
			}
		}

		/// <summary>
		/// Forwards the checkbox state; attached in InitVolumeControlPage only when the fitting has
		/// manual VC.
		/// </summary>
		void checkBoxEnableManualVC_CheckedChanged(object sender, EventArgs e) {
			UpdateVcEnabled(checkBoxEnableVC.Checked);
		}
		#endregion

		#region Beeps Page

		/// <summary>
		/// Casts the fitting's acoustic acknowledge feature; the beep page reads pitch, intensity,
		/// event classes and demo events from it.
		/// </summary>
		IAcousticAcknowledgeA GetAck(IFittingNode fitting) {
			IAcousticAcknowledgeA ack = (IAcousticAcknowledgeA)fitting.GetFeature(typeof(IAcousticAcknowledgeA));
			return ack;
		}
		bool IsAckAvailable(IFittingNode fitting) {
			return fitting.IsFeatureAvailable(typeof(IAcousticAcknowledgeA));
		}
		/// <summary>
		/// True only for a side with a current fitting that has the acknowledge feature; the out
		/// parameter always receives that side's current fitting, even when the result is false.
		/// </summary>
		bool IsFittingAvailable(Side side, out IFittingNode fitting) {
			fitting = FittingTools.GetCurrentFitting(side);
			bool available = fitting != null && IsAckAvailable(fitting);
			return available;
		}

		string GetString(string val) {
			return GuiStrings.GetString(val);
		}
		/// <summary>
		/// Builds combo entries from the pitch parameter's dynamic range: text from the resource
		/// key "Beep.Pitch." plus the value, Value the raw string later passed to SetPitch.
		/// </summary>
		System.Collections.ArrayList GetPitchValues(IAcousticAcknowledgeA ack) {
			System.Collections.ArrayList pitchValues = new System.Collections.ArrayList();
			IEnumParam pitch = ack.Pitch;
			foreach (string val in pitch.DynamicRange.Values) {
				pitchValues.Add(new ListEntry(GetString("Beep.Pitch." + val), val));
			}
			return pitchValues;
		}
		/// <summary>
		/// Same as GetPitchValues for intensity, with resource keys under "Beep.Intensity."; the
		/// raw string later goes to SetIntensity.
		/// </summary>
		System.Collections.ArrayList GetIntensityValues(IAcousticAcknowledgeA ack) {
			System.Collections.ArrayList intensityValues = new System.Collections.ArrayList();
			IEnumParam intensityRange = ack.Intensity;
			foreach (string val in intensityRange.DynamicRange.Values) {
				intensityValues.Add(new ListEntry(GetString("Beep.Intensity." + val), val));
			}
			return intensityValues;
		}

		/// <summary>
		/// Sides without a fitting or acknowledge feature get their pitch, intensity and demo
		/// controls disabled; the others are filled from the feature's current values. Every
		/// per-side control receives its side in Tag before the check, so the shared handlers can
		/// read it.
		/// </summary>
		void InitBeepPage() {
			Side sideAvailable = Side.NotSet;
			Side sidesToggleable = Side.NotSet;
			_cbPitch = new ComboBox[] { comboBoxPitchLeft, comboBoxPitchRight };
			_cbIntensity = new ComboBox[] { comboBoxIntensityLeft, combBoxIntensityRight };
			_btnDemo = new Button[] { buttonDemoBeepLeft, buttonDemoBeepRight };

			foreach (ESide s in Side.Sides) {
				Side side = (Side)s;
				IFittingNode fitting = FittingTools.GetCurrentFitting(side);
				_cbPitch[(int)side].Tag = side;
				_cbIntensity[(int)side].Tag = side;
				_btnDemo[(int)side].Tag = side;

				if ((fitting == null) || (!IsAckAvailable(fitting))) {
					_cbPitch[(int)side].Enabled = false;
					_cbIntensity[(int)side].Enabled = false;
					_btnDemo[(int)side].Enabled = false;
				} else {
					if (sideAvailable != Side.NotSet) {
						sideAvailable = Side.Both;
					} else {
						sideAvailable = side;
					}

					IAcousticAcknowledgeA ack = GetAck(fitting);
					InitComboBox(_cbPitch[(int)side], GetPitchValues(ack), ack.Pitch.Value);
					InitComboBox(_cbIntensity[(int)side], GetIntensityValues(ack), ack.Intensity.Value);
					_cbPitch[(int)side].SelectedValueChanged -= Pitch_SelectedValueChanged;
					_cbPitch[(int)side].SelectedValueChanged += Pitch_SelectedValueChanged;
					_cbIntensity[(int)side].SelectedValueChanged -= Intensity_SelectedValueChanged;
					_cbIntensity[(int)side].SelectedValueChanged += Intensity_SelectedValueChanged;
					_btnDemo[(int)side].Click -= BeepDemo_Click;
					_btnDemo[(int)side].Click += BeepDemo_Click;
				}
			}

			// Reflects whether any available side already has the user event class active.
			checkBoxConfirmationBeeps.Checked = IsConfirmationBeepEnabled();
			checkBoxConfirmationBeeps.CheckedChanged -= checkBoxConfirmationBeeps_CheckedChanged;
			checkBoxConfirmationBeeps.CheckedChanged += checkBoxConfirmationBeeps_CheckedChanged;

			// When easy beeps are not offered, the checkbox is removed and the warning beeps panel
			// takes its location so no gap remains.
			if (IsEasyBeepsVisible()) {
				checkBoxEasyBeeps.Checked = IsEasyBeepsEnabled();
				checkBoxEasyBeeps.Enabled = true;
				checkBoxEasyBeeps.CheckedChanged -= checkBoxEasyBeeps_CheckedChanged;
				checkBoxEasyBeeps.CheckedChanged += checkBoxEasyBeeps_CheckedChanged;
			} else {
				checkBoxEasyBeeps.CheckedChanged -= checkBoxEasyBeeps_CheckedChanged;
				panelWarningBeeps.Location = checkBoxEasyBeeps.Location;
				if (featurePageConfirmationBeep.Controls.Contains(checkBoxEasyBeeps)) {
					featurePageConfirmationBeep.Controls.Remove(checkBoxEasyBeeps);
				}
			}

			if (sideAvailable != Side.Both && sideAvailable != Side.NotSet && sidesToggleable == Side.Both) {
				checkBoxConfirmationBeeps.BoxTickColor = sideAvailable == Side.Left ? colorLeft : colorRight;
				checkBoxConfirmationBeeps.ForeColor = sideAvailable == Side.Left ? colorLeft : colorRight;
				string toolTipKey = sideAvailable == Side.Left ? toolTipSideIndicatorKeyLeft : toolTipSideIndicatorKeyRight;
				toolTipSideIndicator.SetToolTip(checkBoxConfirmationBeeps, GuiStrings.GetString(toolTipKey));
			}
		}

		/// <summary>
		/// True only for the listed GUI option flags, false for any other.
		/// </summary>
		public bool EnableEasyBeeps() {
			if (GuiOption.IsFlorenceArtLike || GuiOption.IsJuniorMicro || GuiOption.IsHongkong_I || GuiOption.IsAlize_I || GuiOption.IsHongkongIII || GuiOption.IsAlize_III || GuiOption.IsNairobiLike)
				return true;

			return false;
		}

		bool IsEasyBeepsVisible() {
			return IsEasyBeepsAvailable(Side.Both);
		}

		/// <summary>
		/// Returns false up front for the excluded GUI families, whatever the device reports.
		/// Otherwise true as soon as any side in s that has the acknowledge feature lists the easy
		/// beep class among the supported values; IsEasyBeepsVisible asks with Side.Both.
		/// </summary>
		bool IsEasyBeepsAvailable(Side s) {
			if ((GuiOption.IsLosAngelesLike && !GuiOption.IsLosAngelesISR && !GuiOption.IsZhara)
				|| (GuiOption.IsManilaLike && !GuiOption.IsManilaISR && !GuiOption.IsCleo)
				|| (GuiOption.IsAudeoWHSLike && !GuiOption.IsNathosLike))
				return false;

			foreach (Side side in s) {
				IFittingNode fitting = null;
				bool available = IsFittingAvailable(side, out fitting);
				if (available) {
					IAcousticAcknowledgeA ack = GetAck(fitting);
					// Supported classes come from the element range of the indexed array held as
					// the active event classes value, not from the currently active entries.
					System.Collections.ICollection SupportedEvents = ((IndexedEnumArray)ack.ActiveEventClasses.Value).ElementRange.ValueValueRange.Values;
					foreach (string value in SupportedEvents) {
						if (value == _easyBeepEvents) {
							return true;
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// True if any available side currently has the easy beep class active, so one side is
		/// enough for the checkbox to show checked.
		/// </summary>
		bool IsEasyBeepsEnabled() {
			foreach (ESide s in Side.Sides) {
				Side side = (Side)s;
				IFittingNode fitting = null;
				bool available = IsFittingAvailable(side, out fitting);
				if (available) {
					IAcousticAcknowledgeA ack = GetAck(fitting);
					IIndexedEnumArray activeEvents = (IIndexedEnumArray)ack.ActiveEventClasses.Value;
					for (int i = 0; i < activeEvents.Count; i++) {
						if (activeEvents[i].Value == _easyBeepEvents) {
							return true;
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// True if any available side currently has the user event class active; one side is enough
		/// for the confirmation beeps checkbox to show checked.
		/// </summary>
		bool IsConfirmationBeepEnabled() {
			foreach (ESide s in Side.Sides) {
				Side side = (Side)s;
				IFittingNode fitting = null;
				bool available = IsFittingAvailable(side, out fitting);
				if (available) {
					IAcousticAcknowledgeA ack = GetAck(fitting);
					IIndexedEnumArray activeEvents = (IIndexedEnumArray)ack.ActiveEventClasses.Value;
					for (int i = 0; i < activeEvents.Count; i++) {
						if (activeEvents[i].Value == _userEvents) {
							return true;
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Writes one side's beep intensity under an EditAck command for that side and traces value
		/// and side.
		/// </summary>
		void UpdateIntensity(Side side, string value) {
			using (ICommandCaller cc = CommonData.FacadeRoot.Command(ZalleRo.AppFramework.GUIResource.Command.EditAck, side, true)) {
				IAcousticAcknowledgeA ack = GetAck(FittingTools.GetCurrentFitting(side));
				ack.SetIntensity(value);
				try {
					if (GuiConfig.LogAllFittingActions) {
						List<ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.TraceParam> param = new List<ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.TraceParam>();
						param.Add(new ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.TraceParam("ConfirmationBeepIntensity", new string[] { value }));
						param.Add(new ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.TraceParam("Side", new string[] { side.ToString() }));
						ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.FALogHelper.TraceCommand(ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.TraceAction.HIOptions, this, param);
					}
				} catch {
				}
			}
		}

		/// <summary>
		/// Writes one side's beep pitch under an EditAck command for that side and traces value and
		/// side.
		/// </summary>
		void UpdatePitch(Side side, string value) {
			using (ICommandCaller cc = CommonData.FacadeRoot.Command(ZalleRo.AppFramework.GUIResource.Command.EditAck, side, true)) {
				IAcousticAcknowledgeA ack = GetAck(FittingTools.GetCurrentFitting(side));
				ack.SetPitch(value);
				try {
					if (GuiConfig.LogAllFittingActions) {
						List<ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.TraceParam> param = new List<ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.TraceParam>();
						param.Add(new ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.TraceParam("ConfirmationBeepFrequency", new string[] { value }));
						param.Add(new ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.TraceParam("Side", new string[] { side.ToString() }));
						ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.FALogHelper.TraceCommand(ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.TraceAction.HIOptions, this, param);
					}
				} catch {
				}
			}
		}

		/// <summary>
		/// Activates the side first and calls Demonstrate once for each non-null successful result,
		/// so nothing plays when activation fails. The wait cursor lasts until tracing is done.
		/// </summary>
		void DemonstateBeep(Side side, int activeEventCode) {
			using (AppCursor curs = AppCursor.Wait()) {
				FittingResult[] res = FittingTools.ActivateHI(side);
				IAcousticAcknowledgeA ack = GetAck(FittingTools.GetCurrentFitting(side));
				foreach (FittingResult r in res) {
					if (r != null && r.Success) {
						ack.Demonstrate(activeEventCode);
					}
				}
				try {
					if (GuiConfig.LogAllFittingActions) {
						List<ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.TraceParam> param = new List<ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.TraceParam>();
						param.Add(new ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.TraceParam("SideDemonstateBeep", new string[] { side.ToString() }));
						ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.FALogHelper.TraceCommand(ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.TraceAction.HIOptions, this, param);
					}
				} catch {
				}
			}
		}

		/// <summary>
		/// Tag holds the side; the entry's Value is the raw pitch string.
		/// </summary>
		void Pitch_SelectedValueChanged(object sender, EventArgs e) {
			ComboBox cb = (ComboBox)sender;
			UpdatePitch((Side)cb.Tag, ((ListEntry)cb.SelectedItem).Value.ToString());
		}
		/// <summary>
		/// After the write the side is marked touched, so the next demo and
		/// ApplyAcousticAckEqualizer recalculate that side's equalizer.
		/// </summary>
		void Intensity_SelectedValueChanged(object sender, EventArgs e) {
			ComboBox cb = (ComboBox)sender;
			UpdateIntensity((Side)cb.Tag, ((ListEntry)cb.SelectedItem).Value.ToString());
			_beepIntensityTouched[(int)(Side)cb.Tag] = true;
		}
		/// <summary>
		/// Plays every demonstration event for the side on program 1, or on the first main program
		/// when 1 is absent; with no main program it returns at once. Main programs 2 and 3, for
		/// example, give progNr 2. The equalizer is recalculated beforehand only if the side's
		/// intensity was touched, and the saved values are written back afterwards.
		/// </summary>
		void BeepDemo_Click(object sender, EventArgs e) {
			Side side = (Side)(sender as Button).Tag;
			IFittingNode fitting = FittingTools.GetCurrentFitting(side);
			ushort progNr = 1; //always use program 1 for beep demonstration
			IList<ushort> progNrs = new List<ushort>(fitting.GetProgramIDs(ProgramCategory.Main));
			if (progNrs.Count == 0)
				return;

			if (!progNrs.Contains(progNr))
				progNr = progNrs[0];

			AcousticAckEqualizerValue backupValue = ApplyAcousticAckEqualizerValue(fitting, progNr);
			IAcousticAcknowledgeA ack = GetAck(fitting);

			// Each event code goes through its own DemonstateBeep call, which activates the side
			// again before playing.
			IIntArray demoEvents = (IIntArray)ack.DemonstrationEvents.Value;
			for (int i = 0; i < demoEvents.Count; ++i) {
				DemonstateBeep(side, demoEvents[i]);
			}

			// A null backup, returned when nothing was recalculated, leaves the equalizer as it
			// is.
			SetAcousticAckEqualizerValue(fitting, progNr, backupValue);
		}

		/// <summary>
		/// Checking appends the user event class to each available side's active classes;
		/// unchecking removes every occurrence. Both paths enable the acknowledge feature and edit
		/// a copy of the current array, which SetActiveEventClasses writes back. One command covers
		/// all fitted sides.
		/// </summary>
		void checkBoxConfirmationBeeps_CheckedChanged(object sender, EventArgs e) {
			using (CommonData.FacadeRoot.Command(Command.EditAck, FittingTools.FittingSides.ToSide(), true)) {
				if (checkBoxConfirmationBeeps.Checked) {
					foreach (ESide s in Side.Sides) {
						Side side = (Side)s;
						IFittingNode fitting = null;
						bool available = IsFittingAvailable(side, out fitting);
						if (available) {
							IAcousticAcknowledgeA ack = GetAck(fitting);
							ack.Enabled = true;
							IndexedEnumArray activeEvents = new IndexedEnumArray((IIndexedEnumArray)ack.ActiveEventClasses.Value);
							// Added at index Count, which places it after the existing entries.
							activeEvents.Add(activeEvents.Count, _userEvents);
							ack.SetActiveEventClasses((IIndexedEnumArray)activeEvents);
						}
					}
				} else {
					foreach (ESide s in Side.Sides) {
						Side side = (Side)s;
						IFittingNode fitting = null;
						bool available = IsFittingAvailable(side, out fitting);
						if (available) {
							IAcousticAcknowledgeA ack = GetAck(fitting);
							ack.Enabled = true;
							IndexedEnumArray activeEvents = new IndexedEnumArray((IIndexedEnumArray)ack.ActiveEventClasses.Value);
							// i advances only when nothing was removed, so neighbouring matches
							// are all caught: [UserEvents, UserEvents, X] becomes [X] with i
							// staying 0 until X is reached.
							for (int i = 0; i < activeEvents.Count; ) {
								if (activeEvents[i].Value == _userEvents) {
									activeEvents.RemoveAt(i);
								} else {
									++i;
								}
							}
							ack.SetActiveEventClasses((IIndexedEnumArray)activeEvents);
						}
					}
				}
			}
		}

		/// <summary>
		/// Same add and remove scheme as the confirmation beeps, for the easy beep class; adding
		/// skips sides that do not list easy beeps as supported.
		/// </summary>
		void checkBoxEasyBeeps_CheckedChanged(object sender, EventArgs e) {
			using (CommonData.FacadeRoot.Command(Command.EditAck, FittingTools.FittingSides.ToSide(), true)) {
				if (checkBoxEasyBeeps.Checked) {
					foreach (ESide s in Side.Sides) {
						Side side = (Side)s;
						IFittingNode fitting = null;
						bool available = IsFittingAvailable(side, out fitting);
						if (available && IsEasyBeepsAvailable(side)) {
							IAcousticAcknowledgeA ack = GetAck(fitting);
							ack.Enabled = true;
							IndexedEnumArray activeEvents = new IndexedEnumArray((IIndexedEnumArray)ack.ActiveEventClasses.Value);
							activeEvents.Add(activeEvents.Count, _easyBeepEvents);
							ack.SetActiveEventClasses((IIndexedEnumArray)activeEvents);
						}
					}
				} else {
					foreach (ESide s in Side.Sides) {
						Side side = (Side)s;
						IFittingNode fitting = null;
						bool available = IsFittingAvailable(side, out fitting);
						if (available) {
							IAcousticAcknowledgeA ack = GetAck(fitting);
							ack.Enabled = true;
							IndexedEnumArray activeEvents = new IndexedEnumArray((IIndexedEnumArray)ack.ActiveEventClasses.Value);
							for (int i = 0; i < activeEvents.Count; ) {
								if (activeEvents[i].Value == _easyBeepEvents) {
									activeEvents.RemoveAt(i);
								} else {
									++i;
								}
							}
							ack.SetActiveEventClasses((IIndexedEnumArray)activeEvents);
						}
					}
				}
			}
		}

		/// <summary>
		/// Acts only for a touched side whose program has an equalizer: saves enabled flag, cut-off
		/// and gain correction, then lets the fitting recalculate and set the equalizer for progNr.
		/// Returns null otherwise, which SetAcousticAckEqualizerValue treats as nothing to restore.
		/// </summary>
		AcousticAckEqualizerValue ApplyAcousticAckEqualizerValue(IFittingNode fitting, ushort progNr) {
			if (_beepIntensityTouched[(int)fitting.Side]) {
				IAcousticAckEqualizerA AcousticAckEqualizer = GetAcousticAckEqualizer(fitting, progNr);
				if (AcousticAckEqualizer != null) {
					AcousticAckEqualizerValue backupValue = new AcousticAckEqualizerValue(AcousticAckEqualizer.AckEqEnabled, AcousticAckEqualizer.EQCutOffFrequency.Value, AcousticAckEqualizer.GainCorrection.Value);
					fitting.CalculateAndSetAcousticAckEqualizer(progNr);
					return backupValue;
				}
			}
			return null;
		}

		/// <summary>
		/// Restores cut-off, then gain correction, then the enabled flag; skipped for a null
		/// snapshot or a program without an equalizer.
		/// </summary>
		void SetAcousticAckEqualizerValue(IFittingNode fitting, ushort progNr, AcousticAckEqualizerValue value) {

			if (value != null) {
				IAcousticAckEqualizerA AcousticAckEqualizer = GetAcousticAckEqualizer(fitting, progNr);
				if (AcousticAckEqualizer != null) {
					AcousticAckEqualizer.SetEQCutOffFrequency(value.EQCuttOffFreq);
					AcousticAckEqualizer.SetGainCorrection(value.GainCorrection);
					AcousticAckEqualizer.AckEqEnabled = value.Enabled;
				}
			}
		}

		/// <summary>
		/// The as cast yields null when the program node does not expose the equalizer feature.
		/// </summary>
		IAcousticAckEqualizerA GetAcousticAckEqualizer(IFittingNode fitting, ushort progNr) {
			IProgramNode program = fitting.GetProgramNode(progNr);
			IAcousticAckEqualizerA AcousticAckEqualizer = ((program.GetFeature(typeof(IAcousticAckEqualizerA))) as IAcousticAckEqualizerA);
			return AcousticAckEqualizer;
		}

		/// <summary>
		/// Recalculates the equalizer on each available touched side, only while confirmation beeps
		/// are checked, using the overload without a program number.
		/// </summary>
		void ApplyAcousticAckEqualizer() {
			if (checkBoxConfirmationBeeps.Checked) {
				IFittingNode fitting;

				foreach (ESide s in Side.Sides) {
					Side side = (Side)s;
					fitting = null;
					if (IsFittingAvailable(side, out fitting)) {
						if (_beepIntensityTouched[(int)side]) {
							fitting.CalculateAndSetAcousticAckEqualizer();
						}
					}
				}
			}
		}

		/// <summary>
		/// Immutable snapshot of the three equalizer values taken before a demo; the private
		/// parameterless constructor cannot be reached from the form, leaving only the three-value
		/// one.
		/// </summary>
		private class AcousticAckEqualizerValue {
			public AcousticAckEqualizerValue(bool enabled, double eqCuttOffFreq, double gainCorrection) {
				_enabled = enabled;
				_EQCuttOffFreq = eqCuttOffFreq;
				_GainCorrection = gainCorrection;
			}

			private AcousticAckEqualizerValue() {
			}

			private bool _enabled;
			private double _EQCuttOffFreq;
			private double _GainCorrection;
			public bool Enabled { get { return _enabled; } }
			public double EQCuttOffFreq { get { return _EQCuttOffFreq; } }
			public double GainCorrection { get { return _GainCorrection; } }
		}
		#endregion

		#region Data Logging Page
		/// <summary>
		/// Fetched through the Side.Both fitting on every access rather than cached.
		/// </summary>
		IDataLoggingProvider DataLogging {
			get {
				return FittingTools.GetCurrentFitting(Side.Both).DataLoggingInterface;
			}
		}

		/// <summary>
		/// Removes the page and selects the first remaining page when data logging is unsupported;
		/// otherwise mirrors the enabled state into the checkbox and the group box, then sets up
		/// the learning radios.
		/// </summary>
		void InitDataLoggingPage() {
			if (!DataLogging.IsDataLoggingSupported) {
				if (featureSelector1.FeaturePages.Contains(featurePageDataLogging)) {
					featureSelector1.FeaturePages.Remove(featurePageDataLogging);
					featureSelector1.SelectedPage = featureSelector1.FeaturePages[0];
				}
			} else {
				bool isInit = false;
				groupBoxDataLogging.Text = GuiOption.StringAutoPilotPrograms;
				checkBoxDataLogging.Checked = DataLogging.Enabled;
				groupBoxDataLogging.Enabled = DataLogging.Enabled;
				if (!isInit) {
					checkBoxDataLogging.CheckedChanged -= checkBoxDataLogging_CheckedChanged;
					checkBoxDataLogging.CheckedChanged += checkBoxDataLogging_CheckedChanged;
					isInit = true;
				}
				InitUserPreferenceLearning();
			}
		}

		/// <summary>
		/// Hides the learning group when learning is unsupported. While logging is on, both radios
		/// mirror LearningEnabled with the learning handler detached; only that radio has a
		/// handler, so its Checked value alone reaches UpdateUserPreferenceLearning.
		/// </summary>
		private void InitUserPreferenceLearning() {
			if (DataLogging.IsLearningSupported) {
				if (DataLogging.Enabled) {
					radioButtonUserPrefLearning.CheckedChanged -= radioButtonUserPrefLearning_CheckedChanged;
					radioButtonUserPrefLearning.Checked = DataLogging.LearningEnabled;
					radioButtonUserPrefTuning.Checked = !DataLogging.LearningEnabled;
					radioButtonUserPrefLearning.CheckedChanged += radioButtonUserPrefLearning_CheckedChanged;
				}
			} else {
				groupBoxDataLogging.Visible = false;
			}
		}

		/// <summary>
		/// resets learning to previous value or to default
		/// </summary>
		void BackupRestoreLearningEnabled(bool value) {
			// Called before Enabled changes: switching off stores the current learning flag;
			// switching on restores it, or the range default when nothing was stored. InitControls
			// does not clear the backup, so it outlives a reload.
			if (!value) {
				_learningEnabledBackup = DataLogging.LearningEnabled;
			} else {
				if (_learningEnabledBackup.HasValue) {
					DataLogging.LearningEnabled = _learningEnabledBackup.Value;
				} else if (DataLogging.LearningEnabledRange != null) {
					DataLogging.LearningEnabled = DataLogging.LearningEnabledRange.DefaultValue;
				}
			}
		}

		/// <summary>
		/// Inside the command the learning flag is backed up or restored first, then Enabled is set
		/// from the checkbox and mirrored to the group box; the learning radios are refreshed after
		/// the command has closed.
		/// </summary>
		private void UpdateDataLoggingEnabled(bool value) {
			using (ICommandCaller cc = CommonData.FacadeRoot.Command(Command.EditHiDataLogging, Side.Both, true)) {
				BackupRestoreLearningEnabled(value);
				DataLogging.Enabled = checkBoxDataLogging.Checked;
				groupBoxDataLogging.Enabled = DataLogging.Enabled;

				try {
					if (GuiConfig.LogAllFittingActions) {
						List<ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.TraceParam> param = new List<ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.TraceParam>();
						param.Add(new ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.TraceParam("DataLoggingEnabled", new string[] { value.ToString() }));
						ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.FALogHelper.TraceCommand(ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.TraceAction.HIOptions, this, param);
					}
				} catch {
				}
			}
			InitUserPreferenceLearning();
		}

		/// <summary>
		/// Returns early without changes when learning is unsupported; the using block still
		/// disposes the command.
		/// </summary>
		private void UpdateUserPreferenceLearning(bool value) {
			using (ICommandCaller cc = CommonData.FacadeRoot.Command(Command.EditHiDataLogging, Side.Both, true)) {
				if (!DataLogging.IsLearningSupported) {
					return;
				}
				DataLogging.LearningEnabled = value;
				try {
					if (GuiConfig.LogAllFittingActions) {
						List<ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.TraceParam> param = new List<ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.TraceParam>();
						param.Add(new ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.TraceParam("DataLoggingLearningEnabled", new string[] { value.ToString() }));
						ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.FALogHelper.TraceCommand(ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.TraceAction.HIOptions, this, param);
					}
				} catch {
				}
			}
		}

		void checkBoxDataLogging_CheckedChanged(object sender, EventArgs e) {
			UpdateDataLoggingEnabled(checkBoxDataLogging.Checked);
		}
		void radioButtonUserPrefLearning_CheckedChanged(object sender, EventArgs e) {
			UpdateUserPreferenceLearning(radioButtonUserPrefLearning.Checked);
		}
		#endregion

		#region Page Program Toggle
		/// <summary>
		/// Two layouts share the manual controls page. With volume toggle A or binaural manual VC,
		/// the enable checkboxes are hidden and three radios choose off, volume control or program
		/// toggle for the push button. Otherwise the program toggle checkbox drives the feature,
		/// and with manual toggle on neither side that part is disabled and the method returns
		/// early.
		/// </summary>
		void InitProgramTogglePage() {
			IFittingNode fitting = FittingTools.GetCurrentFitting(Side.Both);
			labelVCBinaural.Enabled = false;
			if (HiOptionsFeatureHelper.IsVolumeToggleAAvailable(fitting) || HiOptionsFeatureHelper.IsBinauralManualVcAvailable(fitting)) {
				checkBoxEnableVC.Enabled = false;
				checkBoxEnableVC.Visible = false;
				checkBoxEnableProgramToggle.Enabled = false;
				checkBoxEnableProgramToggle.Visible = false;
				if (HiOptionsFeatureHelper.IsBinauralManualVcAvailable(fitting)) {
					pictureBoxPBVC.Visible = false;
					label1TactronicVcPicture.Visible = false;
					labelVCBinaural.Visible = true;
					// Stacks the binaural label, label1 and the VC group downward from top 20 with
					// 5 pixel gaps, then sizes the outer group to its content plus 10; a 30 pixel
					// label puts label1 at 20 + 30 + 5 = 55.
					labelVCBinaural.Top = 20;
					// A missing quick sync VC setting counts as enabled, so no information icon is
					// shown.
					ShowQuickSyncVCWarning(WirelessOneTouch.SynchVC == null || WirelessOneTouch.SynchVC.Value);
					label1.Top = labelVCBinaural.Top + labelVCBinaural.Height + 5;
					groupBoxVc.Top = label1.Top + label1.Height;
					groupBoxVolumeControl.Height = groupBoxVc.Top + groupBoxVc.Height + 10;

					radioButtonPBOff.Enabled = true;
					radioButtonPBOff.Visible = true;
					// The volume control radio stays visible but can be chosen only when binaural
					// manual VC exists on both sides.
					if (HiOptionsFeatureHelper.IsBinauralManualVcAvailableOnBothSides()) {
						radioButtonPBVolumeControl.Enabled = true;
						radioButtonPBVolumeControl.Visible = true;
					} else {
						radioButtonPBVolumeControl.Enabled = false;
						radioButtonPBVolumeControl.Visible = true;
					}
					radioButtonPBProgramToggle.Enabled = true;
					radioButtonPBProgramToggle.Visible = true;
				} else {
					groupBoxVolumeControl.Text = GuiStrings.GetString(_pushButtonVolumeControlRCOnlyKey);
					// Moves the volume group down by the picture height plus the picture's offset
					// from the caption label plus 5.
					int delta = pictureBoxPBVC.Height + (pictureBoxPBVC.Top - label1TactronicVcPicture.Top) + 5;
					groupBoxVolumeControl.Top = groupBoxVolumeControl.Top + delta;
					pictureBoxPBVC.Visible = true;
					pictureBoxPBVC.Enabled = false;
					label1TactronicVcPicture.Visible = true;
					pictureBoxPBVC.BackgroundImage = GuiTools.GetImage("ImagesMisc.PushButtonVolumeControlRangeDisabled.jpg");
					radioButtonPBOff.Enabled = true;
					radioButtonPBOff.Visible = true;
					radioButtonPBVolumeControl.Enabled = true;
					radioButtonPBVolumeControl.Visible = true;
					radioButtonPBProgramToggle.Enabled = true;
					radioButtonPBProgramToggle.Visible = true;
				}
				// Moves the active programs group and label down, and grows the outer group, by
				// three radio spacings less the hidden checkbox height; radios 25 apart and a 20
				// pixel checkbox give 75 - 20 = 55.
				int delta2 = (radioButtonPBVolumeControl.Top - radioButtonPBOff.Top) * 3 - checkBoxEnableProgramToggle.Height;
				groupBoxTacTronicActiveProg.Top = groupBoxTacTronicActiveProg.Top + delta2;
				labelActiveProgs.Top = labelActiveProgs.Top + delta2;
				groupBoxTacTronic.Height = groupBoxTacTronic.Height + delta2;
				// Chooses the radio from the feature states: VC on and toggle off selects volume
				// control, toggle on and VC off selects program toggle, both off selects off, both
				// on selects program toggle. A missing feature counts as off. The radio handlers
				// attached in InitializeComponent are live here, so the choice runs through them.
				IManualToggleA manualToggle = HiOptionsFeatureHelper.GetManualToggleA(fitting);
				if (HiOptionsFeatureHelper.IsBinauralManualVcAvailable(fitting)) {
					IManualVolumeControlB volumeControlB = HiOptionsFeatureHelper.GetBinauralManualVc(fitting);
					if (volumeControlB != null && volumeControlB.Enabled && (manualToggle == null || !manualToggle.Enabled)) {
						radioButtonPBVolumeControl.Checked = true;
					} else if ((volumeControlB == null || !volumeControlB.Enabled) && manualToggle != null && manualToggle.Enabled) {
						radioButtonPBProgramToggle.Checked = true;
					} else if ((volumeControlB == null || !volumeControlB.Enabled) && (manualToggle == null || !manualToggle.Enabled)) {
						radioButtonPBOff.Checked = true;
					} else {
						radioButtonPBProgramToggle.Checked = true;
					}
				} else {
					IVolumeToggleA vc = HiOptionsFeatureHelper.GetVolumeToggleA(fitting);
					if (vc != null && vc.Enabled && (manualToggle == null || !manualToggle.Enabled)) {
						radioButtonPBVolumeControl.Checked = true;
					} else if ((vc == null || !vc.Enabled) && manualToggle != null && manualToggle.Enabled) {
						radioButtonPBProgramToggle.Checked = true;
					} else if ((vc == null || !vc.Enabled) && (manualToggle == null || !manualToggle.Enabled)) {
						radioButtonPBOff.Checked = true;
					} else {
						radioButtonPBProgramToggle.Checked = true;
					}
				}
			} else {
				if (_programMgr.HasManualToggle == Side.NotSet) {
					groupBoxTacTronicActiveProg.Enabled = false;
					checkBoxEnableProgramToggle.Enabled = false;
					return;
				} else {
					checkBoxEnableProgramToggle.Enabled = true;
					groupBoxTacTronicActiveProg.Enabled = true;
				}

				// Checked when the sides with program toggle enabled include the fitting's side.
				checkBoxEnableProgramToggle.Checked = _programMgr.GetProgramToggleEnabled().Contains(fitting.Side);
				checkBoxEnableProgramToggle.CheckedChanged -= checkBoxEnableProgramToggle_CheckedChanged;
				checkBoxEnableProgramToggle.CheckedChanged += checkBoxEnableProgramToggle_CheckedChanged;
				// Enables or greys the active program list to match the checkbox.
				UpdateGroupBoxActivePrograms();
			}
			// Reached by both layouts, but not after the early return above.
			InitActivePrograms(fitting);

			Side sideAvailable = Side.NotSet;
			// sideAvailable2 collects fitted sides and sideAvailable the sides with the relevant
			// feature; tinting needs two fitted sides and the feature on just one.
			Side sideAvailable2 = Side.NotSet;

			foreach (ESide s in Side.Sides) {
				Side side = (Side)s;
				if (FittingUtils.GetCurrentFitting(side) != null) {
					if (sideAvailable2 != Side.NotSet) {
						sideAvailable2 = Side.Both;
					} else {
						sideAvailable2 = side;
					}
				}
			}

			if (HiOptionsFeatureHelper.IsVolumeToggleAAvailable(fitting)) {
				foreach (ESide s in Side.Sides) {
					Side side = (Side)s;
					IFittingNode fittingTemp = FittingUtils.GetCurrentFitting(side);
					if (fittingTemp != null && HiOptionsFeatureHelper.IsVolumeToggleAAvailable(FittingUtils.GetCurrentFitting(side))) {
						if (sideAvailable != Side.NotSet) {
							sideAvailable = Side.Both;
						} else {
							sideAvailable = side;
						}
					}
				}
				if (sideAvailable != Side.Both && sideAvailable != Side.NotSet && sideAvailable2 == Side.Both) {
					radioButtonPBOff.ForeColor = sideAvailable == Side.Left ? colorLeft : colorRight;
					radioButtonPBOff.BoxTickColor = sideAvailable == Side.Left ? colorLeft : colorRight;
					radioButtonPBProgramToggle.ForeColor = sideAvailable == Side.Left ? colorLeft : colorRight;
					radioButtonPBProgramToggle.BoxTickColor = sideAvailable == Side.Left ? colorLeft : colorRight;
					radioButtonPBVolumeControl.ForeColor = sideAvailable == Side.Left ? colorLeft : colorRight;
					radioButtonPBVolumeControl.BoxTickColor = sideAvailable == Side.Left ? colorLeft : colorRight;
					string toolTipKey = sideAvailable == Side.Left ? toolTipSideIndicatorKeyLeft : toolTipSideIndicatorKeyRight;
					toolTipSideIndicator.SetToolTip(radioButtonPBOff, GuiStrings.GetString(toolTipKey));
					toolTipSideIndicator.SetToolTip(radioButtonPBProgramToggle, GuiStrings.GetString(toolTipKey));
					toolTipSideIndicator.SetToolTip(radioButtonPBVolumeControl, GuiStrings.GetString(toolTipKey));
				}
			} else {
				// Without volume toggle A the tint follows the manual toggle sides, narrowed to
				// the program toggle sides when manual toggle is on both but program toggle is
				// not.
				sideAvailable = _programMgr.HasManualToggle;

				if (sideAvailable == Side.Both && _programMgr.HasProgramToggle != Side.Both) {
					sideAvailable = _programMgr.HasProgramToggle;
				}

				if (sideAvailable != Side.Both && sideAvailable != Side.NotSet && sideAvailable2 == Side.Both) {
					checkBoxEnableProgramToggle.BoxTickColor = sideAvailable == Side.Left ? colorLeft : colorRight;
					checkBoxEnableProgramToggle.ForeColor = sideAvailable == Side.Left ? colorLeft : colorRight;
					string toolTipKey = sideAvailable == Side.Left ? toolTipSideIndicatorKeyLeft : toolTipSideIndicatorKeyRight;
					toolTipSideIndicator.SetToolTip(checkBoxEnableProgramToggle, GuiStrings.GetString(toolTipKey));
				}
			}
		}

		/// <summary>
		/// Shows the information icon on the binaural label while quick sync for VC is off and
		/// clears it otherwise; the wireless VC handler calls it too.
		/// </summary>
		private void ShowQuickSyncVCWarning(bool quickSyncForVCEnabled) {
			if (!quickSyncForVCEnabled) {
				labelVCBinaural.Image = ZalleRo.AppPlatform.Gui.Images.GetImage(24, ZalleRo.AppPlatform.Gui.Images.Names.InformationIcon1);
				labelVCBinaural.ImageAlign = ContentAlignment.MiddleLeft;
			} else {
				labelVCBinaural.Image = null;
			}
		}

		/// <summary>
		/// Clears the list and rebuilds it only when the fitting's side has program toggle; the
		/// handler is detached during the build so adding items writes nothing.
		/// </summary>
		void InitActivePrograms(IFittingNode fitting) {
			multiCheckActiveProgs.Items.Clear();
			if (_programMgr.HasProgramToggle.Contains(fitting.Side)) {
				multiCheckActiveProgs.CheckChanged -= ToggleSelected;
				AddMultiCheckActiveProgsItems();
				multiCheckActiveProgs.CheckChanged += ToggleSelected;
			}
		}

		/// <summary>
		/// Rebuilds the list from the program manager and immediately writes the box states back
		/// through ApplyActivePrograms; called after the startup program changes, so the new
		/// startup program's box is the disabled one.
		/// </summary>
		void UpdateActivePrograms() {
			IFittingNode fitting = FittingTools.GetCurrentFitting(Side.Both);

			if (fitting == null || _programMgr.HasProgramToggle == Side.NotSet) {
				return;
			}
			multiCheckActiveProgs.Items.Clear();
			multiCheckActiveProgs.CheckChanged -= ToggleSelected;
			AddMultiCheckActiveProgsItems();
			ApplyActivePrograms();
			multiCheckActiveProgs.CheckChanged += ToggleSelected;
		}

		/// <summary>
		/// Adds one box per slot P1 to P6 holding an autopilot, mute or typed program, numbered 0,
		/// 1, 2 in that order, then a final mute entry. If only P1, P2 and P4 qualify they get 0,
		/// 1, 2 and the mute entry 3. The startup program's box is disabled so it cannot be changed
		/// here.
		/// </summary>
		private void AddMultiCheckActiveProgsItems() {
			CheckBox checkBox;
			int index = 0;
			// Program id of the startup program, compared with each item to find the box to
			// disable.
			ushort sIUP = _programMgr.GetProgramItem(_programMgr.StartUpProgram).ProgramId;

			foreach (ProgramSelectorID pID in new ProgramSelectorID[] { ProgramSelectorID.P1, ProgramSelectorID.P2, ProgramSelectorID.P3, ProgramSelectorID.P4, ProgramSelectorID.P5, ProgramSelectorID.P6 }) {
				IProgramItem programItem = _programMgr.GetProgramItem(pID);
				if (programItem != null && (programItem.IsAutoPilotProgram || programItem.IsMuteProgram ||
					programItem.Type != (ProgramTypeBaseType)ProgramTypeBaseType.Undefined)) {
					checkBox = multiCheckActiveProgs.AddItem(GuiStrings.GetString(programItem), index);
					checkBox.Checked = _programMgr.IsProgramToggleSelected(pID);
					checkBox.Enabled = (programItem.ProgramId != sIUP);
					++index;
				}
			}

			// The extra mute entry comes last, where SetToProgramToggle reads it as the final
			// item.
			checkBox = multiCheckActiveProgs.AddItem(GuiStrings.GetString("ProgramType.Mute"), index);
			checkBox.Checked = _programMgr.LastMuteInToggle;
			checkBox.Enabled = true;
		}

		/// <summary>
		/// Writes the list to the program manager under an EditProgram command, only when some side
		/// has program toggle.
		/// </summary>
		private void ApplyActivePrograms() {
			if (_programMgr.HasProgramToggle != Side.NotSet) {
				using (CommonData.FacadeRoot.Command(Command.EditProgram, Side.Both, true)) {
					SetToProgramToggle();
				}
			}
		}

		/// <summary>
		/// Finds the box whose Tag equals index, the number passed to AddItem, and reports whether
		/// it is checked; false when no box carries that Tag.
		/// </summary>
		private bool IsChecked(int index) {
			foreach (object item in multiCheckActiveProgs.Items) {
				CheckBox checkBox = item as CheckBox;
				if ((int)checkBox.Tag == index && checkBox.Checked) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Walks P1 to P6 with the same filter and counter as AddMultiCheckActiveProgsItems, so the
		/// n-th qualifying program reads box n; existing slots that do not qualify are switched
		/// off. The mute flag comes from the last box and ApplyChanges runs once after the loop.
		/// </summary>
		private void SetToProgramToggle() {
			int index = 0;

			foreach (ProgramSelectorID pID in new ProgramSelectorID[] { ProgramSelectorID.P1, ProgramSelectorID.P2, ProgramSelectorID.P3, ProgramSelectorID.P4, ProgramSelectorID.P5, ProgramSelectorID.P6 }) {
				IProgramItem programItem = _programMgr.GetProgramItem(pID);
				if (programItem != null) {
					if (programItem.IsAutoPilotProgram || programItem.IsMuteProgram ||
						programItem.Type != (ProgramTypeBaseType)ProgramTypeBaseType.Undefined) {
						_programMgr.SetProgramToggle(pID, IsChecked(index));
						++index;
					} else {
						_programMgr.SetProgramToggle(pID, false);
					}
				}

				_programMgr.LastMuteInToggle = IsChecked(multiCheckActiveProgs.Items.Count - 1);
			}
			_programMgr.ApplyChanges();
		}

		/// <summary>
		/// After a box changes, the list is written and the startup combo rebuilt from the
		/// manager's possible startup items. The trace records the box text and looks up its
		/// checked state by the box's TabIndex.
		/// </summary>
		private void ToggleSelected(object sender, System.Windows.Forms.ControlEventArgs e) {
			ApplyActivePrograms();
			UpdateStartUpProgram();

			try {
				if (GuiConfig.LogAllFittingActions) {
					List<ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.TraceParam> param = new List<ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.TraceParam>();
					param.Add(new ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.TraceParam("ActiveProgram", new string[] { e.Control.Text }));
					param.Add(new ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.TraceParam("IsChecked", new string[] { IsChecked(e.Control.TabIndex).ToString() }));
					ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.FALogHelper.TraceCommand(ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.TraceAction.HIOptions, (System.Windows.Forms.Control)sender, param);
				}
			} catch {
			}
		}

		/// <summary>
		/// Acts only when the fitting's side has program toggle: sets the enabled flag under an
		/// EditProgram command, then rebuilds the list and the startup combo outside it.
		/// </summary>
		private void UpdateProgramToggleEnabled(bool value) {
			IFittingNode fitting = FittingTools.GetCurrentFitting(Side.Both);
			if (fitting != null && _programMgr.HasProgramToggle.Contains(fitting.Side)) {
				using (ICommandCaller cc = CommonData.FacadeRoot.Command(Command.EditProgram, Side.Both, true)) {
					_programMgr.SetProgramToggleEnabled(value);
					_programMgr.ApplyChanges();
					try {
						if (GuiConfig.LogAllFittingActions) {
							List<ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.TraceParam> param = new List<ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.TraceParam>();
							param.Add(new ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.TraceParam("TacTronicSwitchEnabled", new string[] { value.ToString() }));
							ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.FALogHelper.TraceCommand(ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.TraceAction.HIOptions, this, param);
						}
					} catch {
					}
				}

				multiCheckActiveProgs.Items.Clear();
				multiCheckActiveProgs.CheckChanged -= ToggleSelected;
				AddMultiCheckActiveProgsItems();
				multiCheckActiveProgs.CheckChanged += ToggleSelected;

				UpdateStartUpProgram();
			}
		}

		/// <summary>
		/// Enables the active program group exactly while the program toggle checkbox is checked.
		/// </summary>
		private void UpdateGroupBoxActivePrograms() {
			groupBoxTacTronicActiveProg.Enabled = checkBoxEnableProgramToggle.Checked;
		}

		/// <summary>
		/// Writes the flag first, then enables or greys the list to match.
		/// </summary>
		void checkBoxEnableProgramToggle_CheckedChanged(object sender, EventArgs e) {
			UpdateProgramToggleEnabled(checkBoxEnableProgramToggle.Checked);
			UpdateGroupBoxActivePrograms();
		}

		#endregion

		#region page Startup
		/// <summary>
		/// Offers autopilot programs unconditionally and other programs only when their type is
		/// defined and their input selector, if present, reports no direction found in the literal.
		/// The test is a substring check on that literal, so "left" matches. Untyped programs that
		/// are not autopilot are left out.
		/// </summary>
		System.Collections.ArrayList GetStartUpPrograms(IFittingNode fitting) {
			System.Collections.ArrayList startupPrograms = new System.Collections.ArrayList();
			foreach (IProgramItem programItem in _programMgr.GetPossibleStartUpItems()) {
				if (programItem.IsAutoPilotProgram || programItem.Type != (ProgramTypeBaseType)ProgramTypeBaseType.Undefined) {
					if (!programItem.IsAutoPilotProgram) {
						IProgramNode programNode = GetSelectedProgram(programItem);
						IInputSelectorWrap inputSelectorWrap = FeatureTools.GetFeature(programNode, typeof(IInputSelector)) as IInputSelectorWrap;
						bool hasBeamFormer = false;
						if (inputSelectorWrap != null) {
							string[] directions = inputSelectorWrap.GetPossibleBeamFormerDirections();
							foreach (string s in directions) {
								if ("right,left,back".Contains(s))
									hasBeamFormer = true;
							}
						}
						if (!hasBeamFormer)
							startupPrograms.Add(new ListEntry(GuiStrings.GetString(programItem), programItem));
					} else {
						startupPrograms.Add(new ListEntry(GuiStrings.GetString(programItem), programItem));
					}
				}
			}
			return startupPrograms;
		}

		/// <summary>
		/// Returns the current fitting's program node for the item's id, or null for a null item.
		/// </summary>
		private ZalleRo.AppPlatform.Facade.IProgramNode GetSelectedProgram(IProgramItem programItem) {
			if (programItem != null) {
				return FittingUtils.CurrentFitting.GetProgramNode(programItem.ProgramId);
			} else {
				return null;
			}
		}

		/// <summary>
		/// Tag keeps the raw timing string that StartUpDelay_CheckedChanged writes back; the
		/// caption comes from GuiOption.
		/// </summary>
		void InitRadio(int index, string tag, string val) {
			_radios[index].Tag = tag;
			_radios[index].Checked = (tag == val);
			_radios[index].Text = GuiOption.GetStringStartUpDelay(tag);
			_radios[index].CheckedChanged -= StartUpDelay_CheckedChanged;
			_radios[index].CheckedChanged += StartUpDelay_CheckedChanged;
		}

		/// <summary>
		/// Timing values map to fixed radios, fast to 0, moderate to 1, slow to 2; other values are
		/// ignored, so a radio with no value in the range keeps whatever caption and state it had.
		/// Both groups are disabled when there is no Side.Both fitting.
		/// </summary>
		void InitStartUpPage() {
			_radios = new RadioButton[3] { radioButtonNoDelay, radioButtonShortDelay, radioButtonLongDelay };
			bool enabled = false;
			IFittingNode fitting = FittingTools.GetCurrentFitting(Side.Both);
			if (fitting != null) {
				enabled = true;
				String val = _programMgr.AcousticIntroTiming;
				string[] range = _programMgr.AcousticIntroTimingRange;
				for (int i = 0; i < range.Length; i++) {
					switch (range[i]) {
						case "fast":
							InitRadio(0, range[i], val);
							break;
						case "moderate":
							InitRadio(1, range[i], val);
							break;
						case "slow":
							InitRadio(2, range[i], val);
							break;
						default:
							break;
					}
				}

				// The startup combo is filled only while it is still empty; later refreshes go
				// through UpdateStartUpProgram.
				if (comboBoxStartUp.Items.Count == 0) {
					System.Collections.ArrayList startupPrograms = GetStartUpPrograms(fitting);
					IProgramItem selectedProgram = _programMgr.GetProgramItem(_programMgr.StartUpProgram);
					InitComboBox(comboBoxStartUp, startupPrograms, selectedProgram);
					comboBoxStartUp.SelectedIndexChanged += comboBoxStartUp_SelectedIndexChanged;
					if (comboBoxStartUp.SelectedItem == null || selectedProgram.Equals(comboBoxStartUp.SelectedItem)) {
						if (startupPrograms != null && startupPrograms.Count > 0)
							comboBoxStartUp.SelectedItem = startupPrograms[0];
						//setting the selecter will raise event and update startup program
					}
				}
			}
			groupBoxDelayedStartup.Enabled = enabled;
			groupBoxStartupProgram.Enabled = enabled;
		}

		/// <summary>
		/// Rebuilds the startup combo with its handler detached so refilling writes nothing; only
		/// the fallback selection below, made after the handler is attached again, can change the
		/// startup program.
		/// </summary>
		public void UpdateStartUpProgram() {
			IFittingNode fitting = FittingTools.GetCurrentFitting(Side.Both);
			System.Collections.ArrayList startupPrograms = GetStartUpPrograms(fitting);
			IProgramItem selectedProgram = _programMgr.GetProgramItem(_programMgr.StartUpProgram);
			comboBoxStartUp.SelectedIndexChanged -= comboBoxStartUp_SelectedIndexChanged;
			InitComboBox(comboBoxStartUp, startupPrograms, selectedProgram);
			comboBoxStartUp.SelectedIndexChanged += comboBoxStartUp_SelectedIndexChanged;
			if (comboBoxStartUp.SelectedItem == null || selectedProgram.Equals(comboBoxStartUp.SelectedItem)) {
				if (startupPrograms != null && startupPrograms.Count > 0)
					comboBoxStartUp.SelectedItem = startupPrograms[0];
				//setting the selecter will raise event and update startup program
			}
		}

		/// <summary>
		/// Stores the timing string under an EditStartUp command and applies it, provided a
		/// Side.Both fitting exists; tracing as elsewhere.
		/// </summary>
		public void UpdateStartUpDelay(String value) {
			using (ICommandCaller cc = CommonData.FacadeRoot.Command(Command.EditStartUp, Side.Both, true)) {
				IFittingNode fitting = FittingTools.GetCurrentFitting(Side.Both);
				if (fitting != null) {
					_programMgr.AcousticIntroTiming = value;
					_programMgr.ApplyChanges();
					try {
						if (GuiConfig.LogAllFittingActions) {
							List<ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.TraceParam> param = new List<ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.TraceParam>();
							param.Add(new ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.TraceParam("DelayedStartup", new string[] { value }));
							ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.FALogHelper.TraceCommand(ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.TraceAction.HIOptions, this, param);
						}
					} catch {
					}
				}
			}
		}

		/// <summary>
		/// Stores the item's program selector as the startup program under an EditStartUp command
		/// and traces the program name.
		/// </summary>
		public void UpdateStartUpProgram(IProgramItem programItem) {
			using (ICommandCaller cc = CommonData.FacadeRoot.Command(Command.EditStartUp, Side.Both, true)) {
				IFittingNode fitting = FittingTools.GetCurrentFitting(Side.Both);
				if (fitting != null) {
					_programMgr.StartUpProgram = programItem.ProgramSelector;
					_programMgr.ApplyChanges();
					try {
						if (GuiConfig.LogAllFittingActions) {
							List<ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.TraceParam> param = new List<ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.TraceParam>();
							param.Add(new ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.TraceParam("StartupProgram", new string[] { ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.FALogHelper.GetProgramName(programItem) }));
							ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.FALogHelper.TraceCommand(ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.TraceAction.HIOptions, this, param);
						}
					} catch {
					}
				}
			}
		}

		/// <summary>
		/// Tag is the timing string stored by InitRadio.
		/// </summary>
		void StartUpDelay_CheckedChanged(object sender, System.EventArgs e) {
			UpdateStartUpDelay((sender as RadioButton).Tag as String);
		}

		/// <summary>
		/// Entries with a null Value are skipped; otherwise the startup program is stored, then the
		/// active program list is rebuilt and written back.
		/// </summary>
		void comboBoxStartUp_SelectedIndexChanged(object sender, EventArgs e) {
			if (((ListEntry)comboBoxStartUp.SelectedItem).Value != null) {
				UpdateStartUpProgram((IProgramItem)((ListEntry)comboBoxStartUp.SelectedItem).Value);
				UpdateActivePrograms();
			}
		}

		#endregion

		#region Bass boost Page
		/// <summary>
		/// The page stays only when a fitted side has extended range; the checkbox mirrors the
		/// Side.Both fitting's ExtendedRangeEnabled, set with its handler detached. sideAvailable
		/// becomes Both, Left or Right from the first matching test, and tinting follows the
		/// one-of-two-fitted-sides rule.
		/// </summary>
		void InitBassBoostPage() {
			Side sideAvailable = Side.NotSet;
			Side sideAvailable2 = Side.NotSet;
			// Indexed by the side's int value; a side without a fitting stays null.
			IFittingNode[] fittingNodes = new IFittingNode[Side.Sides.Length];
			foreach (ESide s in Side.Sides) {
				Side side = (Side)s;
				fittingNodes[(int)side] = FittingUtils.CurrentPatient.GetCurrentFitting(side);
				if (fittingNodes[(int)side] != null) {
					if (sideAvailable2 != Side.NotSet) {
						sideAvailable2 = Side.Both;
					} else {
						sideAvailable2 = side;
					}
				}
			}

			bool extendedRangeAvailable = false;
			if ((fittingNodes[Side.Left] != null) && (fittingNodes[Side.Right] != null) && fittingNodes[Side.Left].HasExtendedRange && fittingNodes[Side.Right].HasExtendedRange) {
				extendedRangeAvailable = true;
				sideAvailable = Side.Both;
			} else if ((fittingNodes[Side.Left] != null) && fittingNodes[Side.Left].HasExtendedRange) {
				extendedRangeAvailable = true;
				sideAvailable = Side.Left;
			} else if ((fittingNodes[Side.Right] != null) && fittingNodes[Side.Right].HasExtendedRange) {
				extendedRangeAvailable = true;
				sideAvailable = Side.Right;
			}

			if (!extendedRangeAvailable) {
				if (featureSelector1.FeaturePages.Contains(featurePageBassBoost)) {
					featureSelector1.FeaturePages.Remove(featurePageBassBoost);
				}
			} else {
				this.checkBoxExtendedRange.CheckedChanged -= new System.EventHandler(this.checkBoxExtendedRange_CheckedChanged);
				this.checkBoxExtendedRange.Checked = FittingUtils.CurrentPatient.GetCurrentFitting(Side.Both).ExtendedRangeEnabled;
				this.checkBoxExtendedRange.CheckedChanged += new System.EventHandler(this.checkBoxExtendedRange_CheckedChanged);
			}

			// Starting state, compared against in the checkbox handler and in OnClosing; recorded
			// even when the page was removed.
			_wasInExtendedRange = checkBoxExtendedRange.Checked;
			if (sideAvailable != Side.Both && sideAvailable != Side.NotSet && sideAvailable2 == Side.Both) {
				checkBoxExtendedRange.BoxTickColor = sideAvailable == Side.Left ? colorLeft : colorRight;
				checkBoxExtendedRange.ForeColor = sideAvailable == Side.Left ? colorLeft : colorRight;
				string toolTipKey = sideAvailable == Side.Left ? toolTipSideIndicatorKeyLeft : toolTipSideIndicatorKeyRight;
				toolTipSideIndicator.SetToolTip(checkBoxExtendedRange, GuiStrings.GetString(toolTipKey));
			}
		}

		/// <summary>
		/// Learning flag saved while data logging is switched off; null until
		/// BackupRestoreLearningEnabled stores one.
		/// </summary>
		bool? _learningEnabledBackup;
		bool _wasInExtendedRange;
		/// <summary>
		/// Collects the sides whose fitting is in extended range; with none it returns true so the
		/// flag can be set directly. Otherwise it recalculates those sides passing the checkbox
		/// state and returns true only if recalculation reports success and the Side.Both fitting's
		/// ExtendedRangeEnabled differs from the value read before.
		/// </summary>
		bool CheckIsInExtendedRange() {
			Side extendedRangeSide = Side.NotSet;
			foreach (ESide s in Side.Sides) {
				Side side = (Side)s;
				if (FittingTools.GetCurrentFitting(side) != null && FittingTools.GetCurrentFitting(side).IsInExtendedRange) {
					if (extendedRangeSide != Side.NotSet) {
						extendedRangeSide = Side.Both;
					} else {
						extendedRangeSide = side;
					}
				}
			}
			if (extendedRangeSide != Side.NotSet) {
				bool backupActiveExtendedRange = FittingUtils.CurrentPatient.GetCurrentFitting(Side.Both).ExtendedRangeEnabled;
				bool couldChange = FittingTools.Recalculate(extendedRangeSide, 0, false, checkBoxExtendedRange.Checked);
				return (couldChange && (backupActiveExtendedRange != FittingUtils.CurrentPatient.GetCurrentFitting(Side.Both).ExtendedRangeEnabled));
			}
			return true;
		}

		/// <summary>
		/// Appends the recalculation note to the caption when the box differs from its starting
		/// state and some side is in extended range; returning to the starting state restores the
		/// plain caption. Nothing is written to the fitting here; that waits for an OK close.
		/// </summary>
		private void checkBoxExtendedRange_CheckedChanged(object sender, EventArgs e) {
			if (checkBoxExtendedRange.Checked == _wasInExtendedRange) {
				checkBoxExtendedRange.Text = _checkBoxExtendedRangeText;
			} else {
				foreach (ESide s in Side.Sides) {
					Side side = (Side)s;
					if (FittingTools.GetCurrentFitting(side) != null && FittingTools.GetCurrentFitting(side).IsInExtendedRange) {
						checkBoxExtendedRange.Text = _checkBoxExtendedRangeText + " (" + GuiStrings.GetString("Text.RecalculationNeeded") + ")";
						return;
					}
				}
			}
		}

		/// <summary>
		/// Only when CheckIsInExtendedRange allows it: sets ExtendedRangeEnabled under its own
		/// command, traces, refreshes the curve display and notifies that the fitting changed.
		/// </summary>
		void ProcessExtendedRangeChanged() {
			if (CheckIsInExtendedRange()) {
				using (CommonData.FacadeRoot.Command(Command.EditExtendedRangeEnabled, Side.Both, true)) {
					FittingUtils.CurrentPatient.GetCurrentFitting(Side.Both).ExtendedRangeEnabled = checkBoxExtendedRange.Checked;
				}

				try {
					if (GuiConfig.LogAllFittingActions) {
						List<ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.TraceParam> param = new List<ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.TraceParam>();
						param.Add(new ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.TraceParam("ExtendedRangeEnabled", new string[] { checkBoxExtendedRange.Checked.ToString() }));
						ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.FALogHelper.TraceCommand(ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.TraceAction.HIOptions, checkBoxExtendedRange, param);
					}
				} catch {
				}

				FittingUtils.UpdateCurveDisplay();
				CurveDisplayController.Instance.OnSelectedDisplayTypeChanged(null);
				FittingTools.NotifyFittingChanged(this);
			}
		}
		#endregion

		#region page Wireless
		/// <summary>
		/// Keeps the wireless page only when wireless is available for all fitted sides and the
		/// current fitting has IWirelessA.
		/// </summary>
		private void InitWirelessPage() {
			if (!FittingUtils.IsWirelessAvailableForAllFittedSides() || WirelessOneTouch == null) {
				if (featureSelector1.FeaturePages.Contains(featurePageWireless)) {
					featureSelector1.FeaturePages.Remove(featurePageWireless);
				}
			} else {
				InitWirelessControls();
			}
		}

		/// <summary>
		/// Each checkbox is enabled when any fitted side has a feature it can synchronise; when
		/// neither qualifies, both are disabled and unchecked.
		/// </summary>
		private void InitWirelessControls() {
			IWirelessA wireless = WirelessOneTouch;
			if ((wireless == null) && (!HiOptionsFeatureHelper.IsVolumeToggleAAvailable(FittingUtils.CurrentFitting))) {
				checkBoxWirelessSynchToggle.Visible = false;
				checkBoxWirelessSynchVC.Visible = false;
				return;
			} else if (GuiOption.IsFlorenceArt || GuiOption.IsHongkong_IX || GuiOption.IsCRT312_IX) {
				checkBoxWirelessSynchToggle.Text += GuiStrings.GetString("HiOption.WirelessPage.EnableQuickSyncToggle.ExtendedText");
			}
			bool cbToClickSyncToggle = false;
			bool cbToClickVC = false;

			foreach (ESide s in Side.Sides) {
				Side side = (Side)s;
				IFittingNode fitting = FittingUtils.CurrentFitting[side];
				if (fitting != null) {
					// The |= keeps a flag true once any side qualifies.
					cbToClickSyncToggle |= fitting.IsFeatureAvailable(typeof(IManualToggleA)) || HiOptionsFeatureHelper.IsVolumeToggleAAvailable(fitting) || HiOptionsFeatureHelper.IsBinauralManualVcAvailable(fitting);
					cbToClickVC |= fitting.IsFeatureAvailable(typeof(IManualVolumeControlA)) || HiOptionsFeatureHelper.IsVolumeToggleAAvailable(fitting) || HiOptionsFeatureHelper.IsBinauralManualVcAvailable(fitting);
				}
			}

			if (!cbToClickSyncToggle && !cbToClickVC) {
				if (featureSelector1.FeaturePages.Contains(featurePageWireless)) {
					checkBoxWirelessSynchVC.Enabled = checkBoxWirelessSynchVC.Checked = false;
					checkBoxWirelessSynchToggle.Enabled = checkBoxWirelessSynchToggle.Checked = false;
				}
			} else {
				if (cbToClickSyncToggle) {
					checkBoxWirelessSynchToggle.CheckedChanged -= checkBoxWirelessSynchToggle_CheckedChanged;
					checkBoxWirelessSynchToggle.Checked = wireless.SynchToggle.Value;
					checkBoxWirelessSynchToggle.CheckedChanged += checkBoxWirelessSynchToggle_CheckedChanged;
				} else {
					checkBoxWirelessSynchToggle.Enabled = false;
				}
				if (cbToClickVC) {
					checkBoxWirelessSynchVC.CheckedChanged -= checkBoxWirelessSynchVC_CheckedChanged;
					// With volume toggle A the VC box mirrors the IWirelessC volume toggle sync,
					// otherwise the IWirelessA VC sync; the handler writes to the matching source.
					if (HiOptionsFeatureHelper.IsVolumeToggleAAvailable(FittingUtils.CurrentFitting)) {
						checkBoxWirelessSynchVC.Checked = WirelessPushButton.SynchVolToggle.Value;
					} else {
						checkBoxWirelessSynchVC.Checked = wireless.SynchVC.Value;
					}
					checkBoxWirelessSynchVC.CheckedChanged += checkBoxWirelessSynchVC_CheckedChanged;
				} else {
					checkBoxWirelessSynchVC.Enabled = false;
				}
			}
		}

		/// <summary>
		/// Feature accessors: each asks the current fitting for its interface and yields null when
		/// the as cast fails.
		/// </summary>
		private IWirelessB Wireless {
			get { return FittingUtils.CurrentFitting.GetFeature(typeof(IWirelessB)) as IWirelessB; }
		}

		private IWirelessA WirelessOneTouch {
			get { return FittingUtils.CurrentFitting.GetFeature(typeof(IWirelessA)) as IWirelessA; }
		}
		private IWirelessC WirelessPushButton {
			get { return FittingUtils.CurrentFitting.GetFeature(typeof(IWirelessC)) as IWirelessC; }
		}

		/// <summary>
		/// Writes the flag to the same feature it was read from, then updates the quick sync icon
		/// on the manual controls page.
		/// </summary>
		private void checkBoxWirelessSynchVC_CheckedChanged(object sender, System.EventArgs e) {
			using (CommonData.FacadeRoot.Command(Command.EditWireless, FittingUtils.CurrentFitting.Side, false)) {
				if (HiOptionsFeatureHelper.IsVolumeToggleAAvailable(FittingUtils.CurrentFitting)) {
					WirelessPushButton.SetSynchVolToggle(checkBoxWirelessSynchVC.Checked);
				} else {
					WirelessOneTouch.SetSynchVC(checkBoxWirelessSynchVC.Checked);
				}
				ShowQuickSyncVCWarning(checkBoxWirelessSynchVC.Checked);
			}
		}

		/// <summary>
		/// Writes the program toggle sync flag to IWirelessA for the current fitting's side.
		/// </summary>
		private void checkBoxWirelessSynchToggle_CheckedChanged(object sender, System.EventArgs e) {
			using (CommonData.FacadeRoot.Command(Command.EditWireless, FittingUtils.CurrentFitting.Side, false)) {
				WirelessOneTouch.SetSynchToggle(checkBoxWirelessSynchToggle.Checked);
			}
		}

		#endregion

		#region Accessories
		/// <summary>
		/// Accessory page state, reset by InitAccessoriesPage on every open and reload.
		/// </summary>
		IFittingNode _fittingNode = null;
		int _pairingIdInitial = 0;
		/// <summary>
		/// Cache for CanShowAccessories: 0 not yet computed, 1 shown, -1 hidden.
		/// </summary>
		int _canShowAccessories = 0;
		byte _hiClassInitial = 0;

		/// <summary>
		/// A key appears only after the box's first TextChanged, which
		/// tbAccessoryPairingId_TextChanged treats as initialisation rather than an edit.
		/// </summary>
		Dictionary<TextBox, string> _pairingIdText = new Dictionary<TextBox, string>(); // maintain changes for latest valid content

		/// <summary>
		/// Re-entrancy guard, set while SynchronizePairingIdText writes into boxes whose
		/// TextChanged would call it again.
		/// </summary>
		bool _synchronizingPairingId = false;
		/// <summary>
		/// Normal disabled back color of the class box, used again whenever the class matches its
		/// initial value.
		/// </summary>
		Color _hiClassBkColor = Color.Empty;

		/// <summary>
		/// Reads the initial pairing id from the fitting into the full box, then splits it into the
		/// class and network boxes; without accessory support the page is removed. The first
		/// TextChanged of each box only records its text.
		/// </summary>
		private void InitAccessoriesPage() {
			_fittingNode = null;
			_pairingIdInitial = _canShowAccessories = 0;
			_hiClassInitial = 0;
			_pairingIdText.Clear();
			_synchronizingPairingId = false;
			_hiClassBkColor = tbPairingIdClass.DisabledBackColor;

			if (CanShowAccessories) {
				_pairingIdInitial = RetrieveCombinedPairingId(ref _hiClassInitial, 0, true);
				tbAccessoryPairingId.Text = _pairingIdInitial.ToString();
				SynchronizePairingIdText(false);
			} else {
				featureSelector1.FeaturePages.Remove(featurePageAccessories);
			}
		}

		/// <summary>
		/// Saves only when the full box holds accepted text with a value other than the initial
		/// one. That value must equal the initial class recombined with the current network id,
		/// meaning only the network part changed; then the network id is written. Otherwise a
		/// message is shown and false returned, which cancels the close.
		/// </summary>
		private bool SavePairingPage() {
			bool success = true;

			if (_pairingIdText.ContainsKey(tbAccessoryPairingId) && _pairingIdText[tbAccessoryPairingId] != null && this.AccessoryPairingId != _pairingIdInitial) {
				if (this.AccessoryPairingId == RetrieveCombinedPairingId(ref _hiClassInitial, this.AccessoryNetworkId, false)) {
					SetPairingIdInCurrentFitting(this.AccessoryPairingId);
				} else {
					success = false;
					MsgBox.Show(GuiStrings.GetString("Fitting.Msg.InvalidPairingId", _hiClassInitial), GuiStrings.GetString("PreferenceIdHiOption"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
				}
			}

			return success;
		}

		/// <summary>
		/// Shared by the full pairing box and the network box. Once a box has stored text, any new
		/// text that is neither empty nor a lone minus sign must print exactly as its parsed and
		/// masked value, or the stored text is put back. "070" prints as "70", and "70000" in the
		/// full box masks to 4464, so both are reverted.
		/// </summary>
		private void tbAccessoryPairingId_TextChanged(object sender, System.EventArgs e) {
			TextBox tb = sender as TextBox;
			if (tb == null) {
				return;
			}
			bool fullPairing = (tb == tbAccessoryPairingId);
			bool initialized = _pairingIdText.ContainsKey(tb) && _pairingIdText[tb] != null;
			if (initialized) {
				string text = tb.Text.Trim();
				if (text != string.Empty && text != NumberFormatInfo.CurrentInfo.NegativeSign) {
					int pairingValue = fullPairing ? this.AccessoryPairingId : this.AccessoryNetworkId;
					if (text != pairingValue.ToString()) {
						// Putting the stored text back raises TextChanged again, which accepts and
						// stores it.
						tb.Text = _pairingIdText[tb];
						return;
					}
				}
			}
			// A box's first change only stores its text; syncing starts with the second.
			_pairingIdText[tb] = tb.Text;
			if (initialized) {
				// A full box change refreshes the class and network boxes; a network box change
				// rebuilds the full id from class and network.
				SynchronizePairingIdText(!fullPairing);
			}
		}

		/// <summary>
		/// true recombines the class and network boxes into the full box; false splits the full id
		/// into class and network boxes and paints the class box red when its class differs from
		/// the initial one.
		/// </summary>
		private void SynchronizePairingIdText(bool fullText) {
			if (_synchronizingPairingId) {
				return;
			}
			_synchronizingPairingId = true;
			try {
				byte hiClass = 0;
				if (fullText) {
					hiClass = this.AccessoryHiClass;
					tbAccessoryPairingId.Text = RetrieveCombinedPairingId(ref hiClass, this.AccessoryNetworkId, false).ToString();
				} else if (CanShowAccessories) {
					int networkId = 0;
					PairingIdExpert.SplitPairingId(this.AccessoryPairingId, ref hiClass, ref networkId);
					tbPairingIdClass.Text = hiClass.ToString();
					tbPairingIdNetworkId.Text = networkId.ToString();
					tbPairingIdClass.DisabledBackColor = hiClass == _hiClassInitial ? _hiClassBkColor : Color.Red;
				}
			} finally {
				_synchronizingPairingId = false;
			}
		}

		/// <summary>
		/// With fromFitting, class and network come from the accessories fitting; if that read
		/// throws, the network id falls back to 0 while a class already read is kept. Returns 0
		/// when accessories are not shown.
		/// </summary>
		private int RetrieveCombinedPairingId(ref byte hiClass, int networkId, bool fromFitting) {
			if (CanShowAccessories) {
				if (fromFitting) {
					try {
						hiClass = this.AccessoriesFittingNode.PairingIdHiClass;
						networkId = this.AccessoriesFittingNode.PairingIdNetworkId;
					} catch {
						networkId = 0;
					}
				}
				return PairingIdExpert.CombinePairingId(hiClass, networkId);
			}
			return 0;
		}

		/// <summary>
		/// Splits the id and writes back only the network part; the fitting's class is left as it
		/// is.
		/// </summary>
		private void SetPairingIdInCurrentFitting(int pairingId) {
			if (!CanShowAccessories) {
				return;
			}
			using (ICommandCaller cc = CommonData.FacadeRoot.Command(Command.EditAccessoryPairingId, Side.Both, true)) {
				byte hiClass = 0;
				int networkId = 0;
				PairingIdExpert.SplitPairingId(pairingId, ref hiClass, ref networkId);
				this.AccessoriesFittingNode.PairingIdNetworkId = networkId;
			}
		}

		/// <summary>
		/// Box values are masked after parsing: the full id to 16 bits, class to 4 and network to
		/// 12, and unparsable text gives 0. Network text 5000 gives 5000 &amp; 0x0fff = 904.
		/// </summary>
		private int AccessoryPairingId {
			get {
				int val;
				return (int.TryParse(tbAccessoryPairingId.Text.Trim(), out val) ? (val & 0xffff) : 0);
			}
		}

		private byte AccessoryHiClass {
			get {
				int val;
				return (byte)(int.TryParse(tbPairingIdClass.Text.Trim(), out val) ? (val & 0x0f) : 0);
			}
		}

		private int AccessoryNetworkId {
			get {
				int val;
				return (int.TryParse(tbPairingIdNetworkId.Text.Trim(), out val) ? (val & 0x0fff) : 0);
			}
		}

		/// <summary>
		/// Resolved from the Side.Both fitting on first use and reused until InitAccessoriesPage
		/// clears it.
		/// </summary>
		private IFittingNode AccessoriesFittingNode {
			get {
				if (_fittingNode == null) {
					_fittingNode = FittingTools.GetCurrentFitting(Side.Both);
				}
				return _fittingNode;
			}
		}

		/// <summary>
		/// Computed once per initialisation: shown only when ChinookConfig reports a development,
		/// lab or ProGo version and the fitting exists with a pairing id.
		/// </summary>
		private bool CanShowAccessories {
			get {
				if (_canShowAccessories == 0) {
					_canShowAccessories =
						(ChinookConfig.IsDevelopmentVersion() || ChinookConfig.IsLabVersion() || ChinookConfig.IsProGoVersion()) && AccessoriesFittingNode != null && AccessoriesFittingNode.HasPairingId ?
						1 : -1;
				}
				return (_canShowAccessories > 0);
			}
		}
		#endregion

		#region form overrides
		/// <summary>
		/// Opening and reloading both rebuild every page from the current fitting.
		/// </summary>
		protected override void OnOpening(System.EventArgs e) {
			base.OnOpening(e);

			InitControls();
		}

		protected override void OnReloading(System.EventArgs e) {
			base.OnReloading(e);

			InitControls();
		}

		/// <summary>
		/// Base handlers run first. With an OK result a changed extended range is processed, then
		/// the pairing page is saved unless the close was already cancelled, and a failed save
		/// cancels it.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e) {
			base.OnClosing(e);

			if (_dialogResult == System.Windows.Forms.DialogResult.OK) {
				if (checkBoxExtendedRange.Checked != _wasInExtendedRange) {
					ProcessExtendedRangeChanged();
				}
			}

			if (!e.Cancel && _dialogResult == System.Windows.Forms.DialogResult.OK) {
				e.Cancel = !SavePairingPage();
			}
		}

		/// <summary>
		/// Removes the theme subscription made in the constructor before disposing the components.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
                GuiTheme.Changed -= GuiTheme_Changed;
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Forms Designer generated code
		/// <summary>
		/// Control fields created in InitializeComponent; pages removed from featureSelector1 at
		/// runtime take their controls out of view with them.
		/// </summary>
		private ZalleRo.AppPlatform.Gui.CheckBox checkBoxEnableProgramToggle;
		private System.Windows.Forms.Label label2;
		private ZalleRo.AppPlatform.Gui.ComboBox comboBoxVcUp;
		private ZalleRo.AppPlatform.Gui.ComboBox comboBoxVcDown;
		private System.Windows.Forms.Label label3;
		private ZalleRo.AppPlatform.Gui.CheckBox checkBoxDataLogging;
		private ZalleRo.AppPlatform.Gui.RadioButton radioButtonNoDelay;
		private ZalleRo.AppPlatform.Gui.RadioButton radioButtonShortDelay;
		private ZalleRo.AppPlatform.Gui.RadioButton radioButtonLongDelay;
		private ZalleRo.AppPlatform.Gui.ComboBox comboBoxStartUp;
		private ZalleRo.AppPlatform.Gui.CheckBox checkBoxConfirmationBeeps;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private FeatureSelector featureSelector1;
		private FeaturePage featurePageManualControls;
		private FeaturePage featurePageDataLogging;
		private GroupBox groupBoxVolumeControl;
		private GroupBox groupBoxTacTronicActiveProg;
		private GroupBox groupBoxDelayedStartup;
		private GroupBox groupBoxStartupProgram;
		private RadioButton radioButtonUserPrefLearning;
		private RadioButton radioButtonUserPrefTuning;
		private FeaturePage featurePageConfirmationBeep;
		private FeaturePage featurePageVoiceMessages;
		private ZalleRo.AppPlatform.Gui.CheckBox checkBoxVoiceMessages;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private GroupBox groupBox2;
		private ComboBox comboBoxVoiceMsgSex;
		private ComboBox comboBoxVoiceMsgLanguage;
		private ComboBox comboBoxVoiceMsgIntensityRight;
		private ComboBox comboBoxVoiceMsgIntensityLeft;
		private ZalleRo.AppPlatform.Gui.Panel panelVoiceMessages;
		private System.Windows.Forms.Label labelServiceInterval;
		private VoiceMessageSelector VoiceMessageSelectorBattery;
		private VoiceMessageSelector VoiceMessageSelectorMicProtection;
		private VoiceMessageSelector VoiceMessageSelectorProgID;
		private VoiceMessageSelector VoiceMessageSelectorService;
		private CheckBox checkBoxExtendedRange;
		private FeaturePage featurePageBassBoost;
		private GroupBox groupBoxSmarVoice;
		private GroupBox groupBoxDataLogging;
		private FeaturePage featurePageWireless;
		/// <summary>
		/// Rebuilt at runtime; its item order must match the filter used in SetToProgramToggle.
		/// </summary>
		private MultiCheckBox multiCheckActiveProgs;
		private ZalleRo.AppPlatform.Gui.Panel panelBeeps;
		private ComboBox combBoxIntensityRight;
		private ComboBox comboBoxIntensityLeft;
		private ComboBox comboBoxPitchRight;
		private ComboBox comboBoxPitchLeft;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label8;
		private Button buttonDemoBeepLeft;
		private Button buttonDemoBeepRight;
		private System.Windows.Forms.Label labelBeepLeft;
		private System.Windows.Forms.Label labelBeepRight;
		private CheckBox checkBoxEnableVC;
		private Label label1;
		private GroupBox groupBoxVc;
		private GroupBox groupBoxTacTronic;
		private Label labelActiveProgs;
		/// <summary>
		/// These three radios get their CheckedChanged handlers in InitializeComponent rather than
		/// in InitControls, so they are live from construction on.
		/// </summary>
		private RadioButton radioButtonPBOff;
		private RadioButton radioButtonPBVolumeControl;
		private RadioButton radioButtonPBProgramToggle;
		private Label label1TactronicVcPicture;
		private GroupBox pictureBoxPBVC;
		private FeaturePage featurePageAccessories;
		private GroupBox groupBoxAccessoryPairingId;
		/// <summary>
		/// tbAccessoryPairingId and tbPairingIdNetworkId share tbAccessoryPairingId_TextChanged;
		/// tbPairingIdClass has no handler and changes only through SynchronizePairingIdText.
		/// </summary>
		private TextBox tbAccessoryPairingId;
		private Panel panelPairingIdHiClassFrame;
		private Label labelPairingIdClass;
		private Label labelPairingIdNetworkId;
		private TextBox tbPairingIdNetworkId;
		private TextBox tbPairingIdClass;
		private Panel panelPairingIdNetworkIdFrame;
		private CheckBox checkBoxWirelessSynchVC;
		private CheckBox checkBoxWirelessSynchToggle;
		private GroupBox groupBoxWF;
		private CheckBox checkBoxEasyBeeps;
		private Panel panelWarningBeeps;
		private CheckBox checkBoxWarningBeeps;
		private Label labelVCBinaural;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(
				typeof(FormHiOptions));
			this.comboBoxStartUp = new ZalleRo.AppPlatform.Gui.ComboBox();
			this.checkBoxEnableProgramToggle = new ZalleRo.AppPlatform.Gui.CheckBox();
			this.comboBoxVcDown = new ZalleRo.AppPlatform.Gui.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.comboBoxVcUp = new ZalleRo.AppPlatform.Gui.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.checkBoxConfirmationBeeps = new ZalleRo.AppPlatform.Gui.CheckBox();
			this.checkBoxDataLogging = new ZalleRo.AppPlatform.Gui.CheckBox();
			this.radioButtonLongDelay = new ZalleRo.AppPlatform.Gui.RadioButton();
			this.radioButtonShortDelay = new ZalleRo.AppPlatform.Gui.RadioButton();
			this.radioButtonNoDelay = new ZalleRo.AppPlatform.Gui.RadioButton();
			this.featureSelector1 = new ZalleRo.AppPlatform.Gui.FeatureSelector();
			this.featurePageVoiceMessages = new ZalleRo.AppPlatform.Gui.FeaturePage();
			this.panelVoiceMessages = new ZalleRo.AppPlatform.Gui.Panel();
			this.label6 = new System.Windows.Forms.Label();
			this.comboBoxVoiceMsgIntensityRight = new ZalleRo.AppPlatform.Gui.ComboBox();
			this.comboBoxVoiceMsgIntensityLeft = new ZalleRo.AppPlatform.Gui.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.comboBoxVoiceMsgSex = new ZalleRo.AppPlatform.Gui.ComboBox();
			this.comboBoxVoiceMsgLanguage = new ZalleRo.AppPlatform.Gui.ComboBox();
			this.groupBoxSmarVoice = new ZalleRo.AppPlatform.Gui.GroupBox();
			this.groupBox2 = new ZalleRo.AppPlatform.Gui.GroupBox();
			this.label14 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.labelServiceInterval = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.checkBoxVoiceMessages = new ZalleRo.AppPlatform.Gui.CheckBox();
			this.featurePageConfirmationBeep = new ZalleRo.AppPlatform.Gui.FeaturePage();
			this.checkBoxEasyBeeps = new ZalleRo.AppPlatform.Gui.CheckBox();
			this.panelWarningBeeps = new ZalleRo.AppPlatform.Gui.Panel();
			this.checkBoxWarningBeeps = new ZalleRo.AppPlatform.Gui.CheckBox();
			this.panelBeeps = new ZalleRo.AppPlatform.Gui.Panel();
			this.combBoxIntensityRight = new ZalleRo.AppPlatform.Gui.ComboBox();
			this.comboBoxIntensityLeft = new ZalleRo.AppPlatform.Gui.ComboBox();
			this.comboBoxPitchRight = new ZalleRo.AppPlatform.Gui.ComboBox();
			this.comboBoxPitchLeft = new ZalleRo.AppPlatform.Gui.ComboBox();
			this.label9 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.buttonDemoBeepLeft = new ZalleRo.AppPlatform.Gui.Button();
			this.buttonDemoBeepRight = new ZalleRo.AppPlatform.Gui.Button();
			this.labelBeepLeft = new System.Windows.Forms.Label();
			this.labelBeepRight = new System.Windows.Forms.Label();
			this.featurePageManualControls = new ZalleRo.AppPlatform.Gui.FeaturePage();
			this.pictureBoxPBVC = new ZalleRo.AppPlatform.Gui.GroupBox();
			this.label1TactronicVcPicture = new ZalleRo.AppPlatform.Gui.Label();
			this.groupBoxTacTronic = new ZalleRo.AppPlatform.Gui.GroupBox();
			this.radioButtonPBOff = new ZalleRo.AppPlatform.Gui.RadioButton();
			this.radioButtonPBProgramToggle = new ZalleRo.AppPlatform.Gui.RadioButton();
			this.radioButtonPBVolumeControl = new ZalleRo.AppPlatform.Gui.RadioButton();
			this.labelActiveProgs = new ZalleRo.AppPlatform.Gui.Label();
			this.groupBoxTacTronicActiveProg = new ZalleRo.AppPlatform.Gui.GroupBox();
			this.multiCheckActiveProgs = new ZalleRo.AppPlatform.Gui.MultiCheckBox();
			this.groupBoxStartupProgram = new ZalleRo.AppPlatform.Gui.GroupBox();
			this.groupBoxDelayedStartup = new ZalleRo.AppPlatform.Gui.GroupBox();
			this.groupBoxVolumeControl = new ZalleRo.AppPlatform.Gui.GroupBox();
			this.labelVCBinaural = new ZalleRo.AppPlatform.Gui.Label();
			this.groupBoxVc = new ZalleRo.AppPlatform.Gui.GroupBox();
			this.label1 = new ZalleRo.AppPlatform.Gui.Label();
			this.checkBoxEnableVC = new ZalleRo.AppPlatform.Gui.CheckBox();
			this.featurePageDataLogging = new ZalleRo.AppPlatform.Gui.FeaturePage();
			this.groupBoxDataLogging = new ZalleRo.AppPlatform.Gui.GroupBox();
			this.radioButtonUserPrefLearning = new ZalleRo.AppPlatform.Gui.RadioButton();
			this.radioButtonUserPrefTuning = new ZalleRo.AppPlatform.Gui.RadioButton();
			this.featurePageBassBoost = new ZalleRo.AppPlatform.Gui.FeaturePage();
			this.checkBoxExtendedRange = new ZalleRo.AppPlatform.Gui.CheckBox();
			this.featurePageWireless = new ZalleRo.AppPlatform.Gui.FeaturePage();
			this.groupBoxWF = new ZalleRo.AppPlatform.Gui.GroupBox();
			this.checkBoxWirelessSynchVC = new ZalleRo.AppPlatform.Gui.CheckBox();
			this.checkBoxWirelessSynchToggle = new ZalleRo.AppPlatform.Gui.CheckBox();
			this.featurePageAccessories = new ZalleRo.AppPlatform.Gui.FeaturePage();
			this.groupBoxAccessoryPairingId = new ZalleRo.AppPlatform.Gui.GroupBox();
			this.tbAccessoryPairingId = new ZalleRo.AppPlatform.Gui.TextBox();
			this.panelPairingIdNetworkIdFrame = new ZalleRo.AppPlatform.Gui.Panel();
			this.tbPairingIdNetworkId = new ZalleRo.AppPlatform.Gui.TextBox();
			this.labelPairingIdNetworkId = new ZalleRo.AppPlatform.Gui.Label();
			this.panelPairingIdHiClassFrame = new ZalleRo.AppPlatform.Gui.Panel();
			this.tbPairingIdClass = new ZalleRo.AppPlatform.Gui.TextBox();
			this.labelPairingIdClass = new ZalleRo.AppPlatform.Gui.Label();
			this.VoiceMessageSelectorBattery = new VoiceMessageSelector();
			this.VoiceMessageSelectorMicProtection = new VoiceMessageSelector();
			this.VoiceMessageSelectorProgID = new VoiceMessageSelector();
			this.VoiceMessageSelectorService = new VoiceMessageSelector();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxStartUp)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxVcDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxVcUp)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.featureSelector1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.featurePageVoiceMessages)).BeginInit();
			this.featurePageVoiceMessages.SuspendLayout();
			this.panelVoiceMessages.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxVoiceMsgIntensityRight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxVoiceMsgIntensityLeft)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxVoiceMsgSex)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxVoiceMsgLanguage)).BeginInit();
			this.groupBoxSmarVoice.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.featurePageConfirmationBeep)).BeginInit();
			this.featurePageConfirmationBeep.SuspendLayout();
			this.panelWarningBeeps.SuspendLayout();
			this.panelBeeps.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.combBoxIntensityRight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxIntensityLeft)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxPitchRight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxPitchLeft)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.featurePageManualControls)).BeginInit();
			this.featurePageManualControls.SuspendLayout();
			this.groupBoxTacTronic.SuspendLayout();
			this.groupBoxTacTronicActiveProg.SuspendLayout();
			this.groupBoxStartupProgram.SuspendLayout();
			this.groupBoxDelayedStartup.SuspendLayout();
			this.groupBoxVolumeControl.SuspendLayout();
			this.groupBoxVc.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.featurePageDataLogging)).BeginInit();
			this.featurePageDataLogging.SuspendLayout();
			this.groupBoxDataLogging.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.featurePageBassBoost)).BeginInit();
			this.featurePageBassBoost.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.featurePageWireless)).BeginInit();
			this.featurePageWireless.SuspendLayout();
			this.groupBoxWF.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.featurePageAccessories)).BeginInit();
			this.featurePageAccessories.SuspendLayout();
			this.groupBoxAccessoryPairingId.SuspendLayout();
			this.panelPairingIdNetworkIdFrame.SuspendLayout();
			this.panelPairingIdHiClassFrame.SuspendLayout();
			this.SuspendLayout();
			// 
			// comboBoxStartUp
			// 
			this.comboBoxStartUp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBoxStartUp, "comboBoxStartUp");
			this.comboBoxStartUp.Name = "comboBoxStartUp";
			// 
			// checkBoxEnableProgramToggle
			// 
			resources.ApplyResources(this.checkBoxEnableProgramToggle, "checkBoxEnableProgramToggle");
			this.checkBoxEnableProgramToggle.Name = "checkBoxEnableProgramToggle";
			// 
			// comboBoxVcDown
			// 
			this.comboBoxVcDown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBoxVcDown, "comboBoxVcDown");
			this.comboBoxVcDown.Name = "comboBoxVcDown";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// comboBoxVcUp
			// 
			this.comboBoxVcUp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBoxVcUp, "comboBoxVcUp");
			this.comboBoxVcUp.Name = "comboBoxVcUp";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// checkBoxConfirmationBeeps
			// 
			resources.ApplyResources(this.checkBoxConfirmationBeeps, "checkBoxConfirmationBeeps");
			this.checkBoxConfirmationBeeps.Name = "checkBoxConfirmationBeeps";
			// 
			// checkBoxDataLogging
			// 
			resources.ApplyResources(this.checkBoxDataLogging, "checkBoxDataLogging");
			this.checkBoxDataLogging.Name = "checkBoxDataLogging";
			// 
			// radioButtonLongDelay
			// 
			resources.ApplyResources(this.radioButtonLongDelay, "radioButtonLongDelay");
			this.radioButtonLongDelay.Name = "radioButtonLongDelay";
			// 
			// radioButtonShortDelay
			// 
			resources.ApplyResources(this.radioButtonShortDelay, "radioButtonShortDelay");
			this.radioButtonShortDelay.Name = "radioButtonShortDelay";
			// 
			// radioButtonNoDelay
			// 
			resources.ApplyResources(this.radioButtonNoDelay, "radioButtonNoDelay");
			this.radioButtonNoDelay.Name = "radioButtonNoDelay";
			// 
			// featureSelector1
			// 
			resources.ApplyResources(this.featureSelector1, "featureSelector1");
			this.featureSelector1.FeaturePages.Add(this.featurePageVoiceMessages);
			this.featureSelector1.FeaturePages.Add(this.featurePageConfirmationBeep);
			this.featureSelector1.FeaturePages.Add(this.featurePageManualControls);
			this.featureSelector1.FeaturePages.Add(this.featurePageDataLogging);
			this.featureSelector1.FeaturePages.Add(this.featurePageBassBoost);
			this.featureSelector1.FeaturePages.Add(this.featurePageWireless);
			this.featureSelector1.FeaturePages.Add(this.featurePageAccessories);
			this.featureSelector1.Name = "featureSelector1";
			this.featureSelector1.SelectedPageChanged += new System.EventHandler(this.featureSelector1_SelectedPageChanged);
			// 
			// featurePageVoiceMessages
			// 
			this.featurePageVoiceMessages.ButtonImage = null;
			this.featurePageVoiceMessages.CaptionInflateSize = new System.Drawing.Size(2,
				2);
			this.featurePageVoiceMessages.Controls.Add(this.panelVoiceMessages);
			this.featurePageVoiceMessages.Controls.Add(this.checkBoxVoiceMessages);
			resources.ApplyResources(this.featurePageVoiceMessages, "featurePageVoiceMessages");
			this.featurePageVoiceMessages.FeatureSelectorLabel.AutoHeight = true;
			this.featurePageVoiceMessages.FeatureSelectorLabel.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("featurePageVoiceMessages.FeatureSelectorLabel.ImeMode"));
			this.featurePageVoiceMessages.FeatureSelectorLabel.Location = (System.Drawing.Point)(resources.GetObject("featurePageVoiceMessages.FeatureSelectorLabel.Location"));
			this.featurePageVoiceMessages.FeatureSelectorLabel.Name = "";
			this.featurePageVoiceMessages.FeatureSelectorLabel.SeparationLine = ZalleRo.AppPlatform.Gui.SeparationLinePosition.Bottom;
			this.featurePageVoiceMessages.FeatureSelectorLabel.SeparationLineColor = System.Drawing.Color.DarkGray;
			this.featurePageVoiceMessages.FeatureSelectorLabel.Size = (System.Drawing.Size)(resources.GetObject("featurePageVoiceMessages.FeatureSelectorLabel.Size"));
			this.featurePageVoiceMessages.FeatureSelectorLabel.TabIndex = ((int)(resources.GetObject("featurePageVoiceMessages.FeatureSelectorLabel.TabIndex")));
			this.featurePageVoiceMessages.Name = "featurePageVoiceMessages";
			this.featurePageVoiceMessages.TextHeight = 20;
			// 
			// panelVoiceMessages
			// 
			resources.ApplyResources(this.panelVoiceMessages, "panelVoiceMessages");
			this.panelVoiceMessages.BorderColor = System.Drawing.Color.DarkGray;
			this.panelVoiceMessages.Controls.Add(this.label6);
			this.panelVoiceMessages.Controls.Add(this.comboBoxVoiceMsgIntensityRight);
			this.panelVoiceMessages.Controls.Add(this.comboBoxVoiceMsgIntensityLeft);
			this.panelVoiceMessages.Controls.Add(this.label7);
			this.panelVoiceMessages.Controls.Add(this.label5);
			this.panelVoiceMessages.Controls.Add(this.comboBoxVoiceMsgSex);
			this.panelVoiceMessages.Controls.Add(this.comboBoxVoiceMsgLanguage);
			this.panelVoiceMessages.Controls.Add(this.groupBoxSmarVoice);
			this.panelVoiceMessages.Controls.Add(this.label10);
			this.panelVoiceMessages.Controls.Add(this.label4);
			this.panelVoiceMessages.Name = "panelVoiceMessages";
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// comboBoxVoiceMsgIntensityRight
			// 
			this.comboBoxVoiceMsgIntensityRight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBoxVoiceMsgIntensityRight, "comboBoxVoiceMsgIntensityRight");
			this.comboBoxVoiceMsgIntensityRight.Name = "comboBoxVoiceMsgIntensityRight";
			// 
			// comboBoxVoiceMsgIntensityLeft
			// 
			this.comboBoxVoiceMsgIntensityLeft.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBoxVoiceMsgIntensityLeft, "comboBoxVoiceMsgIntensityLeft");
			this.comboBoxVoiceMsgIntensityLeft.Name = "comboBoxVoiceMsgIntensityLeft";
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// comboBoxVoiceMsgSex
			// 
			this.comboBoxVoiceMsgSex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBoxVoiceMsgSex, "comboBoxVoiceMsgSex");
			this.comboBoxVoiceMsgSex.Name = "comboBoxVoiceMsgSex";
			// 
			// comboBoxVoiceMsgLanguage
			// 
			this.comboBoxVoiceMsgLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBoxVoiceMsgLanguage, "comboBoxVoiceMsgLanguage");
			this.comboBoxVoiceMsgLanguage.Name = "comboBoxVoiceMsgLanguage";
			// 
			// groupBoxSmarVoice
			// 
			resources.ApplyResources(this.groupBoxSmarVoice, "groupBoxSmarVoice");
			this.groupBoxSmarVoice.BackColor = System.Drawing.Color.Gainsboro;
			this.groupBoxSmarVoice.BorderSize = 1;
			this.groupBoxSmarVoice.Controls.Add(this.VoiceMessageSelectorBattery);
			this.groupBoxSmarVoice.Controls.Add(this.groupBox2);
			this.groupBoxSmarVoice.Controls.Add(this.label14);
			this.groupBoxSmarVoice.Controls.Add(this.label12);
			this.groupBoxSmarVoice.Controls.Add(this.label13);
			this.groupBoxSmarVoice.Controls.Add(this.labelServiceInterval);
			this.groupBoxSmarVoice.Controls.Add(this.VoiceMessageSelectorMicProtection);
			this.groupBoxSmarVoice.Controls.Add(this.VoiceMessageSelectorProgID);
			this.groupBoxSmarVoice.Controls.Add(this.VoiceMessageSelectorService);
			this.groupBoxSmarVoice.Name = "groupBoxSmarVoice";
			this.groupBoxSmarVoice.TabStop = false;
			// 
			// groupBox2
			// 
			this.groupBox2.BorderSize = 1;
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.None;
			this.groupBox2.TabStop = false;
			// 
			// label14
			// 
			resources.ApplyResources(this.label14, "label14");
			this.label14.Name = "label14";
			// 
			// label12
			// 
			resources.ApplyResources(this.label12, "label12");
			this.label12.Name = "label12";
			// 
			// label13
			// 
			resources.ApplyResources(this.label13, "label13");
			this.label13.Name = "label13";
			// 
			// labelServiceInterval
			// 
			resources.ApplyResources(this.labelServiceInterval, "labelServiceInterval");
			this.labelServiceInterval.Name = "labelServiceInterval";
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// checkBoxVoiceMessages
			// 
			resources.ApplyResources(this.checkBoxVoiceMessages, "checkBoxVoiceMessages");
			this.checkBoxVoiceMessages.Name = "checkBoxVoiceMessages";
			// 
			// featurePageConfirmationBeep
			// 
			this.featurePageConfirmationBeep.ButtonImage = null;
			this.featurePageConfirmationBeep.CaptionInflateSize = new System.Drawing.Size(2,
				2);
			this.featurePageConfirmationBeep.Controls.Add(this.checkBoxEasyBeeps);
			this.featurePageConfirmationBeep.Controls.Add(this.checkBoxConfirmationBeeps);
			this.featurePageConfirmationBeep.Controls.Add(this.panelWarningBeeps);
			resources.ApplyResources(this.featurePageConfirmationBeep, "featurePageConfirmationBeep");
			this.featurePageConfirmationBeep.FeatureSelectorLabel.AutoHeight = true;
			this.featurePageConfirmationBeep.FeatureSelectorLabel.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("featurePageConfirmationBeep.FeatureSelectorLabel.ImeMode"));
			this.featurePageConfirmationBeep.FeatureSelectorLabel.Location = (System.Drawing.Point)(resources.GetObject("featurePageConfirmationBeep.FeatureSelectorLabel.Location"));
			this.featurePageConfirmationBeep.FeatureSelectorLabel.Name = "";
			this.featurePageConfirmationBeep.FeatureSelectorLabel.SeparationLine = ZalleRo.AppPlatform.Gui.SeparationLinePosition.Bottom;
			this.featurePageConfirmationBeep.FeatureSelectorLabel.SeparationLineColor = System.Drawing.Color.DarkGray;
			this.featurePageConfirmationBeep.FeatureSelectorLabel.Size = (System.Drawing.Size)(resources.GetObject("featurePageConfirmationBeep.FeatureSelectorLabel.Size"));
			this.featurePageConfirmationBeep.FeatureSelectorLabel.TabIndex = ((int)(resources.GetObject("featurePageConfirmationBeep.FeatureSelectorLabel.TabIndex")));
			this.featurePageConfirmationBeep.Name = "featurePageConfirmationBeep";
			this.featurePageConfirmationBeep.TextHeight = 20;
			// 
			// checkBoxEasyBeeps
			// 
			resources.ApplyResources(this.checkBoxEasyBeeps, "checkBoxEasyBeeps");
			this.checkBoxEasyBeeps.Name = "checkBoxEasyBeeps";
			// 
			// panelWarningBeeps
			// 
			this.panelWarningBeeps.BackColor = System.Drawing.Color.Transparent;
			this.panelWarningBeeps.Controls.Add(this.checkBoxWarningBeeps);
			this.panelWarningBeeps.Controls.Add(this.panelBeeps);
			resources.ApplyResources(this.panelWarningBeeps, "panelWarningBeeps");
			this.panelWarningBeeps.Name = "panelWarningBeeps";
			// 
			// checkBoxWarningBeeps
			// 
			this.checkBoxWarningBeeps.Checked = true;
			this.checkBoxWarningBeeps.CheckState = System.Windows.Forms.CheckState.Checked;
			resources.ApplyResources(this.checkBoxWarningBeeps, "checkBoxWarningBeeps");
			this.checkBoxWarningBeeps.Name = "checkBoxWarningBeeps";
			// 
			// panelBeeps
			// 
			this.panelBeeps.BorderColor = System.Drawing.Color.DarkGray;
			this.panelBeeps.Controls.Add(this.combBoxIntensityRight);
			this.panelBeeps.Controls.Add(this.comboBoxIntensityLeft);
			this.panelBeeps.Controls.Add(this.comboBoxPitchRight);
			this.panelBeeps.Controls.Add(this.comboBoxPitchLeft);
			this.panelBeeps.Controls.Add(this.label9);
			this.panelBeeps.Controls.Add(this.label8);
			this.panelBeeps.Controls.Add(this.buttonDemoBeepLeft);
			this.panelBeeps.Controls.Add(this.buttonDemoBeepRight);
			this.panelBeeps.Controls.Add(this.labelBeepLeft);
			this.panelBeeps.Controls.Add(this.labelBeepRight);
			resources.ApplyResources(this.panelBeeps, "panelBeeps");
			this.panelBeeps.Name = "panelBeeps";
			// 
			// combBoxIntensityRight
			// 
			this.combBoxIntensityRight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.combBoxIntensityRight, "combBoxIntensityRight");
			this.combBoxIntensityRight.Name = "combBoxIntensityRight";
			// 
			// comboBoxIntensityLeft
			// 
			this.comboBoxIntensityLeft.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBoxIntensityLeft, "comboBoxIntensityLeft");
			this.comboBoxIntensityLeft.Name = "comboBoxIntensityLeft";
			// 
			// comboBoxPitchRight
			// 
			this.comboBoxPitchRight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBoxPitchRight, "comboBoxPitchRight");
			this.comboBoxPitchRight.Name = "comboBoxPitchRight";
			// 
			// comboBoxPitchLeft
			// 
			this.comboBoxPitchLeft.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBoxPitchLeft, "comboBoxPitchLeft");
			this.comboBoxPitchLeft.Name = "comboBoxPitchLeft";
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// buttonDemoBeepLeft
			// 
			this.buttonDemoBeepLeft.Border3DColor = System.Drawing.Color.White;
			this.buttonDemoBeepLeft.BorderSize = 3;
			resources.ApplyResources(this.buttonDemoBeepLeft, "buttonDemoBeepLeft");
			this.buttonDemoBeepLeft.Name = "buttonDemoBeepLeft";
			// 
			// buttonDemoBeepRight
			// 
			this.buttonDemoBeepRight.Border3DColor = System.Drawing.Color.White;
			this.buttonDemoBeepRight.BorderSize = 3;
			resources.ApplyResources(this.buttonDemoBeepRight, "buttonDemoBeepRight");
			this.buttonDemoBeepRight.Name = "buttonDemoBeepRight";
			// 
			// labelBeepLeft
			// 
			resources.ApplyResources(this.labelBeepLeft, "labelBeepLeft");
			this.labelBeepLeft.Name = "labelBeepLeft";
			// 
			// labelBeepRight
			// 
			resources.ApplyResources(this.labelBeepRight, "labelBeepRight");
			this.labelBeepRight.Name = "labelBeepRight";
			// 
			// featurePageManualControls
			// 
			this.featurePageManualControls.ButtonImage = null;
			this.featurePageManualControls.CaptionInflateSize = new System.Drawing.Size(2,
				2);
			this.featurePageManualControls.Controls.Add(this.pictureBoxPBVC);
			this.featurePageManualControls.Controls.Add(this.label1TactronicVcPicture);
			this.featurePageManualControls.Controls.Add(this.groupBoxTacTronic);
			this.featurePageManualControls.Controls.Add(this.groupBoxStartupProgram);
			this.featurePageManualControls.Controls.Add(this.groupBoxDelayedStartup);
			this.featurePageManualControls.Controls.Add(this.groupBoxVolumeControl);
			resources.ApplyResources(this.featurePageManualControls, "featurePageManualControls");
			this.featurePageManualControls.FeatureSelectorLabel.AutoHeight = true;
			this.featurePageManualControls.FeatureSelectorLabel.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("featurePageManualControls.FeatureSelectorLabel.ImeMode"));
			this.featurePageManualControls.FeatureSelectorLabel.Location = (System.Drawing.Point)(resources.GetObject("featurePageManualControls.FeatureSelectorLabel.Location"));
			this.featurePageManualControls.FeatureSelectorLabel.Name = "";
			this.featurePageManualControls.FeatureSelectorLabel.SeparationLine = ZalleRo.AppPlatform.Gui.SeparationLinePosition.Bottom;
			this.featurePageManualControls.FeatureSelectorLabel.SeparationLineColor = System.Drawing.Color.DarkGray;
			this.featurePageManualControls.FeatureSelectorLabel.Size = (System.Drawing.Size)(resources.GetObject("featurePageManualControls.FeatureSelectorLabel.Size"));
			this.featurePageManualControls.FeatureSelectorLabel.TabIndex = ((int)(resources.GetObject("featurePageManualControls.FeatureSelectorLabel.TabIndex")));
			this.featurePageManualControls.FeatureSelectorLabel.Text = resources.GetString("featurePageManualControls.FeatureSelectorLabel.Text");
			this.featurePageManualControls.Name = "featurePageManualControls";
			this.featurePageManualControls.TextHeight = 20;
			// 
			// pictureBoxPBVC
			// 
			this.pictureBoxPBVC.BorderSize = 1;
			resources.ApplyResources(this.pictureBoxPBVC, "pictureBoxPBVC");
			this.pictureBoxPBVC.ImageDrawMode = ZalleRo.AppPlatform.Gui.ImageDrawMode.Cover;
			this.pictureBoxPBVC.Name = "pictureBoxPBVC";
			this.pictureBoxPBVC.TabStop = false;
			// 
			// label1TactronicVcPicture
			// 
			resources.ApplyResources(this.label1TactronicVcPicture, "label1TactronicVcPicture");
			this.label1TactronicVcPicture.Image = null;
			this.label1TactronicVcPicture.Name = "label1TactronicVcPicture";
			// 
			// groupBoxTacTronic
			// 
			this.groupBoxTacTronic.BorderSize = 1;
			this.groupBoxTacTronic.Controls.Add(this.radioButtonPBOff);
			this.groupBoxTacTronic.Controls.Add(this.radioButtonPBProgramToggle);
			this.groupBoxTacTronic.Controls.Add(this.radioButtonPBVolumeControl);
			this.groupBoxTacTronic.Controls.Add(this.labelActiveProgs);
			this.groupBoxTacTronic.Controls.Add(this.checkBoxEnableProgramToggle);
			this.groupBoxTacTronic.Controls.Add(this.groupBoxTacTronicActiveProg);
			resources.ApplyResources(this.groupBoxTacTronic, "groupBoxTacTronic");
			this.groupBoxTacTronic.Name = "groupBoxTacTronic";
			this.groupBoxTacTronic.TabStop = false;
			// 
			// radioButtonPBOff
			// 
			resources.ApplyResources(this.radioButtonPBOff, "radioButtonPBOff");
			this.radioButtonPBOff.Name = "radioButtonPBOff";
			this.radioButtonPBOff.UseVisualStyleBackColor = true;
			this.radioButtonPBOff.CheckedChanged += new System.EventHandler(this.radioButtonPBOff_CheckedChanged);
			// 
			// radioButtonPBProgramToggle
			// 
			this.radioButtonPBProgramToggle.Checked = true;
			resources.ApplyResources(this.radioButtonPBProgramToggle, "radioButtonPBProgramToggle");
			this.radioButtonPBProgramToggle.Name = "radioButtonPBProgramToggle";
			this.radioButtonPBProgramToggle.TabStop = true;
			this.radioButtonPBProgramToggle.UseVisualStyleBackColor = true;
			this.radioButtonPBProgramToggle.CheckedChanged += new System.EventHandler(this.radioButtonPBProgramToggle_CheckedChanged);
			// 
			// radioButtonPBVolumeControl
			// 
			resources.ApplyResources(this.radioButtonPBVolumeControl, "radioButtonPBVolumeControl");
			this.radioButtonPBVolumeControl.Name = "radioButtonPBVolumeControl";
			this.radioButtonPBVolumeControl.UseVisualStyleBackColor = true;
			this.radioButtonPBVolumeControl.CheckedChanged += new System.EventHandler(this.radioButtonPBVolumeControl_CheckedChanged);
			// 
			// labelActiveProgs
			// 
			this.labelActiveProgs.Image = null;
			resources.ApplyResources(this.labelActiveProgs, "labelActiveProgs");
			this.labelActiveProgs.Name = "labelActiveProgs";
			// 
			// groupBoxTacTronicActiveProg
			// 
			this.groupBoxTacTronicActiveProg.BorderSize = 1;
			this.groupBoxTacTronicActiveProg.Controls.Add(this.multiCheckActiveProgs);
			resources.ApplyResources(this.groupBoxTacTronicActiveProg, "groupBoxTacTronicActiveProg");
			this.groupBoxTacTronicActiveProg.Name = "groupBoxTacTronicActiveProg";
			this.groupBoxTacTronicActiveProg.TabStop = false;
			// 
			// multiCheckActiveProgs
			// 
			resources.ApplyResources(this.multiCheckActiveProgs, "multiCheckActiveProgs");
			this.multiCheckActiveProgs.ItemGap = 3;
			this.multiCheckActiveProgs.ItemHeight = 25;
			this.multiCheckActiveProgs.Name = "multiCheckActiveProgs";
			// 
			// groupBoxStartupProgram
			// 
			this.groupBoxStartupProgram.BorderSize = 1;
			this.groupBoxStartupProgram.Controls.Add(this.comboBoxStartUp);
			resources.ApplyResources(this.groupBoxStartupProgram, "groupBoxStartupProgram");
			this.groupBoxStartupProgram.Name = "groupBoxStartupProgram";
			this.groupBoxStartupProgram.TabStop = false;
			// 
			// groupBoxDelayedStartup
			// 
			this.groupBoxDelayedStartup.BorderSize = 1;
			this.groupBoxDelayedStartup.Controls.Add(this.radioButtonNoDelay);
			this.groupBoxDelayedStartup.Controls.Add(this.radioButtonLongDelay);
			this.groupBoxDelayedStartup.Controls.Add(this.radioButtonShortDelay);
			resources.ApplyResources(this.groupBoxDelayedStartup, "groupBoxDelayedStartup");
			this.groupBoxDelayedStartup.Name = "groupBoxDelayedStartup";
			this.groupBoxDelayedStartup.TabStop = false;
			// 
			// groupBoxVolumeControl
			// 
			this.groupBoxVolumeControl.BorderSize = 1;
			this.groupBoxVolumeControl.Controls.Add(this.labelVCBinaural);
			this.groupBoxVolumeControl.Controls.Add(this.groupBoxVc);
			this.groupBoxVolumeControl.Controls.Add(this.label1);
			this.groupBoxVolumeControl.Controls.Add(this.checkBoxEnableVC);
			resources.ApplyResources(this.groupBoxVolumeControl, "groupBoxVolumeControl");
			this.groupBoxVolumeControl.Name = "groupBoxVolumeControl";
			this.groupBoxVolumeControl.TabStop = false;
			// 
			// labelVCBinaural
			// 
			this.labelVCBinaural.Image = null;
			resources.ApplyResources(this.labelVCBinaural, "labelVCBinaural");
			this.labelVCBinaural.Name = "labelVCBinaural";
			// 
			// groupBoxVc
			// 
			this.groupBoxVc.BorderSize = 1;
			this.groupBoxVc.Controls.Add(this.comboBoxVcUp);
			this.groupBoxVc.Controls.Add(this.label3);
			this.groupBoxVc.Controls.Add(this.comboBoxVcDown);
			this.groupBoxVc.Controls.Add(this.label2);
			resources.ApplyResources(this.groupBoxVc, "groupBoxVc");
			this.groupBoxVc.Name = "groupBoxVc";
			this.groupBoxVc.TabStop = false;
			// 
			// label1
			// 
			this.label1.Image = null;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// checkBoxEnableVC
			// 
			resources.ApplyResources(this.checkBoxEnableVC, "checkBoxEnableVC");
			this.checkBoxEnableVC.Name = "checkBoxEnableVC";
			// 
			// featurePageDataLogging
			// 
			this.featurePageDataLogging.ButtonImage = null;
			this.featurePageDataLogging.CaptionInflateSize = new System.Drawing.Size(2,
				2);
			this.featurePageDataLogging.Controls.Add(this.groupBoxDataLogging);
			this.featurePageDataLogging.Controls.Add(this.checkBoxDataLogging);
			resources.ApplyResources(this.featurePageDataLogging, "featurePageDataLogging");
			this.featurePageDataLogging.FeatureSelectorLabel.AutoHeight = true;
			this.featurePageDataLogging.FeatureSelectorLabel.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("featurePageDataLogging.FeatureSelectorLabel.ImeMode"));
			this.featurePageDataLogging.FeatureSelectorLabel.Location = (System.Drawing.Point)(resources.GetObject("featurePageDataLogging.FeatureSelectorLabel.Location"));
			this.featurePageDataLogging.FeatureSelectorLabel.Name = "";
			this.featurePageDataLogging.FeatureSelectorLabel.SeparationLine = ZalleRo.AppPlatform.Gui.SeparationLinePosition.Bottom;
			this.featurePageDataLogging.FeatureSelectorLabel.SeparationLineColor = System.Drawing.Color.DarkGray;
			this.featurePageDataLogging.FeatureSelectorLabel.Size = (System.Drawing.Size)(resources.GetObject("featurePageDataLogging.FeatureSelectorLabel.Size"));
			this.featurePageDataLogging.FeatureSelectorLabel.TabIndex = ((int)(resources.GetObject("featurePageDataLogging.FeatureSelectorLabel.TabIndex")));
			this.featurePageDataLogging.Name = "featurePageDataLogging";
			this.featurePageDataLogging.TextHeight = 20;
			// 
			// groupBoxDataLogging
			// 
			this.groupBoxDataLogging.BorderSize = 1;
			this.groupBoxDataLogging.Controls.Add(this.radioButtonUserPrefLearning);
			this.groupBoxDataLogging.Controls.Add(this.radioButtonUserPrefTuning);
			resources.ApplyResources(this.groupBoxDataLogging, "groupBoxDataLogging");
			this.groupBoxDataLogging.Name = "groupBoxDataLogging";
			this.groupBoxDataLogging.TabStop = false;
			// 
			// radioButtonUserPrefLearning
			// 
			resources.ApplyResources(this.radioButtonUserPrefLearning, "radioButtonUserPrefLearning");
			this.radioButtonUserPrefLearning.Name = "radioButtonUserPrefLearning";
			// 
			// radioButtonUserPrefTuning
			// 
			resources.ApplyResources(this.radioButtonUserPrefTuning, "radioButtonUserPrefTuning");
			this.radioButtonUserPrefTuning.Name = "radioButtonUserPrefTuning";
			// 
			// featurePageBassBoost
			// 
			this.featurePageBassBoost.ButtonImage = null;
			this.featurePageBassBoost.CaptionInflateSize = new System.Drawing.Size(2,
				2);
			this.featurePageBassBoost.Controls.Add(this.checkBoxExtendedRange);
			resources.ApplyResources(this.featurePageBassBoost, "featurePageBassBoost");
			this.featurePageBassBoost.FeatureSelectorLabel.AutoHeight = true;
			this.featurePageBassBoost.FeatureSelectorLabel.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("featurePageBassBoost.FeatureSelectorLabel.ImeMode"));
			this.featurePageBassBoost.FeatureSelectorLabel.Location = (System.Drawing.Point)(resources.GetObject("featurePageBassBoost.FeatureSelectorLabel.Location"));
			this.featurePageBassBoost.FeatureSelectorLabel.Name = "";
			this.featurePageBassBoost.FeatureSelectorLabel.SeparationLine = ZalleRo.AppPlatform.Gui.SeparationLinePosition.Bottom;
			this.featurePageBassBoost.FeatureSelectorLabel.SeparationLineColor = System.Drawing.Color.DarkGray;
			this.featurePageBassBoost.FeatureSelectorLabel.Size = (System.Drawing.Size)(resources.GetObject("featurePageBassBoost.FeatureSelectorLabel.Size"));
			this.featurePageBassBoost.FeatureSelectorLabel.TabIndex = ((int)(resources.GetObject("featurePageBassBoost.FeatureSelectorLabel.TabIndex")));
			this.featurePageBassBoost.Name = "featurePageBassBoost";
			this.featurePageBassBoost.TextHeight = 20;
			// 
			// checkBoxExtendedRange
			// 
			resources.ApplyResources(this.checkBoxExtendedRange, "checkBoxExtendedRange");
			this.checkBoxExtendedRange.Name = "checkBoxExtendedRange";
			// 
			// featurePageWireless
			// 
			this.featurePageWireless.ButtonImage = null;
			this.featurePageWireless.CaptionInflateSize = new System.Drawing.Size(2,
				2);
			this.featurePageWireless.Controls.Add(this.groupBoxWF);
			resources.ApplyResources(this.featurePageWireless, "featurePageWireless");
			this.featurePageWireless.FeatureSelectorLabel.AutoHeight = true;
			this.featurePageWireless.FeatureSelectorLabel.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("featurePageWireless.FeatureSelectorLabel.ImeMode"));
			this.featurePageWireless.FeatureSelectorLabel.Location = (System.Drawing.Point)(resources.GetObject("featurePageWireless.FeatureSelectorLabel.Location"));
			this.featurePageWireless.FeatureSelectorLabel.Name = "";
			this.featurePageWireless.FeatureSelectorLabel.SeparationLine = ZalleRo.AppPlatform.Gui.SeparationLinePosition.Bottom;
			this.featurePageWireless.FeatureSelectorLabel.SeparationLineColor = System.Drawing.Color.DarkGray;
			this.featurePageWireless.FeatureSelectorLabel.Size = (System.Drawing.Size)(resources.GetObject("featurePageWireless.FeatureSelectorLabel.Size"));
			this.featurePageWireless.FeatureSelectorLabel.TabIndex = ((int)(resources.GetObject("featurePageWireless.FeatureSelectorLabel.TabIndex")));
			this.featurePageWireless.Name = "featurePageWireless";
			this.featurePageWireless.TextHeight = 20;
			// 
			// groupBoxWF
			// 
			this.groupBoxWF.BorderSize = 1;
			this.groupBoxWF.Controls.Add(this.checkBoxWirelessSynchVC);
			this.groupBoxWF.Controls.Add(this.checkBoxWirelessSynchToggle);
			resources.ApplyResources(this.groupBoxWF, "groupBoxWF");
			this.groupBoxWF.Name = "groupBoxWF";
			this.groupBoxWF.TabStop = false;
			// 
			// checkBoxWirelessSynchVC
			// 
			resources.ApplyResources(this.checkBoxWirelessSynchVC, "checkBoxWirelessSynchVC");
			this.checkBoxWirelessSynchVC.Name = "checkBoxWirelessSynchVC";
			// 
			// checkBoxWirelessSynchToggle
			// 
			resources.ApplyResources(this.checkBoxWirelessSynchToggle, "checkBoxWirelessSynchToggle");
			this.checkBoxWirelessSynchToggle.Name = "checkBoxWirelessSynchToggle";
			// 
			// featurePageAccessories
			// 
			this.featurePageAccessories.ButtonImage = null;
			this.featurePageAccessories.CaptionInflateSize = new System.Drawing.Size(2,
				2);
			this.featurePageAccessories.Controls.Add(this.groupBoxAccessoryPairingId);
			resources.ApplyResources(this.featurePageAccessories, "featurePageAccessories");
			this.featurePageAccessories.FeatureSelectorLabel.AutoHeight = true;
			this.featurePageAccessories.FeatureSelectorLabel.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("featurePageAccessories.FeatureSelectorLabel.ImeMode"));
			this.featurePageAccessories.FeatureSelectorLabel.Location = (System.Drawing.Point)(resources.GetObject("featurePageAccessories.FeatureSelectorLabel.Location"));
			this.featurePageAccessories.FeatureSelectorLabel.Name = "";
			this.featurePageAccessories.FeatureSelectorLabel.SeparationLine = ZalleRo.AppPlatform.Gui.SeparationLinePosition.Bottom;
			this.featurePageAccessories.FeatureSelectorLabel.SeparationLineColor = System.Drawing.Color.DarkGray;
			this.featurePageAccessories.FeatureSelectorLabel.Size = (System.Drawing.Size)(resources.GetObject("featurePageAccessories.FeatureSelectorLabel.Size"));
			this.featurePageAccessories.FeatureSelectorLabel.TabIndex = ((int)(resources.GetObject("featurePageAccessories.FeatureSelectorLabel.TabIndex")));
			this.featurePageAccessories.Name = "featurePageAccessories";
			this.featurePageAccessories.TextHeight = 20;
			// 
			// groupBoxAccessoryPairingId
			// 
			this.groupBoxAccessoryPairingId.BorderSize = 1;
			this.groupBoxAccessoryPairingId.Controls.Add(this.tbAccessoryPairingId);
			this.groupBoxAccessoryPairingId.Controls.Add(this.panelPairingIdNetworkIdFrame);
			this.groupBoxAccessoryPairingId.Controls.Add(this.panelPairingIdHiClassFrame);
			resources.ApplyResources(this.groupBoxAccessoryPairingId, "groupBoxAccessoryPairingId");
			this.groupBoxAccessoryPairingId.Name = "groupBoxAccessoryPairingId";
			this.groupBoxAccessoryPairingId.TabStop = false;
			// 
			// tbAccessoryPairingId
			// 			
			this.tbAccessoryPairingId.InputType = ZalleRo.AppPlatform.Gui.InputType.Integer;
			resources.ApplyResources(this.tbAccessoryPairingId, "tbAccessoryPairingId");
			this.tbAccessoryPairingId.Name = "tbAccessoryPairingId";
			this.tbAccessoryPairingId.TextChanged += new System.EventHandler(this.tbAccessoryPairingId_TextChanged);
			// 
			// panelPairingIdNetworkIdFrame
			// 
			this.panelPairingIdNetworkIdFrame.BorderColor = System.Drawing.Color.DarkGray;
			this.panelPairingIdNetworkIdFrame.Controls.Add(this.tbPairingIdNetworkId);
			this.panelPairingIdNetworkIdFrame.Controls.Add(this.labelPairingIdNetworkId);
			resources.ApplyResources(this.panelPairingIdNetworkIdFrame, "panelPairingIdNetworkIdFrame");
			this.panelPairingIdNetworkIdFrame.Name = "panelPairingIdNetworkIdFrame";
			// 
			// tbPairingIdNetworkId			
			// 
			this.tbPairingIdNetworkId.InputType = ZalleRo.AppPlatform.Gui.InputType.Integer;
			resources.ApplyResources(this.tbPairingIdNetworkId, "tbPairingIdNetworkId");
			this.tbPairingIdNetworkId.Name = "tbPairingIdNetworkId";
			this.tbPairingIdNetworkId.TextChanged += new System.EventHandler(this.tbAccessoryPairingId_TextChanged);
			// 
			// labelPairingIdNetworkId
			// 
			this.labelPairingIdNetworkId.Image = null;
			resources.ApplyResources(this.labelPairingIdNetworkId, "labelPairingIdNetworkId");
			this.labelPairingIdNetworkId.Name = "labelPairingIdNetworkId";
			// 
			// panelPairingIdHiClassFrame
			// 
			this.panelPairingIdHiClassFrame.BorderColor = System.Drawing.Color.DarkGray;
			this.panelPairingIdHiClassFrame.Controls.Add(this.tbPairingIdClass);
			this.panelPairingIdHiClassFrame.Controls.Add(this.labelPairingIdClass);
			resources.ApplyResources(this.panelPairingIdHiClassFrame, "panelPairingIdHiClassFrame");
			this.panelPairingIdHiClassFrame.Name = "panelPairingIdHiClassFrame";
			// 
			// tbPairingIdClass
			// 
			this.tbPairingIdClass.DisabledForeColor = System.Drawing.Color.Black;
			resources.ApplyResources(this.tbPairingIdClass, "tbPairingIdClass");
			this.tbPairingIdClass.InputType = ZalleRo.AppPlatform.Gui.InputType.Integer;
			this.tbPairingIdClass.Name = "tbPairingIdClass";
			// 
			// labelPairingIdClass
			// 
			this.labelPairingIdClass.Image = null;
			resources.ApplyResources(this.labelPairingIdClass, "labelPairingIdClass");
			this.labelPairingIdClass.Name = "labelPairingIdClass";
			// 
			// VoiceMessageSelectorBattery
			// 
			resources.ApplyResources(this.VoiceMessageSelectorBattery, "VoiceMessageSelectorBattery");
			this.VoiceMessageSelectorBattery.BackColor = System.Drawing.Color.Gainsboro;
			this.VoiceMessageSelectorBattery.Name = "VoiceMessageSelectorBattery";
			// 
			// VoiceMessageSelectorMicProtection
			// 
			resources.ApplyResources(this.VoiceMessageSelectorMicProtection, "VoiceMessageSelectorMicProtection");
			this.VoiceMessageSelectorMicProtection.BackColor = System.Drawing.Color.Gainsboro;
			this.VoiceMessageSelectorMicProtection.Name = "VoiceMessageSelectorMicProtection";
			// 
			// VoiceMessageSelectorProgID
			// 
			resources.ApplyResources(this.VoiceMessageSelectorProgID, "VoiceMessageSelectorProgID");
			this.VoiceMessageSelectorProgID.BackColor = System.Drawing.Color.Gainsboro;
			this.VoiceMessageSelectorProgID.Name = "VoiceMessageSelectorProgID";
			// 
			// VoiceMessageSelectorService
			// 
			resources.ApplyResources(this.VoiceMessageSelectorService, "VoiceMessageSelectorService");
			this.VoiceMessageSelectorService.BackColor = System.Drawing.Color.Gainsboro;
			this.VoiceMessageSelectorService.Name = "VoiceMessageSelectorService";
			// 
			// FormHiOptions
			// 
			this.Controls.Add(this.featureSelector1);
			resources.ApplyResources(this, "$this");
			this.Name = "FormHiOptions";
			((System.ComponentModel.ISupportInitialize)(this.comboBoxStartUp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxVcDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxVcUp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.featureSelector1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.featurePageVoiceMessages)).EndInit();
			this.featurePageVoiceMessages.ResumeLayout(false);
			this.panelVoiceMessages.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.comboBoxVoiceMsgIntensityRight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxVoiceMsgIntensityLeft)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxVoiceMsgSex)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxVoiceMsgLanguage)).EndInit();
			this.groupBoxSmarVoice.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.featurePageConfirmationBeep)).EndInit();
			this.featurePageConfirmationBeep.ResumeLayout(false);
			this.panelWarningBeeps.ResumeLayout(false);
			this.panelBeeps.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.combBoxIntensityRight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxIntensityLeft)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxPitchRight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxPitchLeft)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.featurePageManualControls)).EndInit();
			this.featurePageManualControls.ResumeLayout(false);
			this.featurePageManualControls.PerformLayout();
			this.groupBoxTacTronic.ResumeLayout(false);
			this.groupBoxTacTronicActiveProg.ResumeLayout(false);
			this.groupBoxStartupProgram.ResumeLayout(false);
			this.groupBoxDelayedStartup.ResumeLayout(false);
			this.groupBoxVolumeControl.ResumeLayout(false);
			this.groupBoxVc.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.featurePageDataLogging)).EndInit();
			this.featurePageDataLogging.ResumeLayout(false);
			this.groupBoxDataLogging.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.featurePageBassBoost)).EndInit();
			this.featurePageBassBoost.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.featurePageWireless)).EndInit();
			this.featurePageWireless.ResumeLayout(false);
			this.groupBoxWF.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.featurePageAccessories)).EndInit();
			this.featurePageAccessories.ResumeLayout(false);
			this.groupBoxAccessoryPairingId.ResumeLayout(false);
			this.groupBoxAccessoryPairingId.PerformLayout();
			this.panelPairingIdNetworkIdFrame.ResumeLayout(false);
			this.panelPairingIdNetworkIdFrame.PerformLayout();
			this.panelPairingIdHiClassFrame.ResumeLayout(false);
			this.panelPairingIdHiClassFrame.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Traces each page switch; the page selected at start is traced at the end of
		/// InitControls.
		/// </summary>
		private void featureSelector1_SelectedPageChanged(object sender, EventArgs e) {
			ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.FALogHelper.TraceSelectedPage("SelectedPageChanged", this, featureSelector1);
		}

        /// <summary>
        /// Reapplies the theme page color; subscribed in the constructor and removed in Dispose.
        /// </summary>
        private void GuiTheme_Changed(object sender, EventArgs e)
        {
            UpdateThemeColors();
        }

		/// <summary>
		/// Off: greys the active program list and the push-button picture, shows the inactive
		/// caption and image, then switches off binaural manual VC, or volume toggle A when there
		/// is no binaural one, and switches program toggle off.
		/// </summary>
		private void radioButtonPBOff_CheckedChanged(object sender, EventArgs e) {
			groupBoxTacTronicActiveProg.Enabled = false;
			pictureBoxPBVC.Enabled = false;
			label1TactronicVcPicture.Text = GuiStrings.GetString(_pushButtonVcInactiveKey);
			pictureBoxPBVC.BackgroundImage = GuiTools.GetImage("ImagesMisc.PushButtonVolumeControlRangeDisabled.jpg");
			labelVCBinaural.Enabled = false;
			if (HiOptionsFeatureHelper.IsBinauralManualVcAvailable(FittingTools.GetCurrentFitting(Side.Both))) {
				HiOptionsFeatureHelper.UpdateManualVolumeControlBEnabled(false, this);
			} else {
				HiOptionsFeatureHelper.UpdateVolumeToggleAEnabled(false, this);
			}
			UpdateProgramToggleEnabled(false);
		}

		/// <summary>
		/// Volume control: shows the active picture and caption, switches on the same kind of VC
		/// feature as the Off handler switches off, and switches program toggle off.
		/// </summary>
		private void radioButtonPBVolumeControl_CheckedChanged(object sender, EventArgs e) {
			groupBoxTacTronicActiveProg.Enabled = false;
			pictureBoxPBVC.Enabled = true;
			label1TactronicVcPicture.Text = GuiStrings.GetString(_pushButtonVcActiveKey);
			pictureBoxPBVC.BackgroundImage = GuiTools.GetImage("ImagesMisc.PushButtonVolumeControlRange.jpg");
			labelVCBinaural.Enabled = true;
			if (HiOptionsFeatureHelper.IsBinauralManualVcAvailable(FittingTools.GetCurrentFitting(Side.Both))) {
				HiOptionsFeatureHelper.UpdateManualVolumeControlBEnabled(true, this);
			} else {
				HiOptionsFeatureHelper.UpdateVolumeToggleAEnabled(true, this);
			}
			UpdateProgramToggleEnabled(false);
		}
		/// <summary>
		/// Program toggle: enables the active program list, switches the VC feature off and program
		/// toggle on; UpdateProgramToggleEnabled writes only when the fitting's side has program
		/// toggle.
		/// </summary>
		private void radioButtonPBProgramToggle_CheckedChanged(object sender, EventArgs e) {
			groupBoxTacTronicActiveProg.Enabled = true;
			pictureBoxPBVC.Enabled = false;
			label1TactronicVcPicture.Text = GuiStrings.GetString(_pushButtonVcInactiveKey);
			pictureBoxPBVC.BackgroundImage = GuiTools.GetImage("ImagesMisc.PushButtonVolumeControlRangeDisabled.jpg");
			labelVCBinaural.Enabled = false;
			if (HiOptionsFeatureHelper.IsBinauralManualVcAvailable(FittingTools.GetCurrentFitting(Side.Both))) {
				HiOptionsFeatureHelper.UpdateManualVolumeControlBEnabled(false, this);
			} else {
				HiOptionsFeatureHelper.UpdateVolumeToggleAEnabled(false, this);
			}
			UpdateProgramToggleEnabled(true);
		}
	}
}
