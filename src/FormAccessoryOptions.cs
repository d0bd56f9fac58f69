/*
 * Edits the settings of two accessory kinds, "MyPilot" and "CommButton", on private clones of the
 * newest accessory of each kind, and writes them back only when CommitChanges runs. On opening or
 * reload, Init sets up MyPilot first and CommButton second. For each kind, it either disables that
 * kind's feature-page labels or calls InitControls, which keeps one clone to edit and one as a
 * baseline, then fills the controls from the interface groups the editable clone supports. Control
 * handlers write straight into the editable clone, and the Init methods detach those handlers
 * while they set control values so that loading writes nothing back. CommitChanges compares each
 * edited clone with its baseline and distributes only the kinds that differ. DiscardChanges just
 * drops all four references.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.AccessoryManager;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppPlatform.IAcP;
using ZalleRo.AppPlatform.IAcP.Features;
using ZalleRo.AppPlatform.TypedParam;
using ZalleRo.AppPlatform.ValueTypes;
using System.Collections;
using System.Globalization;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;
using Command = ZalleRo.AppFramework.GUIResource.Command;

namespace ZalleRo.FittingApp.Fentanix
{
    public class FormAccessoryOptions : FormBase
    {
        private System.ComponentModel.IContainer components;
        private ZalleRo.AppPlatform.Gui.FeatureSelector featureSelector;
        private ZalleRo.AppPlatform.Gui.FeaturePage featurePageMyPilot;
        private ZalleRo.AppPlatform.Gui.FeaturePage featurePageCustomerSettings;
        private ZalleRo.AppPlatform.Gui.FeaturePage featurePageTechnicalSettings;
        private System.Windows.Forms.Label labelLanguage;
        private ZalleRo.AppPlatform.Gui.CheckBox checkBoxProgramDisplayMode;
        private ZalleRo.AppPlatform.Gui.ComboBox comboBoxLanguage;
        private ZalleRo.AppPlatform.Gui.GroupBox groupBoxShowNameOfCustomer;
        private ZalleRo.AppPlatform.Gui.Label labelCustomerNameEncoding;
        private ZalleRo.AppPlatform.Gui.CheckBox checkBoxSaveCustomerName;
        private ZalleRo.AppPlatform.Gui.Label label1;
        private ZalleRo.AppPlatform.Gui.TextBox textBoxCustomerName;
        private ZalleRo.AppPlatform.Gui.GroupBox groupBoxDateTimeFormat;
        private ZalleRo.AppPlatform.Gui.TableControl tableControl1;
        private ZalleRo.AppPlatform.Gui.RowControl rowControl1;
        private ZalleRo.AppPlatform.Gui.ColumnControl columnControl1;
        private ZalleRo.AppPlatform.Gui.Label label5;
        private ZalleRo.AppPlatform.Gui.ColumnControl columnControl2;
        private ZalleRo.AppPlatform.Gui.ColumnControl columnControl3;
        private ZalleRo.AppPlatform.Gui.Label label4;
        private ZalleRo.AppPlatform.Gui.RowControl rowControl2;
        private ZalleRo.AppPlatform.Gui.ColumnControl columnControl4;
        private ZalleRo.AppPlatform.Gui.GroupBox groupBoxDate;
        private ZalleRo.AppPlatform.Gui.RadioButton radioButtonDateDayMonthYear;
        private ZalleRo.AppPlatform.Gui.RadioButton radioButtonDateMonthDayYear;
        private ZalleRo.AppPlatform.Gui.ColumnControl columnControl5;
        private ZalleRo.AppPlatform.Gui.ColumnControl columnControl6;
        private ZalleRo.AppPlatform.Gui.GroupBox groupBoxTime;
        private ZalleRo.AppPlatform.Gui.RadioButton radioButtonTimeH24;
        private ZalleRo.AppPlatform.Gui.RadioButton radioButtonTimeH12;
        private ZalleRo.AppPlatform.Gui.GroupBox groupBoxBacklightInterval;
        private ZalleRo.AppPlatform.Gui.Label label6;
        private ZalleRo.AppPlatform.Gui.FeaturePage featurePageiCom;
        private ZalleRo.AppPlatform.Gui.FeaturePage featurePageVoiceDialSettings;
        private ZalleRo.AppPlatform.Gui.CheckBox checkBoxVoiceDial;
        private ZalleRo.AppPlatform.Gui.CheckBox checkBoxLastNumberRepeat;
        private ZalleRo.AppPlatform.Gui.GroupBox groupBoxVoiceDial;
        private ZalleRo.AppPlatform.Gui.Label labelCompatibilityStatement;
        private System.Windows.Forms.Label labelJapaneseInfo;
        private ZalleRo.AppPlatform.Gui.ComboBox comboBoxMyPilotSkin;
        private System.Windows.Forms.Label labelMyPilotSkin;
        private ZalleRo.AppPlatform.Gui.FeaturePage featurePageContactData;
        private ZalleRo.AppPlatform.Gui.GroupBox groupBoxContactData;
        private ZalleRo.AppPlatform.Gui.TextBox tbAddress2;
        private System.Windows.Forms.Label lblAddress2;
        private System.Windows.Forms.Label lblName;
        private ZalleRo.AppPlatform.Gui.TextBox tbName;
        private ZalleRo.AppPlatform.Gui.TextBox tbPhone;
        private ZalleRo.AppPlatform.Gui.TextBox tbAddress1;
        private System.Windows.Forms.Label lblPhone;
        private System.Windows.Forms.Label lblAddress1;
        private ZalleRo.AppPlatform.Gui.Label lblDefaultValueInfo;
        private ZalleRo.AppPlatform.Gui.CheckBox checkBoxSaveContactDataOnMyPilot;
        private ZalleRo.AppPlatform.Gui.MultiRadioButton multiRadioButtonBackLight;

        /// <summary>
        /// Editable clone of the newest MyPilot accessory, read and written by every MyPilot
        /// handler through the interface properties below. It is null until InitControls runs for
        /// MyPilot and again after DiscardChanges; in those states, the properties that dereference
        /// it throw NullReferenceException.
        /// </summary>
        private IExtendedAccessory _localAccessoryCopyMyPilot;
        /// <summary>
        /// Second clone of the same MyPilot accessory, taken at load and never edited.
        /// CommitChanges compares the editable clone against it to decide whether a write is
        /// needed.
        /// </summary>
        private IExtendedAccessory _clonedLocalAccessoryCopyMyPilot;
        /// <summary>
        /// Editable clone of the newest CommButton accessory. Only PhoneSettingsA reads it, so only
        /// the voice-dial controls change it.
        /// </summary>
        private IExtendedAccessory _localAccessoryCopyCommButton;
        /// <summary>
        /// Load-time baseline for the CommButton clone; it is used only for the comparison in
        /// CommitChanges.
        /// </summary>
        private IExtendedAccessory _clonedLocalAccessoryCopyCommButton;

        /// <summary>
        /// The encoding warning starts hidden. From then on, SetCustomerName alone switches it,
        /// using the flag returned by SetEndUserName.
        /// </summary>
        public FormAccessoryOptions()
        {
            InitializeComponent();
            labelCustomerNameEncoding.Visible = false;
        }

        /// <summary>
        /// Each accessory kind is compared and written separately, so editing only voice-dial
        /// settings writes only the CommButton configuration. Both blocks share one try, so if the
        /// MyPilot comparison or write throws, the CommButton block is skipped and the error is
        /// shown under the CommitChangesFailed caption.
        /// </summary>
        public void CommitChanges()
        {
            try
            {
                // An accessory with no difference from its baseline causes no write and no change
                // notification at all.
                if (!CommonData.AccessoryManagerNode.AccessoryEqualsExactly(_localAccessoryCopyMyPilot, _clonedLocalAccessoryCopyMyPilot))
                {
                    // The command object returned for StartWriting on Side.Both is disposed when
                    // the block ends, so the distribution and the change notification both run
                    // while it is alive.
                    using (CommonData.FacadeRoot.Command(Command.StartWriting, Side.Both, false))
                    {
                        // The edited clone's configuration is spread to the accessories of the
                        // same type. The baseline clone keeps its load-time state, so until Init
                        // runs again, a later commit still sees the same difference and writes
                        // again.
                        CommonData.AccessoryManagerNode.DistributeConfigurationAcrossEqualType(_localAccessoryCopyMyPilot);
                        AccessoriesHelper.NotifyAccessoryChanged(this, null);
                    }
                }

                if (!CommonData.AccessoryManagerNode.AccessoryEqualsExactly(_localAccessoryCopyCommButton, _clonedLocalAccessoryCopyCommButton))
                {
                    using (CommonData.FacadeRoot.Command(Command.StartWriting, Side.Both, false))
                    {
                        CommonData.AccessoryManagerNode.DistributeConfigurationAcrossEqualType(_localAccessoryCopyCommButton);
                        AccessoriesHelper.NotifyAccessoryChanged(this, null);
                    }
                }
            }
            catch (Exception ex)
            {
                DisplayError("Accessories.Caption.CommitChangesFailed", ex);
            }
        }


        /// <summary>
        /// Edits live only in the clones, so dropping the references abandons them without touching
        /// any accessory. Controls keep showing the dropped values until Init reloads them. Any
        /// handler that fires before then reaches a null clone, and its catch shows the error.
        /// </summary>
        public void DiscardChanges()
        {
            _localAccessoryCopyMyPilot = null;
            _clonedLocalAccessoryCopyMyPilot = null;
            _localAccessoryCopyCommButton = null;
            _clonedLocalAccessoryCopyCommButton = null;
        }

        /// <summary>
        /// Runs on both opening and reloading, so every step here must tolerate being repeated.
        /// MyPilot setup comes before CommButton setup, and the contact-data layout check comes
        /// after both so that it sees the text boxes InitFitterDataA just filled.
        /// </summary>
        private void Init()
        {
            try
            {
                InitMyPilotSettings();
                InitCommButtonSettings();

                // When all four contact boxes are empty, the hint label is shown and the group
                // grows to 165 pixels to fit it; when any box has text, the hint is hidden and the
                // group is 135 pixels. If MyPilot is not selected, the boxes keep whatever text
                // they had, and the check uses that.
                if (String.IsNullOrEmpty(tbName.Text)
                    && String.IsNullOrEmpty(tbPhone.Text)
                    && String.IsNullOrEmpty(tbAddress1.Text)
                    && String.IsNullOrEmpty(tbAddress2.Text))
                {
                    lblDefaultValueInfo.Visible = true;
                    groupBoxContactData.Height = 165;
                }
                else
                {
                    lblDefaultValueInfo.Visible = false;
                    groupBoxContactData.Height = 135;
                }

                // Selects the first page, in selector order, whose label is both visible and
                // selectable. The MyPilot and iCom pages are made non-selectable in
                // InitializeComponent, so in the designer order the first candidate is the
                // customer settings page. A label disabled by InitMyPilotSettings still counts,
                // because only Visible and IsSelectable are tested. If no page qualifies, the
                // selection is left unchanged.
                foreach (FeaturePage _FeatureButton in featureSelector.FeaturePages)
                    if (_FeatureButton.FeatureSelectorLabel.Visible &&
                        _FeatureButton.FeatureSelectorLabel.IsSelectable)
                    {
                        featureSelector.SelectedPage = _FeatureButton;
                        break;
                    }

                // initial log entry
                FALogHelper.TraceSelectedPage("SelectedPage.Initial", this, featureSelector);
            }
            catch (Exception ex)
            {
                // Any exception aborts the rest of Init. For example, a failure while loading
                // MyPilot leaves CommButton unloaded, the contact layout unadjusted, and no page
                // selected by this loop.
                DisplayError("Msg.Failed", ex);
            }
        }

        /// <summary>
        /// The string "MyPilot" selects the MyPilot branch; any other value takes the CommButton
        /// branch. Both clones are taken from the same newest accessory, so the editable copy and
        /// the baseline start from the same state.
        /// </summary>
        private void InitControls(string accType)
        {
            // If no accessory of this type is found and this returns null, the CloneAccessory call
            // throws, and Init's catch reports it.
            var extAccessory = CommonData.AccessoryManagerNode.GetNewestAccessory(accType);

            if (accType == "MyPilot")
            {
                _localAccessoryCopyMyPilot = extAccessory.CloneAccessory();
                _clonedLocalAccessoryCopyMyPilot = extAccessory.CloneAccessory();
                // Every Init*A call below reads its interface group from
                // _localAccessoryCopyMyPilot, so the clones must be assigned before these calls.
                InitUserA();
                InitDateTimeA();
                InitDisplayA();
                InitProgramSettingsA();
                InitOperationalSettingsA();
                InitLanguageA();
                InitFitterDataA();
            }
            else
            {
                _localAccessoryCopyCommButton = extAccessory.CloneAccessory();
                _clonedLocalAccessoryCopyCommButton = extAccessory.CloneAccessory();
                InitVoiceDialSettings();
            }
        }

        /// <summary>
        /// When MyPilot is not selected, its four page labels are disabled and no clone is made.
        /// The MyPilot fields then keep whatever an earlier load stored.
        /// </summary>
        private void InitMyPilotSettings()
        {
            if (AccessoriesHelper.GetIsAccessoryHibanSelected("MyPilot") == false)
            {
                featurePageMyPilot.FeatureSelectorLabel.Enabled = false;
                featurePageCustomerSettings.FeatureSelectorLabel.Enabled = false;
                featurePageTechnicalSettings.FeatureSelectorLabel.Enabled = false;
                featurePageContactData.FeatureSelectorLabel.Enabled = false;
            }
            else
            {
                InitControls("MyPilot");
            }
        }

        /// <summary>
        /// Same as the MyPilot case, but for CommButton: its two page labels are disabled when it
        /// is not selected; otherwise its clones and voice-dial controls are loaded.
        /// </summary>
        private void InitCommButtonSettings()
        {
            if (AccessoriesHelper.GetIsAccessoryHibanSelected("CommButton") == false)
            {
                featurePageiCom.FeatureSelectorLabel.Enabled = false;
                featurePageVoiceDialSettings.FeatureSelectorLabel.Enabled = false;
            }
            else
            {
                InitControls("CommButton");
            }
        }

        /// <summary>
        /// Decides where the contact boxes get their text. If any of the four fields on the
        /// accessory is non-empty, the accessory values are used; otherwise, the defaults stored in
        /// GuiConfig under the FitterContactData keys are used. The boxes are filled through the
        /// UpdateTextBox methods, so loading never writes back to the accessory.
        /// </summary>
        private void InitFitterDataA()
        {
            IFitterDataA fitterDataA = this.FitterDataA;

            if (fitterDataA == null)
            {
                // The Checked assignment is not guarded. If the box was checked, its handler runs,
                // disables the contact group and clears the fitter fields through SettingsSynch,
                // which does nothing when the group is missing.
                checkBoxSaveContactDataOnMyPilot.Enabled = false;
                checkBoxSaveContactDataOnMyPilot.Checked = false;
            }
            else
            {
                checkBoxSaveContactDataOnMyPilot.Enabled = true;

                if (!String.IsNullOrEmpty(fitterDataA.FitterName)
                    || !String.IsNullOrEmpty(fitterDataA.FitterPhone)
                    || !String.IsNullOrEmpty(fitterDataA.FitterAddress1)
                    || !String.IsNullOrEmpty(fitterDataA.FitterAddress2))
                {
                    // If this check changes the box, its handler runs while the accessory still
                    // holds data. The handler then sees non-empty fields and leaves them as they
                    // are.
                    checkBoxSaveContactDataOnMyPilot.Checked = true;
                    UpdateTextBoxFitterContactName(fitterDataA.FitterName);
                    UpdateTextBoxFitterContactPhone(fitterDataA.FitterPhone);
                    UpdateTextBoxFitterContactAddress1(fitterDataA.FitterAddress1);
                    UpdateTextBoxFitterContactAddress2(fitterDataA.FitterAddress2);
                }
                else
                {
                    // Defaults are only shown here. They reach the accessory when the user checks
                    // the box, because the handler copies the text boxes only while all four
                    // stored fields are empty.
                    checkBoxSaveContactDataOnMyPilot.Checked = false;
                    UpdateTextBoxFitterContactName(GuiConfig.GetValue("FitterContactData.Name", String.Empty));
                    UpdateTextBoxFitterContactPhone(GuiConfig.GetValue("FitterContactData.Phone", String.Empty));
                    UpdateTextBoxFitterContactAddress1(GuiConfig.GetValue("FitterContactData.Address1", String.Empty));
                    UpdateTextBoxFitterContactAddress2(GuiConfig.GetValue("FitterContactData.Address2", String.Empty));
                }
            }
        }

        /// <summary>
        /// The contact group's Enabled state always follows the checkbox, even when the try below
        /// fails.
        /// </summary>
        private void checkBoxSaveContactDataOnMyPilot_CheckedChanged(object sender, EventArgs e)
        {
            groupBoxContactData.Enabled = checkBoxSaveContactDataOnMyPilot.Checked;

            try
            {
                IFitterDataA fitterDataA = this.FitterDataA;

                // Checking copies the four text boxes into the accessory only when all stored
                // fields are empty, so data already on the accessory is kept. After that, typing
                // reaches the accessory through the TextChanged handlers.
                if (checkBoxSaveContactDataOnMyPilot.Checked)
                {
                    if (String.IsNullOrEmpty(fitterDataA.FitterName)
                        && String.IsNullOrEmpty(fitterDataA.FitterPhone)
                        && String.IsNullOrEmpty(fitterDataA.FitterAddress1)
                        && String.IsNullOrEmpty(fitterDataA.FitterAddress2))
                    {
                        SetFitterContactName(tbName.Text);
                        SetFitterContactPhone(tbPhone.Text);
                        SetFitterContactAddress1(tbAddress1.Text);
                        SetFitterContactAddress2(tbAddress2.Text);
                    }
                }
                else
                {
                    SetFitterContactName(String.Empty);
                    SetFitterContactPhone(String.Empty);
                    SetFitterContactAddress1(String.Empty);
                    SetFitterContactAddress2(String.Empty);
                }
            }
            catch (Exception ex)
            {
                DisplayError("Msg.Failed", ex);
            }
        }

        /// <summary>
        /// Detaching TextChanged around the assignment keeps programmatic loads from writing back
        /// through tbName_TextChanged. A new delegate for the same method on this instance removes
        /// the attached one, because delegates compare by target and method. The phone and address
        /// methods below follow the same pattern.
        /// </summary>
        private void UpdateTextBoxFitterContactName(string fitterContactName)
        {
            tbName.TextChanged -= new EventHandler(tbName_TextChanged);
            tbName.Text = fitterContactName;
            tbName.TextChanged += new EventHandler(tbName_TextChanged);
        }

        private void UpdateTextBoxFitterContactPhone(string fitterContactPhone)
        {
            tbPhone.TextChanged -= new EventHandler(tbPhone_TextChanged);
            tbPhone.Text = fitterContactPhone;
            tbPhone.TextChanged += new EventHandler(tbPhone_TextChanged);
        }

        private void UpdateTextBoxFitterContactAddress1(string fitterContactAddress1)
        {
            tbAddress1.TextChanged -= new EventHandler(tbAddress1_TextChanged);
            tbAddress1.Text = fitterContactAddress1;
            tbAddress1.TextChanged += new EventHandler(tbAddress1_TextChanged);
        }

        private void UpdateTextBoxFitterContactAddress2(string fitterContactAddress2)
        {
            tbAddress2.TextChanged -= new EventHandler(tbAddress2_TextChanged);
            tbAddress2.Text = fitterContactAddress2;
            tbAddress2.TextChanged += new EventHandler(tbAddress2_TextChanged);
        }

        /// <summary>
        /// The fitter group is looked up through SettingsSynch on the clone's underlying accessory,
        /// not through the FitterDataA property; a null result makes the call do nothing. The other
        /// three setters have the same shape and each writes a single field.
        /// </summary>
        private void SetFitterContactName(string fitterContactName)
        {
            try
            {
                IFitterDataA fitterDataA = SettingsSynch.GetAccessoryFitterDataA(_localAccessoryCopyMyPilot.Accessory);
                if (fitterDataA != null)
                {
                    fitterDataA.FitterName = fitterContactName;
                }
            }
            catch (Exception ex)
            {
                DisplayError("Msg.Failed", ex);
            }
        }

        private void SetFitterContactPhone(string fitterContactPhone)
        {
            try
            {
                IFitterDataA fitterDataA = SettingsSynch.GetAccessoryFitterDataA(_localAccessoryCopyMyPilot.Accessory);
                if (fitterDataA != null)
                {
                    fitterDataA.FitterPhone = fitterContactPhone;
                }
            }
            catch (Exception ex)
            {
                DisplayError("Msg.Failed", ex);
            }
        }

        private void SetFitterContactAddress1(string fitterContactAddress1)
        {
            try
            {
                IFitterDataA fitterDataA = SettingsSynch.GetAccessoryFitterDataA(_localAccessoryCopyMyPilot.Accessory);
                if (fitterDataA != null)
                {
                    fitterDataA.FitterAddress1 = fitterContactAddress1;
                }
            }
            catch (Exception ex)
            {
                DisplayError("Msg.Failed", ex);
            }
        }

        private void SetFitterContactAddress2(string fitterContactAddress2)
        {
            try
            {
                IFitterDataA fitterDataA = SettingsSynch.GetAccessoryFitterDataA(_localAccessoryCopyMyPilot.Accessory);
                if (fitterDataA != null)
                {
                    fitterDataA.FitterAddress2 = fitterContactAddress2;
                }
            }
            catch (Exception ex)
            {
                DisplayError("Msg.Failed", ex);
            }
        }

        /// <summary>
        /// Every text change writes the box's current text into the MyPilot clone. Nothing reaches
        /// the device until CommitChanges distributes the clone.
        /// </summary>
        private void tbName_TextChanged(object sender, EventArgs e)
        {
            SetFitterContactName(tbName.Text);
        }

        private void tbPhone_TextChanged(object sender, EventArgs e)
        {
            SetFitterContactPhone(tbPhone.Text);
        }

        private void tbAddress1_TextChanged(object sender, EventArgs e)
        {
            SetFitterContactAddress1(tbAddress1.Text);
        }

        private void tbAddress2_TextChanged(object sender, EventArgs e)
        {
            SetFitterContactAddress2(tbAddress2.Text);
        }

        /// <summary>
        /// Looked up again on every access from the editable MyPilot clone. The as cast yields null
        /// when the accessory has no group implementing IFitterDataA. The other interface
        /// properties in this class work the same way.
        /// </summary>
        private IFitterDataA FitterDataA
        {
            get
            {
                return
                    _localAccessoryCopyMyPilot.Accessory.GetFirstGroupSupportingInterface(typeof (IFitterDataA)) as
                    IFitterDataA;
            }
        }

        /// <summary>
        /// If the accessory has no IUserA group, the whole customer-name group is hidden and the
        /// name controls are left as they are.
        /// </summary>
        private void InitUserA()
        {
            IUserA userA = this.UserA;

            if (userA == null)
            {
                groupBoxShowNameOfCustomer.Visible = false;
                return;
            }

            checkBoxSaveCustomerName.CheckedChanged -= new EventHandler(checkBoxSaveCustomerName_CheckedChanged);
            // A checked box means a name is stored, so any non-empty EndUserName checks it. The
            // handler is detached during the assignment so that loading does not write a default
            // name.
            checkBoxSaveCustomerName.Checked = (userA.EndUserName != "");
            checkBoxSaveCustomerName.CheckedChanged += new EventHandler(checkBoxSaveCustomerName_CheckedChanged);
            groupBoxShowNameOfCustomer.Visible = true;
            UpdateTextBoxCustomerName(userA.EndUserName);
            textBoxCustomerName.Enabled = checkBoxSaveCustomerName.Checked;
            // The limit comes from the parameter's dynamic range, so user typing is capped at the
            // length the accessory parameter allows.
            textBoxCustomerName.MaxLength = userA.EndUserNameParam.DynamicRange.MaxLength;
        }

        private void checkBoxSaveCustomerName_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                IUserA userA = this.UserA;

                if (checkBoxSaveCustomerName.Checked)
                {
                    textBoxCustomerName.Enabled = true;

                    // A default name is written only when the stored name is empty; an existing
                    // name is kept. AccessoriesHelper is given the same maximum length that caps
                    // the text box.
                    if (userA.EndUserName == "")
                    {
                        SetCustomerName(AccessoriesHelper.GetDefaultCustomerName(UserA.EndUserNameParam.DynamicRange.MaxLength));
                    }
                }
                else
                {
                    textBoxCustomerName.Enabled = false;

                    // Unchecking stores an empty name, and SetCustomerName then empties the text
                    // box as well.
                    SetCustomerName("");
                }
            }
            catch (Exception ex)
            {
                DisplayError("Msg.Failed", ex);
            }
        }

        private void UpdateTextBoxCustomerName(string customerName)
        {
            textBoxCustomerName.TextChanged -= new EventHandler(textBoxCustomerName_TextChanged);
            textBoxCustomerName.Text = customerName;
            textBoxCustomerName.TextChanged += new EventHandler(textBoxCustomerName_TextChanged);
        }

        /// <summary>
        /// SetEndUserName reports, in validCustomerName, the name actually stored, and returns the
        /// flag that shows the red encoding warning. The box is then rewritten with that stored
        /// name without re-raising TextChanged, so after each call it shows what the clone holds.
        /// </summary>
        private void SetCustomerName(string customerName)
        {
            try
            {
                string validCustomerName = "";
                labelCustomerNameEncoding.Visible = _localAccessoryCopyMyPilot.SetEndUserName(customerName, out validCustomerName);
                UpdateTextBoxCustomerName(validCustomerName);
            }
            catch (Exception ex)
            {
                DisplayError("Msg.Failed", ex);
            }
        }

        /// <summary>
        /// Each edit makes a round trip through SetCustomerName, so the box is overwritten with
        /// whatever SetEndUserName reports as stored.
        /// </summary>
        private void textBoxCustomerName_TextChanged(object sender, EventArgs e)
        {
            SetCustomerName(textBoxCustomerName.Text);
        }

        private IUserA UserA
        {
            get
            {
                return
                    _localAccessoryCopyMyPilot.Accessory.GetFirstGroupSupportingInterface(typeof (IUserA)) as IUserA;
            }
        }

        /// <summary>
        /// If the accessory has no IDateTimeA group, the whole date/time format group is hidden and
        /// none of the radio buttons is loaded.
        /// </summary>
        private void InitDateTimeA()
        {
            IDateTimeA dateTimeA = this.DateTimeA;

            if (dateTimeA == null)
            {
                groupBoxDateTimeFormat.Visible = false;
                return;
            }

            //Clean up the design time colors
            groupBoxDate.BackColor = groupBoxTime.BackColor = GuiTheme.Current.GetColor(ThemeColors.GroupBoxBackground);

            //Make the Group visible:
            groupBoxDateTimeFormat.Visible = true;

            // Both date handlers stay detached while loading. A stored mode that matches neither
            // value leaves both buttons unchecked.
            radioButtonDateMonthDayYear.CheckedChanged -= new EventHandler(radioButtonDate_CheckedChanged);
            radioButtonDateDayMonthYear.CheckedChanged -= new EventHandler(radioButtonDate_CheckedChanged);

            // initialize
            radioButtonDateDayMonthYear.Checked = (dateTimeA.DateDisplayMode == DateDisplayMode.DayMonthYear);
            radioButtonDateMonthDayYear.Checked = (dateTimeA.DateDisplayMode == DateDisplayMode.MonthDayYear);

            radioButtonDateDayMonthYear.CheckedChanged += new EventHandler(radioButtonDate_CheckedChanged);
            radioButtonDateMonthDayYear.CheckedChanged += new EventHandler(radioButtonDate_CheckedChanged);

            // set tags
            radioButtonDateDayMonthYear.Tag = DateDisplayMode.DayMonthYear;
            radioButtonDateMonthDayYear.Tag = DateDisplayMode.MonthDayYear;

            // set display strings; a reload replaces the example of the earlier load
            radioButtonDateDayMonthYear.Text = radioButtonDateDayMonthYear.Text.Split(new[] { "  (" }, StringSplitOptions.None)[0] + "  (" + DateTime.Now.ToString("dd.MM.yyyy", DateTimeFormatInfo.InvariantInfo) + ")";
            radioButtonDateMonthDayYear.Text = radioButtonDateMonthDayYear.Text.Split(new[] { "  (" }, StringSplitOptions.None)[0] + "  (" + DateTime.Now.ToString("MM/dd/yyyy", DateTimeFormatInfo.InvariantInfo) + ")";

            radioButtonTimeH12.CheckedChanged -= new EventHandler(radioButtonTime_CheckedChanged);
            radioButtonTimeH24.CheckedChanged -= new EventHandler(radioButtonTime_CheckedChanged);

            // initialize
            radioButtonTimeH12.Checked = (dateTimeA.TimeDisplayMode == TimeDisplayMode.H12);
            radioButtonTimeH24.Checked = (dateTimeA.TimeDisplayMode == TimeDisplayMode.H24);

            radioButtonTimeH12.CheckedChanged += new EventHandler(radioButtonTime_CheckedChanged);
            radioButtonTimeH24.CheckedChanged += new EventHandler(radioButtonTime_CheckedChanged);

            // set tags
            radioButtonTimeH12.Tag = TimeDisplayMode.H12;
            radioButtonTimeH24.Tag = TimeDisplayMode.H24;

            // set display strings; a reload replaces the example of the earlier load
            radioButtonTimeH12.Text = radioButtonTimeH12.Text.Split(new[] { "  (" }, StringSplitOptions.None)[0] + "  (" + DateTime.Now.ToString("hh:mm tt", DateTimeFormatInfo.InvariantInfo) + ")";
            radioButtonTimeH24.Text = radioButtonTimeH24.Text.Split(new[] { "  (" }, StringSplitOptions.None)[0] + "  (" + DateTime.Now.ToString("HH:mm", DateTimeFormatInfo.InvariantInfo) + ")";
        }

        private void featureSelector_SelectedPageChanged(object sender, EventArgs e)
        {
            FALogHelper.TraceSelectedPage("SelectedPageChanged", this, featureSelector);
        }

        /// <summary>
        /// rb.Checked is not tested, so the button losing its check also writes its own Tag when
        /// its event fires.
        /// </summary>
        private void radioButtonDate_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                ZalleRo.AppPlatform.Gui.RadioButton rb = (ZalleRo.AppPlatform.Gui.RadioButton)sender;

                if (rb.Tag != null)
                    DateTimeA.DateDisplayMode = (DateDisplayMode)rb.Tag;
            }
            catch (Exception ex)
            {
                DisplayError("Msg.Failed", ex);
            }
        }

        /// <summary>
        /// Works like the date handler: each time button's Tag holds its TimeDisplayMode, and an
        /// unchecked button writes too.
        /// </summary>
        private void radioButtonTime_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                ZalleRo.AppPlatform.Gui.RadioButton rb = (ZalleRo.AppPlatform.Gui.RadioButton)sender;

                if (rb.Tag != null)
                    DateTimeA.TimeDisplayMode = (TimeDisplayMode)rb.Tag;
            }
            catch (Exception ex)
            {
                DisplayError("Msg.Failed", ex);
            }
        }


        private IDateTimeA DateTimeA
        {
            get
            {
                return
                    _localAccessoryCopyMyPilot.Accessory.GetFirstGroupSupportingInterface(typeof (IDateTimeA)) as
                    IDateTimeA;
            }
        }

        /// <summary>
        /// If the accessory has no IDisplayA group, the backlight group is hidden and the item list
        /// is left as it is.
        /// </summary>
        private void InitDisplayA()
        {
            IDisplayA displayA = this.DisplayA;

            if (displayA == null)
            {
                groupBoxBacklightInterval.Visible = false;
                return;
            }

            //Make the Group visible:
            groupBoxBacklightInterval.Visible = true;

            multiRadioButtonBackLight.CheckedChanged -= new ControlEventHandler(multiRadioButtonBackLight_CheckedChanged);

            // The items of an earlier load go first, so a reload lists each setting once.
            multiRadioButtonBackLight.Items.Clear();
            // Only BacklightIntervalSetting values whose name passes the parameter's IsInRange
            // check are offered. Each is shown as its integer value and carries the enum value,
            // which the handler reads back from the checked item's Tag.
            foreach (BacklightIntervalSetting bls in Enum.GetValues(typeof (BacklightIntervalSetting)))
            {
                if (displayA.BacklightIntervalSecondsParam.DynamicRange.IsInRange(bls.ToString()))
                {
                    multiRadioButtonBackLight.AddItem(((int)bls).ToString(), bls);
                }
            }

            // The stored interval is checked before the handler is reattached, so loading writes
            // nothing back.
            multiRadioButtonBackLight.SetCheckedItem(displayA.BacklightIntervalSeconds);
            multiRadioButtonBackLight.CheckedChanged += new ControlEventHandler(multiRadioButtonBackLight_CheckedChanged);
        }

        /// <summary>
        /// If no item is checked, reading Tag from the null CheckedItem throws, and the catch shows
        /// the error.
        /// </summary>
        private void multiRadioButtonBackLight_CheckedChanged(object sender, ControlEventArgs e)
        {
            try
            {
                MultiRadioButton multiBL = (MultiRadioButton)sender;

                DisplayA.BacklightIntervalSeconds = (BacklightIntervalSetting)multiBL.CheckedItem.Tag;
            }
            catch (Exception ex)
            {
                DisplayError("Msg.Failed", ex);
            }
        }

        private IDisplayA DisplayA
        {
            get
            {
                return
                    _localAccessoryCopyMyPilot.Accessory.GetFirstGroupSupportingInterface(typeof (IDisplayA)) as
                    IDisplayA;
            }
        }

        /// <summary>
        /// If the accessory has no IProgramSettingsA group, only the checkbox is hidden.
        /// </summary>
        private void InitProgramSettingsA()
        {
            IProgramSettingsA programSettingsA = this.ProgramSettingsA;

            if (programSettingsA == null)
            {
                checkBoxProgramDisplayMode.Visible = false;
                return;
            }

            checkBoxProgramDisplayMode.CheckedChanged -=
                new EventHandler(checkBoxProgramDisplayMode_CheckedChanged);

            // The box is checked for any stored mode other than Number, while the handler writes
            // back only Name or Number.
            checkBoxProgramDisplayMode.Checked = (programSettingsA.ProgramDisplayMode != ProgramDisplayMode.Number);

            checkBoxProgramDisplayMode.CheckedChanged +=
                new EventHandler(checkBoxProgramDisplayMode_CheckedChanged);
        }

        private void checkBoxProgramDisplayMode_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (checkBoxProgramDisplayMode.Checked)
                    ProgramSettingsA.ProgramDisplayMode = ProgramDisplayMode.Name;
                else
                    ProgramSettingsA.ProgramDisplayMode = ProgramDisplayMode.Number;
            }
            catch (Exception ex)
            {
                DisplayError("Msg.Failed", ex);
            }
        }

        private IProgramSettingsA ProgramSettingsA
        {
            get
            {
                return
                    _localAccessoryCopyMyPilot.Accessory.GetFirstGroupSupportingInterface(typeof (IProgramSettingsA)) as
                    IProgramSettingsA;
            }
        }

        /// <summary>
        /// If the accessory has no IOperationalSettingsA group, the skin label and combo are
        /// disabled rather than hidden, and the list is not refilled.
        /// </summary>
        private void InitOperationalSettingsA()
        {
            IOperationalSettingsA operationalSettingsA = this.OperationalSettingsA;

            if (operationalSettingsA == null)
            {
                labelMyPilotSkin.Enabled = false;
                comboBoxMyPilotSkin.Enabled = false;
                return;
            }

            comboBoxMyPilotSkin.SelectedValueChanged -= new EventHandler(comboBoxMyPilotSkin_SelectedValueChanged);

            // Exactly two skins are offered, each labelled through a GuiStrings key built from its
            // enum name. A stored skin that is neither of them leaves the combo with no selection.
            ArrayList activeMyPilotSkins = new ArrayList();
            activeMyPilotSkins.Add(new ListEntry(
                                       GuiStrings.GetString("Accessories.MyPilotSkin." +
                                                            ActiveMyPilotSkin.HansabeGreyGreen.ToString()),
                                       ActiveMyPilotSkin.HansabeGreyGreen));
            activeMyPilotSkins.Add(new ListEntry(
                                       GuiStrings.GetString("Accessories.MyPilotSkin." +
                                                            ActiveMyPilotSkin.NamibGrey.ToString()),
                                       ActiveMyPilotSkin.NamibGrey));

            // fill myPilot skin entries
            InitComboBox(comboBoxMyPilotSkin, activeMyPilotSkins, operationalSettingsA.MyPilotSkin);
            comboBoxMyPilotSkin.SelectedValueChanged += new EventHandler(comboBoxMyPilotSkin_SelectedValueChanged);
        }

        /// <summary>
        /// If nothing is selected, the cast yields null and reading Value throws; the catch shows
        /// that error.
        /// </summary>
        private void comboBoxMyPilotSkin_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                ActiveMyPilotSkin switchId = (ActiveMyPilotSkin)((ListEntry)comboBoxMyPilotSkin.SelectedItem).Value;
                OperationalSettingsA.MyPilotSkin = switchId;
            }
            catch (Exception ex)
            {
                DisplayError("Msg.Failed", ex);
            }
        }

        private IOperationalSettingsA OperationalSettingsA
        {
            get
            {
                return
                    _localAccessoryCopyMyPilot.Accessory.GetFirstGroupSupportingInterface(typeof(IOperationalSettingsA)) as
                    IOperationalSettingsA;
            }
        }

        /// <summary>
        /// Reads its interface group from the CommButton clone, not the MyPilot one.
        /// </summary>
        private void InitVoiceDialSettings()
        {
            IPhoneSettingsA phoneSettingsA = this.PhoneSettingsA;

            if (phoneSettingsA == null)
            {
                // Without the phone-settings group, both checkboxes are disabled and the
                // compatibility label switches to the unavailable warning. Each such load builds a
                // new bold Font from the label's current font.
                checkBoxLastNumberRepeat.Enabled = false;
                checkBoxVoiceDial.Enabled = false;
                labelCompatibilityStatement.Text = GuiStrings.GetString("Accessories.Option.FeatureUnavailableWarning");
                labelCompatibilityStatement.Font = new System.Drawing.Font(labelCompatibilityStatement.Font, System.Drawing.FontStyle.Bold);
                return;
            }

            // Both checkboxes are loaded with their handlers detached, so setting Checked here
            // writes nothing to the clone.
            checkBoxLastNumberRepeat.CheckedChanged -= new EventHandler(checkBoxLastNumberRepeat_CheckedChanged);
            checkBoxLastNumberRepeat.Checked = phoneSettingsA.RepeatDialEnable;
            checkBoxLastNumberRepeat.CheckedChanged += new EventHandler(checkBoxLastNumberRepeat_CheckedChanged);

            checkBoxVoiceDial.CheckedChanged -= new EventHandler(checkBoxVoiceDial_CheckedChanged);
            checkBoxVoiceDial.Checked = phoneSettingsA.VoiceDialEnable;
            checkBoxVoiceDial.CheckedChanged += new EventHandler(checkBoxVoiceDial_CheckedChanged);

            labelCompatibilityStatement.Text = GuiStrings.GetString("Accessories.Option.VoiceDialingWarning");
        }

        /// <summary>
        /// Writes the flag into the CommButton clone; the change reaches the accessory only through
        /// CommitChanges.
        /// </summary>
        private void checkBoxVoiceDial_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                PhoneSettingsA.VoiceDialEnable = checkBoxVoiceDial.Checked;
            }
            catch (Exception ex)
            {
                DisplayError("Msg.Failed", ex);
            }
        }

        private void checkBoxLastNumberRepeat_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                PhoneSettingsA.RepeatDialEnable = checkBoxLastNumberRepeat.Checked;
            }
            catch (Exception ex)
            {
                DisplayError("Msg.Failed", ex);
            }
        }

        private IPhoneSettingsA PhoneSettingsA
        {
            get
            {
                return _localAccessoryCopyCommButton.Accessory.GetFirstGroupSupportingInterface(typeof (IPhoneSettingsA)) as
                    IPhoneSettingsA;
            }
        }

        /// <summary>
        /// If the accessory has no ILanguageA group, only the combo is hidden; labelLanguage and
        /// labelJapaneseInfo keep their current state.
        /// </summary>
        private void InitLanguageA()
        {
            ILanguageA languageA = this.LanguageA;

            if (languageA == null)
            {
                comboBoxLanguage.Visible = false;
                return;
            }

            //detach eventhandler
            comboBoxLanguage.SelectedValueChanged -= new EventHandler(comboBoxLanguage_SelectedValueChanged);

            string currentCultureName = LanguageA.LanguageName;
            // The sorted list maps display names to CultureInfo values, so entries appear in key
            // order.
            SortedList sortList = Languages.Instance.GetDisplayLanguages(LanguageA.SupportedLanguages);
            // This placeholder has a null value. When no culture's Name equals the stored
            // LanguageName, InitComboBox receives null and selects nothing.
            ListEntry currentEntry = new ListEntry("", null);
            ArrayList entries = new ArrayList();
            foreach (string item in sortList.Keys)
            {
                // A value that is not a CultureInfo becomes null through as, and reading its Name
                // then throws, which Init's catch reports.
                CultureInfo nextCulture = sortList[item] as CultureInfo;
                ListEntry nextLangEntry = new ListEntry(item, nextCulture);

                entries.Add(nextLangEntry);

                if (nextCulture.Name == currentCultureName)
                {
                    currentEntry = nextLangEntry;
                }
            }

            // fill value for languages
            InitComboBox(comboBoxLanguage, entries, currentEntry.Value);

            // The Japanese hint follows the stored language, not the combo, so it is right even
            // when the combo has no selection.
            this.CheckForJapaneseLanguage();

            //re-attach the event handler
            comboBoxLanguage.SelectedValueChanged += new EventHandler(comboBoxLanguage_SelectedValueChanged);
        }

        /// <summary>
        /// Stores the chosen culture's Name in the clone, then re-evaluates the Japanese hint
        /// against the value just stored.
        /// </summary>
        private void comboBoxLanguage_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                CultureInfo cultureInfo = (CultureInfo)((ListEntry)comboBoxLanguage.SelectedItem).Value;
                LanguageA.LanguageName = cultureInfo.Name;
                this.CheckForJapaneseLanguage();
            }
            catch (Exception ex)
            {
                DisplayError("Msg.Failed", ex);
            }
        }

        /// <summary>
        /// Compares the stored name with the exact string "ja", so a region-specific name such as
        /// "ja-JP" does not show the label.
        /// </summary>
        private void CheckForJapaneseLanguage()
        {
            labelJapaneseInfo.Visible = (LanguageA.LanguageName == "ja");
        }

        private ILanguageA LanguageA
        {
            get
            {
                return
                    _localAccessoryCopyMyPilot.Accessory.GetFirstGroupSupportingInterface(typeof (ILanguageA)) as
                    ILanguageA;
            }
        }

        /// <summary>
        /// An empty list leaves the combo box unchanged, including any old items. The item that
        /// equals selectedValue is selected; a null selectedValue leaves no item selected.
        /// </summary>
        private void InitComboBox(ZalleRo.AppPlatform.Gui.ComboBox cb, ArrayList entries, object selectedValue)
        {
            if (entries.Count > 0)
            {
                cb.Items.Clear();

                foreach (ListEntry entry in entries)
                {
                    cb.Items.Add(entry);
                    // object.Equals handles null on either side. If several entries match, the
                    // last one added stays selected.
                    if (object.Equals(selectedValue, entry.Value))
                    {
                        cb.SelectedItem = entry;
                    }
                }

                // Called only when the items were actually replaced, after all of them are in the
                // list.
                cb.SetAutoDropDownWidth();
            }
        }

        /// <summary>
        /// Every handler routes its exception here with a caption resource key. CommitChanges uses
        /// its own caption; the other callers use "Msg.Failed".
        /// </summary>
        private void DisplayError(string caption, Exception ex)
        {
            AccessoriesHelper.ShowAccessoryExceptionInfo(ex, caption);
        }

        #region overrides

        /// <summary>
        /// Init runs after the base implementation, on opening here and on reloading below. A
        /// reload rebuilds the clones and controls of each selected accessory from its newest
        /// version, so edits not yet committed in the old clones are lost.
        /// </summary>
        protected override void OnOpening(EventArgs e)
        {
            base.OnOpening(e);
            Init();
        }

        /// <summary>
        /// Closing adds nothing of its own; neither CommitChanges nor DiscardChanges is called
        /// here.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
        }
        protected override void OnReloading(EventArgs e)
        {
            base.OnReloading(e);
            Init();
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// The designer container is disposed only when disposing is true; the base class handles
        /// the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout and texts come from the form's resources. The only event hookups made here are
        /// page-change logging, the contact-data checkbox and the four contact text boxes; all
        /// other handlers are attached by the Init methods, so they stay inactive until the first
        /// Init. The MyPilot and iCom pages get non-selectable labels, which the page-selection
        /// loop in Init skips.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAccessoryOptions));
            featureSelector = new ZalleRo.AppPlatform.Gui.FeatureSelector();
            featurePageMyPilot = new ZalleRo.AppPlatform.Gui.FeaturePage();
            featurePageCustomerSettings = new ZalleRo.AppPlatform.Gui.FeaturePage();
            comboBoxMyPilotSkin = new ZalleRo.AppPlatform.Gui.ComboBox();
            labelMyPilotSkin = new System.Windows.Forms.Label();
            groupBoxShowNameOfCustomer = new ZalleRo.AppPlatform.Gui.GroupBox();
            labelCustomerNameEncoding = new ZalleRo.AppPlatform.Gui.Label();
            checkBoxSaveCustomerName = new ZalleRo.AppPlatform.Gui.CheckBox();
            label1 = new ZalleRo.AppPlatform.Gui.Label();
            textBoxCustomerName = new ZalleRo.AppPlatform.Gui.TextBox();
            labelJapaneseInfo = new System.Windows.Forms.Label();
            checkBoxProgramDisplayMode = new ZalleRo.AppPlatform.Gui.CheckBox();
            comboBoxLanguage = new ZalleRo.AppPlatform.Gui.ComboBox();
            labelLanguage = new System.Windows.Forms.Label();
            featurePageTechnicalSettings = new ZalleRo.AppPlatform.Gui.FeaturePage();
            groupBoxDateTimeFormat = new ZalleRo.AppPlatform.Gui.GroupBox();
            tableControl1 = new ZalleRo.AppPlatform.Gui.TableControl();
            rowControl1 = new ZalleRo.AppPlatform.Gui.RowControl();
            columnControl1 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            label5 = new ZalleRo.AppPlatform.Gui.Label();
            columnControl2 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            columnControl3 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            label4 = new ZalleRo.AppPlatform.Gui.Label();
            rowControl2 = new ZalleRo.AppPlatform.Gui.RowControl();
            columnControl4 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            groupBoxDate = new ZalleRo.AppPlatform.Gui.GroupBox();
            radioButtonDateDayMonthYear = new ZalleRo.AppPlatform.Gui.RadioButton();
            radioButtonDateMonthDayYear = new ZalleRo.AppPlatform.Gui.RadioButton();
            columnControl5 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            columnControl6 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            groupBoxTime = new ZalleRo.AppPlatform.Gui.GroupBox();
            radioButtonTimeH24 = new ZalleRo.AppPlatform.Gui.RadioButton();
            radioButtonTimeH12 = new ZalleRo.AppPlatform.Gui.RadioButton();
            groupBoxBacklightInterval = new ZalleRo.AppPlatform.Gui.GroupBox();
            label6 = new ZalleRo.AppPlatform.Gui.Label();
            multiRadioButtonBackLight = new ZalleRo.AppPlatform.Gui.MultiRadioButton();
            featurePageContactData = new ZalleRo.AppPlatform.Gui.FeaturePage();
            checkBoxSaveContactDataOnMyPilot = new ZalleRo.AppPlatform.Gui.CheckBox();
            groupBoxContactData = new ZalleRo.AppPlatform.Gui.GroupBox();
            lblDefaultValueInfo = new ZalleRo.AppPlatform.Gui.Label();
            tbAddress2 = new ZalleRo.AppPlatform.Gui.TextBox();
            lblAddress2 = new System.Windows.Forms.Label();
            lblName = new System.Windows.Forms.Label();
            tbName = new ZalleRo.AppPlatform.Gui.TextBox();
            tbPhone = new ZalleRo.AppPlatform.Gui.TextBox();
            tbAddress1 = new ZalleRo.AppPlatform.Gui.TextBox();
            lblPhone = new System.Windows.Forms.Label();
            lblAddress1 = new System.Windows.Forms.Label();
            featurePageiCom = new ZalleRo.AppPlatform.Gui.FeaturePage();
            featurePageVoiceDialSettings = new ZalleRo.AppPlatform.Gui.FeaturePage();
            groupBoxVoiceDial = new ZalleRo.AppPlatform.Gui.GroupBox();
            labelCompatibilityStatement = new ZalleRo.AppPlatform.Gui.Label();
            checkBoxVoiceDial = new ZalleRo.AppPlatform.Gui.CheckBox();
            checkBoxLastNumberRepeat = new ZalleRo.AppPlatform.Gui.CheckBox();
            ((ISupportInitialize)featureSelector).BeginInit();
            ((ISupportInitialize)featurePageMyPilot).BeginInit();
            ((ISupportInitialize)featurePageCustomerSettings).BeginInit();
            featurePageCustomerSettings.SuspendLayout();
            ((ISupportInitialize)comboBoxMyPilotSkin).BeginInit();
            groupBoxShowNameOfCustomer.SuspendLayout();
            ((ISupportInitialize)comboBoxLanguage).BeginInit();
            ((ISupportInitialize)featurePageTechnicalSettings).BeginInit();
            featurePageTechnicalSettings.SuspendLayout();
            groupBoxDateTimeFormat.SuspendLayout();
            tableControl1.SuspendLayout();
            rowControl1.SuspendLayout();
            columnControl1.SuspendLayout();
            columnControl3.SuspendLayout();
            rowControl2.SuspendLayout();
            columnControl4.SuspendLayout();
            groupBoxDate.SuspendLayout();
            columnControl6.SuspendLayout();
            groupBoxTime.SuspendLayout();
            groupBoxBacklightInterval.SuspendLayout();
            ((ISupportInitialize)featurePageContactData).BeginInit();
            featurePageContactData.SuspendLayout();
            groupBoxContactData.SuspendLayout();
            ((ISupportInitialize)featurePageiCom).BeginInit();
            ((ISupportInitialize)featurePageVoiceDialSettings).BeginInit();
            featurePageVoiceDialSettings.SuspendLayout();
            groupBoxVoiceDial.SuspendLayout();
            SuspendLayout();
            // 
            // featureSelector
            // 
            resources.ApplyResources(featureSelector, "featureSelector");
            featureSelector.FeaturePages.Add(featurePageMyPilot);
            featureSelector.FeaturePages.Add(featurePageCustomerSettings);
            featureSelector.FeaturePages.Add(featurePageTechnicalSettings);
            featureSelector.FeaturePages.Add(featurePageContactData);
            featureSelector.FeaturePages.Add(featurePageiCom);
            featureSelector.FeaturePages.Add(featurePageVoiceDialSettings);
            featureSelector.Name = "featureSelector";
            featureSelector.SelectedPageChanged += new EventHandler(featureSelector_SelectedPageChanged);
            // 
            // featurePageMyPilot
            // 
            featurePageMyPilot.BackColor = System.Drawing.Color.LightGray;
            featurePageMyPilot.ButtonImage = null;
            featurePageMyPilot.CaptionInflateSize = new System.Drawing.Size(2, 2);
            resources.ApplyResources(featurePageMyPilot, "featurePageMyPilot");
            featurePageMyPilot.FeatureSelectorLabel.AutoHeight = true;
            featurePageMyPilot.FeatureSelectorLabel.FontStyle = System.Drawing.FontStyle.Bold;
            featurePageMyPilot.FeatureSelectorLabel.ImeMode = (ImeMode)resources.GetObject("featurePageMyPilot.FeatureSelectorLabel.ImeMode");
            featurePageMyPilot.FeatureSelectorLabel.IsSelectable = false;
            featurePageMyPilot.FeatureSelectorLabel.Location = (System.Drawing.Point)resources.GetObject("featurePageMyPilot.FeatureSelectorLabel.Location");
            featurePageMyPilot.FeatureSelectorLabel.Name = "";
            featurePageMyPilot.FeatureSelectorLabel.SeparationLine = SeparationLinePosition.Top;
            featurePageMyPilot.FeatureSelectorLabel.Size = (System.Drawing.Size)resources.GetObject("featurePageMyPilot.FeatureSelectorLabel.Size");
            featurePageMyPilot.FeatureSelectorLabel.TabIndex = (int)resources.GetObject("featurePageMyPilot.FeatureSelectorLabel.TabIndex");
            featurePageMyPilot.FeatureSelectorLabel.Text = resources.GetString("featurePageMyPilot.FeatureSelectorLabel.Text");
            featurePageMyPilot.Name = "featurePageMyPilot";
            featurePageMyPilot.Text = null;
            featurePageMyPilot.TextBackColor = System.Drawing.Color.Gray;
            featurePageMyPilot.TextForeColor = System.Drawing.Color.White;
            featurePageMyPilot.TextHeight = 20;
            // 
            // featurePageCustomerSettings
            // 
            featurePageCustomerSettings.ButtonImage = null;
            featurePageCustomerSettings.CaptionInflateSize = new System.Drawing.Size(2, 2);
            featurePageCustomerSettings.Controls.Add(comboBoxMyPilotSkin);
            featurePageCustomerSettings.Controls.Add(labelMyPilotSkin);
            featurePageCustomerSettings.Controls.Add(groupBoxShowNameOfCustomer);
            featurePageCustomerSettings.Controls.Add(labelJapaneseInfo);
            featurePageCustomerSettings.Controls.Add(checkBoxProgramDisplayMode);
            featurePageCustomerSettings.Controls.Add(comboBoxLanguage);
            featurePageCustomerSettings.Controls.Add(labelLanguage);
            resources.ApplyResources(featurePageCustomerSettings, "featurePageCustomerSettings");
            featurePageCustomerSettings.FeatureSelectorLabel.AutoHeight = true;
            featurePageCustomerSettings.FeatureSelectorLabel.ImeMode = (ImeMode)resources.GetObject("featurePageCustomerSettings.FeatureSelectorLabel.ImeMode");
            featurePageCustomerSettings.FeatureSelectorLabel.Location = (System.Drawing.Point)resources.GetObject("featurePageCustomerSettings.FeatureSelectorLabel.Location");
            featurePageCustomerSettings.FeatureSelectorLabel.Name = "";
            featurePageCustomerSettings.FeatureSelectorLabel.Size = (System.Drawing.Size)resources.GetObject("featurePageCustomerSettings.FeatureSelectorLabel.Size");
            featurePageCustomerSettings.FeatureSelectorLabel.TabIndex = (int)resources.GetObject("featurePageCustomerSettings.FeatureSelectorLabel.TabIndex");
            featurePageCustomerSettings.Name = "featurePageCustomerSettings";
            featurePageCustomerSettings.TextForeColor = System.Drawing.Color.White;
            featurePageCustomerSettings.TextHeight = 20;
            // 
            // comboBoxMyPilotSkin
            // 
            comboBoxMyPilotSkin.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(comboBoxMyPilotSkin, "comboBoxMyPilotSkin");
            comboBoxMyPilotSkin.Name = "comboBoxMyPilotSkin";
            // 
            // labelMyPilotSkin
            // 
            resources.ApplyResources(labelMyPilotSkin, "labelMyPilotSkin");
            labelMyPilotSkin.Name = "labelMyPilotSkin";
            // 
            // groupBoxShowNameOfCustomer
            // 
            resources.ApplyResources(groupBoxShowNameOfCustomer, "groupBoxShowNameOfCustomer");
            groupBoxShowNameOfCustomer.BorderSize = 1;
            groupBoxShowNameOfCustomer.Controls.Add(labelCustomerNameEncoding);
            groupBoxShowNameOfCustomer.Controls.Add(checkBoxSaveCustomerName);
            groupBoxShowNameOfCustomer.Controls.Add(label1);
            groupBoxShowNameOfCustomer.Controls.Add(textBoxCustomerName);
            groupBoxShowNameOfCustomer.Name = "groupBoxShowNameOfCustomer";
            groupBoxShowNameOfCustomer.TabStop = false;
            // 
            // labelCustomerNameEncoding
            // 
            resources.ApplyResources(labelCustomerNameEncoding, "labelCustomerNameEncoding");
            labelCustomerNameEncoding.ForeColor = System.Drawing.Color.Red;
            labelCustomerNameEncoding.Image = null;
            labelCustomerNameEncoding.Name = "labelCustomerNameEncoding";
            // 
            // checkBoxSaveCustomerName
            // 
            resources.ApplyResources(checkBoxSaveCustomerName, "checkBoxSaveCustomerName");
            checkBoxSaveCustomerName.Name = "checkBoxSaveCustomerName";
            checkBoxSaveCustomerName.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.BackColor = System.Drawing.Color.Silver;
            label1.Image = null;
            label1.Name = "label1";
            // 
            // textBoxCustomerName
            // 
            resources.ApplyResources(textBoxCustomerName, "textBoxCustomerName");
            textBoxCustomerName.Name = "textBoxCustomerName";
            // 
            // labelJapaneseInfo
            // 
            resources.ApplyResources(labelJapaneseInfo, "labelJapaneseInfo");
            labelJapaneseInfo.Name = "labelJapaneseInfo";
            // 
            // checkBoxProgramDisplayMode
            // 
            resources.ApplyResources(checkBoxProgramDisplayMode, "checkBoxProgramDisplayMode");
            checkBoxProgramDisplayMode.Name = "checkBoxProgramDisplayMode";
            checkBoxProgramDisplayMode.UseVisualStyleBackColor = true;
            // 
            // comboBoxLanguage
            // 
            comboBoxLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(comboBoxLanguage, "comboBoxLanguage");
            comboBoxLanguage.Name = "comboBoxLanguage";
            // 
            // labelLanguage
            // 
            resources.ApplyResources(labelLanguage, "labelLanguage");
            labelLanguage.Name = "labelLanguage";
            // 
            // featurePageTechnicalSettings
            // 
            featurePageTechnicalSettings.ButtonImage = null;
            featurePageTechnicalSettings.CaptionInflateSize = new System.Drawing.Size(2, 2);
            featurePageTechnicalSettings.Controls.Add(groupBoxDateTimeFormat);
            featurePageTechnicalSettings.Controls.Add(groupBoxBacklightInterval);
            resources.ApplyResources(featurePageTechnicalSettings, "featurePageTechnicalSettings");
            featurePageTechnicalSettings.FeatureSelectorLabel.AutoHeight = true;
            featurePageTechnicalSettings.FeatureSelectorLabel.ImeMode = (ImeMode)resources.GetObject("featurePageTechnicalSettings.FeatureSelectorLabel.ImeMode");
            featurePageTechnicalSettings.FeatureSelectorLabel.Location = (System.Drawing.Point)resources.GetObject("featurePageTechnicalSettings.FeatureSelectorLabel.Location");
            featurePageTechnicalSettings.FeatureSelectorLabel.Name = "";
            featurePageTechnicalSettings.FeatureSelectorLabel.SeparationLine = SeparationLinePosition.Top;
            featurePageTechnicalSettings.FeatureSelectorLabel.Size = (System.Drawing.Size)resources.GetObject("featurePageTechnicalSettings.FeatureSelectorLabel.Size");
            featurePageTechnicalSettings.FeatureSelectorLabel.TabIndex = (int)resources.GetObject("featurePageTechnicalSettings.FeatureSelectorLabel.TabIndex");
            featurePageTechnicalSettings.Name = "featurePageTechnicalSettings";
            featurePageTechnicalSettings.TextForeColor = System.Drawing.Color.White;
            featurePageTechnicalSettings.TextHeight = 20;
            // 
            // groupBoxDateTimeFormat
            // 
            resources.ApplyResources(groupBoxDateTimeFormat, "groupBoxDateTimeFormat");
            groupBoxDateTimeFormat.BorderSize = 1;
            groupBoxDateTimeFormat.Controls.Add(tableControl1);
            groupBoxDateTimeFormat.Name = "groupBoxDateTimeFormat";
            groupBoxDateTimeFormat.TabStop = false;
            // 
            // tableControl1
            // 
            resources.ApplyResources(tableControl1, "tableControl1");
            tableControl1.Controls.Add(rowControl1);
            tableControl1.Controls.Add(rowControl2);
            tableControl1.Name = "tableControl1";
            tableControl1.Rows.Add(rowControl1);
            tableControl1.Rows.Add(rowControl2);
            // 
            // rowControl1
            // 
            resources.ApplyResources(rowControl1, "rowControl1");
            rowControl1.Columns.Add(columnControl1);
            rowControl1.Columns.Add(columnControl2);
            rowControl1.Columns.Add(columnControl3);
            rowControl1.Controls.Add(columnControl1);
            rowControl1.Controls.Add(columnControl2);
            rowControl1.Controls.Add(columnControl3);
            rowControl1.HeightPixel = 20;
            rowControl1.HeightTypeInt = 2;
            rowControl1.Name = "rowControl1";
            // 
            // columnControl1
            // 
            resources.ApplyResources(columnControl1, "columnControl1");
            columnControl1.Controls.Add(label5);
            columnControl1.Name = "columnControl1";
            // 
            // label5
            // 
            resources.ApplyResources(label5, "label5");
            label5.Image = null;
            label5.Name = "label5";
            // 
            // columnControl2
            // 
            resources.ApplyResources(columnControl2, "columnControl2");
            columnControl2.Name = "columnControl2";
            columnControl2.WidthPercent = 7;
            columnControl2.WidthTypInt = 1;
            // 
            // columnControl3
            // 
            resources.ApplyResources(columnControl3, "columnControl3");
            columnControl3.Controls.Add(label4);
            columnControl3.Name = "columnControl3";
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            label4.Image = null;
            label4.Name = "label4";
            // 
            // rowControl2
            // 
            resources.ApplyResources(rowControl2, "rowControl2");
            rowControl2.Columns.Add(columnControl4);
            rowControl2.Columns.Add(columnControl5);
            rowControl2.Columns.Add(columnControl6);
            rowControl2.Controls.Add(columnControl4);
            rowControl2.Controls.Add(columnControl5);
            rowControl2.Controls.Add(columnControl6);
            rowControl2.Name = "rowControl2";
            // 
            // columnControl4
            // 
            resources.ApplyResources(columnControl4, "columnControl4");
            columnControl4.Controls.Add(groupBoxDate);
            columnControl4.Name = "columnControl4";
            // 
            // groupBoxDate
            // 
            groupBoxDate.BorderSize = 1;
            groupBoxDate.Controls.Add(radioButtonDateDayMonthYear);
            groupBoxDate.Controls.Add(radioButtonDateMonthDayYear);
            resources.ApplyResources(groupBoxDate, "groupBoxDate");
            groupBoxDate.Name = "groupBoxDate";
            groupBoxDate.TabStop = false;
            // 
            // radioButtonDateDayMonthYear
            // 
            resources.ApplyResources(radioButtonDateDayMonthYear, "radioButtonDateDayMonthYear");
            radioButtonDateDayMonthYear.Name = "radioButtonDateDayMonthYear";
            radioButtonDateDayMonthYear.TabStop = true;
            radioButtonDateDayMonthYear.UseVisualStyleBackColor = true;
            // 
            // radioButtonDateMonthDayYear
            // 
            resources.ApplyResources(radioButtonDateMonthDayYear, "radioButtonDateMonthDayYear");
            radioButtonDateMonthDayYear.Name = "radioButtonDateMonthDayYear";
            radioButtonDateMonthDayYear.TabStop = true;
            radioButtonDateMonthDayYear.UseVisualStyleBackColor = true;
            // 
            // columnControl5
            // 
            resources.ApplyResources(columnControl5, "columnControl5");
            columnControl5.Name = "columnControl5";
            columnControl5.WidthPercent = 7;
            columnControl5.WidthTypInt = 1;
            // 
            // columnControl6
            // 
            resources.ApplyResources(columnControl6, "columnControl6");
            columnControl6.Controls.Add(groupBoxTime);
            columnControl6.Name = "columnControl6";
            // 
            // groupBoxTime
            // 
            groupBoxTime.BorderSize = 1;
            groupBoxTime.Controls.Add(radioButtonTimeH24);
            groupBoxTime.Controls.Add(radioButtonTimeH12);
            resources.ApplyResources(groupBoxTime, "groupBoxTime");
            groupBoxTime.Name = "groupBoxTime";
            groupBoxTime.TabStop = false;
            // 
            // radioButtonTimeH24
            // 
            resources.ApplyResources(radioButtonTimeH24, "radioButtonTimeH24");
            radioButtonTimeH24.Name = "radioButtonTimeH24";
            radioButtonTimeH24.TabStop = true;
            radioButtonTimeH24.UseVisualStyleBackColor = true;
            // 
            // radioButtonTimeH12
            // 
            resources.ApplyResources(radioButtonTimeH12, "radioButtonTimeH12");
            radioButtonTimeH12.Name = "radioButtonTimeH12";
            radioButtonTimeH12.TabStop = true;
            radioButtonTimeH12.UseVisualStyleBackColor = true;
            // 
            // groupBoxBacklightInterval
            // 
            resources.ApplyResources(groupBoxBacklightInterval, "groupBoxBacklightInterval");
            groupBoxBacklightInterval.BorderSize = 1;
            groupBoxBacklightInterval.Controls.Add(label6);
            groupBoxBacklightInterval.Controls.Add(multiRadioButtonBackLight);
            groupBoxBacklightInterval.Name = "groupBoxBacklightInterval";
            groupBoxBacklightInterval.TabStop = false;
            // 
            // label6
            // 
            resources.ApplyResources(label6, "label6");
            label6.Image = null;
            label6.Name = "label6";
            // 
            // multiRadioButtonBackLight
            // 
            resources.ApplyResources(multiRadioButtonBackLight, "multiRadioButtonBackLight");
            multiRadioButtonBackLight.Name = "multiRadioButtonBackLight";
            // 
            // featurePageContactData
            // 
            featurePageContactData.ButtonImage = null;
            featurePageContactData.CaptionInflateSize = new System.Drawing.Size(2, 2);
            featurePageContactData.Controls.Add(checkBoxSaveContactDataOnMyPilot);
            featurePageContactData.Controls.Add(groupBoxContactData);
            resources.ApplyResources(featurePageContactData, "featurePageContactData");
            featurePageContactData.FeatureSelectorLabel.AutoHeight = true;
            featurePageContactData.FeatureSelectorLabel.Location = (System.Drawing.Point)resources.GetObject("featurePageContactData.FeatureSelectorLabel.Location");
            featurePageContactData.FeatureSelectorLabel.Name = "";
            featurePageContactData.FeatureSelectorLabel.SeparationLine = SeparationLinePosition.Top;
            featurePageContactData.FeatureSelectorLabel.Size = (System.Drawing.Size)resources.GetObject("featurePageContactData.FeatureSelectorLabel.Size");
            featurePageContactData.FeatureSelectorLabel.TabIndex = (int)resources.GetObject("featurePageContactData.FeatureSelectorLabel.TabIndex");
            featurePageContactData.Name = "featurePageContactData";
            featurePageContactData.TextForeColor = System.Drawing.Color.White;
            featurePageContactData.TextHeight = 20;
            // 
            // checkBoxSaveContactDataOnMyPilot
            // 
            resources.ApplyResources(checkBoxSaveContactDataOnMyPilot, "checkBoxSaveContactDataOnMyPilot");
            checkBoxSaveContactDataOnMyPilot.Name = "checkBoxSaveContactDataOnMyPilot";
            checkBoxSaveContactDataOnMyPilot.UseVisualStyleBackColor = true;
            checkBoxSaveContactDataOnMyPilot.CheckedChanged += new EventHandler(checkBoxSaveContactDataOnMyPilot_CheckedChanged);
            // 
            // groupBoxContactData
            // 
            groupBoxContactData.BorderSize = 1;
            groupBoxContactData.Controls.Add(lblDefaultValueInfo);
            groupBoxContactData.Controls.Add(tbAddress2);
            groupBoxContactData.Controls.Add(lblAddress2);
            groupBoxContactData.Controls.Add(lblName);
            groupBoxContactData.Controls.Add(tbName);
            groupBoxContactData.Controls.Add(tbPhone);
            groupBoxContactData.Controls.Add(tbAddress1);
            groupBoxContactData.Controls.Add(lblPhone);
            groupBoxContactData.Controls.Add(lblAddress1);
            resources.ApplyResources(groupBoxContactData, "groupBoxContactData");
            groupBoxContactData.Name = "groupBoxContactData";
            groupBoxContactData.TabStop = false;
            // 
            // lblDefaultValueInfo
            // 
            lblDefaultValueInfo.Image = null;
            resources.ApplyResources(lblDefaultValueInfo, "lblDefaultValueInfo");
            lblDefaultValueInfo.Name = "lblDefaultValueInfo";
            // 
            // tbAddress2
            // 
            resources.ApplyResources(tbAddress2, "tbAddress2");
            tbAddress2.Name = "tbAddress2";
            tbAddress2.TextChanged += new EventHandler(tbAddress2_TextChanged);
            // 
            // lblAddress2
            // 
            resources.ApplyResources(lblAddress2, "lblAddress2");
            lblAddress2.Name = "lblAddress2";
            // 
            // lblName
            // 
            resources.ApplyResources(lblName, "lblName");
            lblName.Name = "lblName";
            // 
            // tbName
            // 
            resources.ApplyResources(tbName, "tbName");
            tbName.Name = "tbName";
            tbName.TextChanged += new EventHandler(tbName_TextChanged);
            // 
            // tbPhone
            // 
            resources.ApplyResources(tbPhone, "tbPhone");
            tbPhone.Name = "tbPhone";
            tbPhone.TextChanged += new EventHandler(tbPhone_TextChanged);
            // 
            // tbAddress1
            // 
            resources.ApplyResources(tbAddress1, "tbAddress1");
            tbAddress1.Name = "tbAddress1";
            tbAddress1.TextChanged += new EventHandler(tbAddress1_TextChanged);
            // 
            // lblPhone
            // 
            resources.ApplyResources(lblPhone, "lblPhone");
            lblPhone.Name = "lblPhone";
            // 
            // lblAddress1
            // 
            resources.ApplyResources(lblAddress1, "lblAddress1");
            lblAddress1.Name = "lblAddress1";
            // 
            // featurePageiCom
            // 
            featurePageiCom.BackColor = System.Drawing.Color.LightGray;
            featurePageiCom.ButtonImage = null;
            featurePageiCom.CaptionInflateSize = new System.Drawing.Size(2, 2);
            resources.ApplyResources(featurePageiCom, "featurePageiCom");
            featurePageiCom.FeatureSelectorLabel.Font = (System.Drawing.Font)resources.GetObject("featurePageiCom.FeatureSelectorLabel.Font");
            featurePageiCom.FeatureSelectorLabel.IsSelectable = false;
            featurePageiCom.FeatureSelectorLabel.Location = (System.Drawing.Point)resources.GetObject("featurePageiCom.FeatureSelectorLabel.Location");
            featurePageiCom.FeatureSelectorLabel.Name = "";
            featurePageiCom.FeatureSelectorLabel.SeparationLine = SeparationLinePosition.Top;
            featurePageiCom.FeatureSelectorLabel.Size = (System.Drawing.Size)resources.GetObject("featurePageiCom.FeatureSelectorLabel.Size");
            featurePageiCom.FeatureSelectorLabel.TabIndex = (int)resources.GetObject("featurePageiCom.FeatureSelectorLabel.TabIndex");
            featurePageiCom.FeatureSelectorLabel.Text = resources.GetString("featurePageiCom.FeatureSelectorLabel.Text");
            featurePageiCom.Name = "featurePageiCom";
            featurePageiCom.Text = null;
            featurePageiCom.TextBackColor = System.Drawing.Color.Gray;
            featurePageiCom.TextForeColor = System.Drawing.Color.White;
            featurePageiCom.TextHeight = 20;
            // 
            // featurePageVoiceDialSettings
            // 
            featurePageVoiceDialSettings.ButtonImage = null;
            featurePageVoiceDialSettings.CaptionInflateSize = new System.Drawing.Size(2, 2);
            featurePageVoiceDialSettings.Controls.Add(groupBoxVoiceDial);
            resources.ApplyResources(featurePageVoiceDialSettings, "featurePageVoiceDialSettings");
            featurePageVoiceDialSettings.FeatureSelectorLabel.AutoHeight = true;
            featurePageVoiceDialSettings.FeatureSelectorLabel.Location = (System.Drawing.Point)resources.GetObject("featurePageVoiceDialSettings.FeatureSelectorLabel.Location");
            featurePageVoiceDialSettings.FeatureSelectorLabel.Name = "";
            featurePageVoiceDialSettings.FeatureSelectorLabel.Size = (System.Drawing.Size)resources.GetObject("featurePageVoiceDialSettings.FeatureSelectorLabel.Size");
            featurePageVoiceDialSettings.FeatureSelectorLabel.TabIndex = (int)resources.GetObject("featurePageVoiceDialSettings.FeatureSelectorLabel.TabIndex");
            featurePageVoiceDialSettings.Name = "featurePageVoiceDialSettings";
            featurePageVoiceDialSettings.TextForeColor = System.Drawing.Color.White;
            featurePageVoiceDialSettings.TextHeight = 20;
            // 
            // groupBoxVoiceDial
            // 
            groupBoxVoiceDial.BorderSize = 1;
            groupBoxVoiceDial.Controls.Add(labelCompatibilityStatement);
            groupBoxVoiceDial.Controls.Add(checkBoxVoiceDial);
            groupBoxVoiceDial.Controls.Add(checkBoxLastNumberRepeat);
            resources.ApplyResources(groupBoxVoiceDial, "groupBoxVoiceDial");
            groupBoxVoiceDial.Name = "groupBoxVoiceDial";
            groupBoxVoiceDial.TabStop = false;
            // 
            // labelCompatibilityStatement
            // 
            labelCompatibilityStatement.BackColor = System.Drawing.Color.Silver;
            labelCompatibilityStatement.Image = null;
            resources.ApplyResources(labelCompatibilityStatement, "labelCompatibilityStatement");
            labelCompatibilityStatement.Name = "labelCompatibilityStatement";
            // 
            // checkBoxVoiceDial
            // 
            resources.ApplyResources(checkBoxVoiceDial, "checkBoxVoiceDial");
            checkBoxVoiceDial.Name = "checkBoxVoiceDial";
            checkBoxVoiceDial.UseVisualStyleBackColor = true;
            // 
            // checkBoxLastNumberRepeat
            // 
            resources.ApplyResources(checkBoxLastNumberRepeat, "checkBoxLastNumberRepeat");
            checkBoxLastNumberRepeat.Name = "checkBoxLastNumberRepeat";
            checkBoxLastNumberRepeat.UseVisualStyleBackColor = true;
            // 
            // FormAccessoryOptions
            // 
            Controls.Add(featureSelector);
            resources.ApplyResources(this, "$this");
            Name = "FormAccessoryOptions";
            ((ISupportInitialize)featureSelector).EndInit();
            ((ISupportInitialize)featurePageMyPilot).EndInit();
            ((ISupportInitialize)featurePageCustomerSettings).EndInit();
            featurePageCustomerSettings.ResumeLayout(false);
            featurePageCustomerSettings.PerformLayout();
            ((ISupportInitialize)comboBoxMyPilotSkin).EndInit();
            groupBoxShowNameOfCustomer.ResumeLayout(false);
            groupBoxShowNameOfCustomer.PerformLayout();
            ((ISupportInitialize)comboBoxLanguage).EndInit();
            ((ISupportInitialize)featurePageTechnicalSettings).EndInit();
            featurePageTechnicalSettings.ResumeLayout(false);
            groupBoxDateTimeFormat.ResumeLayout(false);
            tableControl1.ResumeLayout(false);
            rowControl1.ResumeLayout(false);
            columnControl1.ResumeLayout(false);
            columnControl3.ResumeLayout(false);
            rowControl2.ResumeLayout(false);
            columnControl4.ResumeLayout(false);
            groupBoxDate.ResumeLayout(false);
            columnControl6.ResumeLayout(false);
            groupBoxTime.ResumeLayout(false);
            groupBoxBacklightInterval.ResumeLayout(false);
            ((ISupportInitialize)featurePageContactData).EndInit();
            featurePageContactData.ResumeLayout(false);
            groupBoxContactData.ResumeLayout(false);
            groupBoxContactData.PerformLayout();
            ((ISupportInitialize)featurePageiCom).EndInit();
            ((ISupportInitialize)featurePageVoiceDialSettings).EndInit();
            featurePageVoiceDialSettings.ResumeLayout(false);
            groupBoxVoiceDial.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
