/*
 * Shows a modal save dialog where the user chooses where the current patient's fitting is written:
 * the database (with a Noah session option), the hearing instruments (with protect and reboot
 * options), and wireless accessories. A constructor stores the previous detection result and the
 * cancel flag, builds the controls, and then runs InitControls. InitControls sets each option's
 * checked and enabled state from the patient's cached save state, the executing command, the
 * detection result, configuration and Noah state, then resizes the form to the visible panels.
 * Checkbox handlers keep dependent options consistent, and OK copies the choices into fields that
 * the public properties expose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.Utils;

using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppPlatform.NoahIntegration;
using Label = ZalleRo.AppPlatform.Gui.Label;
using Button = ZalleRo.AppPlatform.Gui.Button;
using CheckBox = ZalleRo.AppPlatform.Gui.CheckBox;
using RadioButton = ZalleRo.AppPlatform.Gui.RadioButton;
using Panel = ZalleRo.AppPlatform.Gui.Panel;
using GroupBox = ZalleRo.AppPlatform.Gui.GroupBox;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;


namespace ZalleRo.FittingApp.Fentanix
{
    public class FormSave : FormDialogBase
    {
        #region private members

        /// <summary>
        /// Read by HiSaveAllowed during InitControls, so it must be assigned before InitControls
        /// runs; null skips the firmware upgrade check.
        /// </summary>
        private DetectionResult _prevDetectionResult;

        private bool _bCancelPossible = true;
        /// <summary>
        /// Defaults to true and is overwritten only on OK, so NewNoahSessionEntry reports true if
        /// the dialog is cancelled.
        /// </summary>
        private bool _newSessionEntry = true;

        private Button buttonOK;
        private Button buttonCancel;
        private CheckBox checkBoxSaveHI;
        private CheckBox checkBoxSaveDb;
        private System.Windows.Forms.Label labelDescription;
        private Label labelHISaveInfo;
        private RadioButton radioButtonSaveOverwriteEntry;
        private RadioButton radioButtonSaveNewEntry;
        private Panel panelSaveNoah;
        private CheckBox checkBoxProtectFitting;
        private GroupBox groupBoxSeparationLine;
        private IpfgFittingLogging.FALogExtenderProvider faLogExtenderProvider1;
        private CheckBox checkBoxSaveAccessory;
        private Label labelAccessorySaveInfo;
        private Panel panelAccessory;
        private CheckBox checkBoxRebootHI;
        private Panel panelSaveHI;
        private Panel panelSaveDb;
        private Panel panelSaveHIOptions;
        private Panel panelRebootHI;
        private Panel panelWirelessNotAllowed;
        private Label labelWirelessNotAllowed;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #endregion private members

        #region constructors

        /// <summary>
        /// InitializeComponent must run before InitControls because InitControls reads and changes
        /// the controls it creates. The two fields are set first because InitControls reads them.
        /// </summary>
        public FormSave(DetectionResult result, bool bCancelPossible, bool mayChangeSaveToDbFlag, bool wfdRebootHI)
        {
            _prevDetectionResult = result;

            _bCancelPossible = bCancelPossible;
            InitializeComponent();
            InitControls(mayChangeSaveToDbFlag, wfdRebootHI);

        }

        public FormSave(DetectionResult result, bool bCancelPossible)
        {
            _prevDetectionResult = result;

            _bCancelPossible = bCancelPossible;
            InitializeComponent();
            InitControls();
        }

        /// <summary>
        /// Leaves _prevDetectionResult null and _bCancelPossible true. InitControls then runs with
        /// the database flag changeable and reboot preselection off.
        /// </summary>
        public FormSave()
        {
            InitializeComponent();
            InitControls();

        }

        #endregion constructors

        #region public properties
        public Boolean SaveDb
        {
            get { return _saveDb; }
        }

        public Boolean ProtectFitting
        {
            get { return _protectFitting; }
        }

        public Boolean SaveHi
        {
            get { return _saveHi; }
        }

        /// <summary>
        /// Unlike the other properties, this reads the checkbox live rather than a value captured
        /// on OK, so it reflects the checkbox even after Cancel.
        /// </summary>
        public Boolean RebootHI
        {
            get { return checkBoxRebootHI.Checked; }
        }

        public Boolean NewNoahSessionEntry
        {
            get { return _newSessionEntry; }
        }

        /// <summary>
        /// save accessories values
        /// </summary>
        public Boolean SaveAccessory
        {
            get { return _saveAccessory; }
        }

        #endregion public properties

        #region private functions

        private DetectionResult GetDetection()
        {
            var sidesToCheck = new[] {
                   FittingTools.GetCurrentFitting(Side.Left) != null,
                   FittingTools.GetCurrentFitting(Side.Right) != null
            };

            Side checkSides = new Side(sidesToCheck);

            IWorkflowContext workflow = null;
            return CommonData.FacadeRoot.GetHiNode().Detect(ref workflow, checkSides);
        }

        /// <summary>
        /// Returns true when no command is executing or it has no key. It returns false when a
        /// firmware upgrade is running and the previous detection reports the upgrade as mandatory
        /// or recommended.
        /// </summary>
        private Boolean HiSaveAllowed()
        {
            if (AppCommand.ExecutingCommand == null || AppCommand.ExecutingCommand.Key == null)
            {
                return true;
            }
            if (AppCommand.ExecutingCommand.Key == Commands.CmdFirmwareUpgrade
                && _prevDetectionResult != null)
            {
                if (_prevDetectionResult.UpgradeMandatory()
                    || _prevDetectionResult.UpgradeRecommended())
                {
                    return false;
                }
            }
            return (
                AppCommand.ExecutingCommand.Key == Commands.CmdExchangeAMM
                || AppCommand.ExecutingCommand.Key == Commands.CmdFirmwareUpgrade

                // special save commands
                || AppCommand.ExecutingCommand.Key == Commands.CmdLabOptions
                || true
                );
        }

        private void InitControls()
        {
            InitControls(true, false);
        }

        /// <summary>
        /// The order of steps matters: the pairing id is settled first, SaveDirtyState is queried
        /// lazily on first use, and later sections override earlier checkbox values (the Noah block
        /// resets checkBoxSaveDb). The form height is computed only after every panel has been
        /// hidden or shrunk.
        /// </summary>
        private void InitControls(bool mayChangeSaveToDbFlag, bool wfdRebootHI)
        {
            ValidatePairingId();

            IPersonalData personalData = FittingUtils.CurrentPatient.GetPersonalData();
            // Appends the patient's quoted first and last name to the resource text, for example
            // Save fitting "Anna Berg".
            labelDescription.Text += String.Format(" \"{0} {1}\"", personalData.FirstName, personalData.LastName);

            //Load images
            this.labelWirelessNotAllowed.Image = Images.GetImage(16, Images.Names.Important);

            //Set wireless 
            bool isFittedSidesChecked = (FittingUtils.CurrentFitting != null);
            IEnvironment environment = FittingUtils.FacadeRoot.GetContextNode().GetEnvironment();
            // With a current fitting, availability is judged per fitted side; without one, it
            // falls back to the environment's general permission.
            bool wirelessAvailable = isFittedSidesChecked ? FittingUtils.IsWirelessAvailableForAllFittedSides() : environment.IsWirelessFunctionalityAllowed();

            if (!wirelessAvailable && FittingTools.IsWirelessSupported)
            {
                //Show warning that wireless is not allowed in this country
                panelWirelessNotAllowed.Visible = true;
            }
            else
            {
                //Wireless allowed, don't show warning
                panelWirelessNotAllowed.Visible = false;
            }


            // initialise "Save To Db" check box
            // -----------------------------------------------------------
            checkBoxSaveDb.Checked = SaveDirtyState.Db;

            // initialise "Save To Hearing Instrument" check box
            // -------------------------------------------------
            bool hiSaveAllowed = HiSaveAllowed();

            // With no fitting on either side, the HI option is only disabled and its checked state
            // is left as the designer set it.
            if (FittingUtils.CurrentPatient.GetCurrentFitting(ZalleRo.AppFramework.Side.Left) == null && FittingUtils.CurrentPatient.GetCurrentFitting(ZalleRo.AppFramework.Side.Right) == null)
            {
                checkBoxSaveHI.Enabled = false;
            }
            else if (!hiSaveAllowed)
            {
                checkBoxSaveHI.Enabled = false;
                checkBoxSaveHI.Checked = false;
            }
            else
            {
                // Preselected when either side has unsaved HI changes. Sides are indexed by
                // casting Side to int.
                checkBoxSaveHI.Checked =
                    SaveDirtyState.Hi[(int)ZalleRo.AppFramework.Side.Left] ||
                    SaveDirtyState.Hi[(int)ZalleRo.AppFramework.Side.Right];
            }

            // adapt to detection
            // ------------------
            var detRes = CommonData.HiNode.GetDetectionResult();
            // Only a last device of HIPro_Click counts as the offline case; a null detection
            // result counts as online.
            var hiSolo = (detRes != null) && (detRes.LastDevice == FittingDevice.HIPro_Click);

            if (hiSolo)
            {
                // (HIPro) Offline mode: no additional information needed

                // adapt height of panel
                labelHISaveInfo.Hide();
                // Hiding a control does not shrink its panel, so the panel height is reduced by
                // the hidden label's height.
                panelSaveHI.Height -= labelHISaveInfo.Height;

                // Reboot checkbox
                checkBoxRebootHI.Checked = wfdRebootHI && (SaveDirtyState.RebootHi[(int)ZalleRo.AppFramework.Side.Left]
                    || SaveDirtyState.RebootHi[(int)ZalleRo.AppFramework.Side.Right]);
            }
            else
            {
                // Online mode or Offline & Hipa (with Online behaviour, reboot of instrument is done automatically)

                labelHISaveInfo.Image = Images.GetImage(16, Images.Names.Important);

                panelRebootHI.Hide();
                checkBoxRebootHI.Checked = false;
            }

            // protect fitting option
            // ------------------------------------------------------
            if (ChinookConfig.EnableProtectedFitting && !ChinookConfig.IsLabVersion())
            {
                // Starts unchecked, and is enabled only when the HI option is checked;
                // checkBoxSaveHI_CheckedChanged keeps it in step afterwards.
                checkBoxProtectFitting.Enabled = checkBoxSaveHI.Checked;
                checkBoxProtectFitting.Checked = false;
            }
            else
            {
                checkBoxProtectFitting.Hide();
                panelSaveHI.Height -= checkBoxProtectFitting.Height;
            }

            if (AccessoriesHelper.IsAccessoryHibanSelected)
            {
                var isEnabled = FittingTools.IsWirelessHiEnabled;
                checkBoxSaveAccessory.Checked = isEnabled && SaveDirtyState.Accessories;
                checkBoxSaveAccessory.Enabled = isEnabled;
                // Must follow the two assignments above, because the info text depends on the
                // checkbox's checked state.
                UpdateAccessorySaveInfo();
            }
            else
            {
                panelAccessory.Hide();
                panelAccessory.Height -= 1; // do not remove height because of designer save.
            }
            if (CommonData.IsNoah2)
            {
                NoahInfoRequestArgs args = new NoahInfoRequestArgs();
                // The request is filled in by the handler through args, which is then read for the
                // module state and the last stored fitting date.
                CommonData.FacadeRoot.GetContextNode().NoahInfoRequest.Invoke(args);
                if (args.NoahModuleState == NoahModuleState.NotInstalled)
                {
                    checkBoxSaveDb.Checked = false;
                    checkBoxSaveDb.Enabled = false;

                    radioButtonSaveNewEntry.Checked = false;
                    panelSaveNoah.Enabled = false;
                }
                else
                {
                    // This overrides the dirty-state value set earlier, so with Noah installed the
                    // database save starts checked even without database changes.
                    checkBoxSaveDb.Checked = true;
                    checkBoxSaveDb.Enabled = mayChangeSaveToDbFlag;

                    // set noah session entry check boxes
                    DateTime dt = args.LastStoredFittingDate;
                    // A fitting already stored today preselects overwriting that session entry. An
                    // older date forces a new entry and disables overwrite, so NewNoahSessionEntry
                    // comes back true.
                    if (dt.Date == DateTime.Today.Date)
                    {
                        radioButtonSaveOverwriteEntry.Checked = true;
                    }
                    else
                    {
                        radioButtonSaveNewEntry.Checked = true;
                        radioButtonSaveOverwriteEntry.Enabled = false;
                    }
                }
            }
            else
            {
                checkBoxSaveDb.Enabled = mayChangeSaveToDbFlag;

                panelSaveNoah.Hide();
                // Shrinks by the Noah panel plus 8 pixels of spacing; for example, a 50-pixel
                // panel takes 58 pixels off panelSaveDb.
                panelSaveDb.Height -= panelSaveNoah.Height + 8;
            }

            // Fits the form to the last panel. For example, a panelSaveDb bottom of 300 and a
            // 40-pixel button panel give a height of 370.
            this.Height = panelSaveDb.Bottom + panelDialogButtons.Height + 30;

            if (!_bCancelPossible)
            {
                buttonCancel.Visible = false;
                panelDialogButtons.Controls.Remove(buttonCancel);
                // Centres the remaining OK button: a client width of 300 and a button width of 80
                // give Left = 110.
                buttonOK.Left = (buttonOK.Parent.ClientSize.Width - buttonOK.Width) / 2;
            }
        }

        #endregion private functions

        #region private members
        private ZalleRo.AppPlatform.Facade.Save _saveDirtyState = null;

        private Boolean _saveDb = false;
        private Boolean _saveHi = false;
        private Boolean _protectFitting = false;
        private Boolean _saveAccessory = false;

        /// <summary>
        /// Queries the patient once per dialog and caches the result. Every later check in
        /// InitControls and UpdateAccessorySaveInfo sees the same snapshot even if the patient's
        /// state changes while the dialog is open.
        /// </summary>
        private ZalleRo.AppPlatform.Facade.Save SaveDirtyState
        {
            get
            {
                if (_saveDirtyState == null)
                {
                    _saveDirtyState = FittingUtils.CurrentPatient.QuerySave();
                }
                return _saveDirtyState;
            }
        }

        /// <summary>
        /// update information of accessory save checkbox according to enabled state of checkbox.
        /// </summary>
        private void UpdateAccessorySaveInfo()
        {
            // Picks one of four messages. With wireless off, it shows a wireless warning. With
            // wireless on and no accessory changes, it says the accessories are up to date. With
            // pending changes, the text depends on whether the checkbox is checked (grouped) or
            // unchecked (may not function).
            if (FittingTools.IsWirelessHiEnabled)
            {
                if (SaveDirtyState.Accessories)
                {
                    if (checkBoxSaveAccessory.Checked)
                    {
                        labelAccessorySaveInfo.Text = GuiStrings.GetString("Accessories.Msg.WillBeGrouped");
                        labelAccessorySaveInfo.Image = Images.GetImage(16, Images.Names.Important);
                        return;
                    }
                    labelAccessorySaveInfo.Text = GuiStrings.GetString("Accessories.Msg.MayNotFunction");
                    labelAccessorySaveInfo.Image = Images.GetImage(16, Images.Names.ArrowRightRed);

                    return;
                }
                labelAccessorySaveInfo.Text = GuiStrings.GetString("Accessories.Msg.AccessoryUpToDate");
                labelAccessorySaveInfo.Image = Images.GetImage(16, Images.Names.Check4);
                return;
            }
            labelAccessorySaveInfo.Text = GuiStrings.GetString("Accessories.Msg.WirelessWarning");
            labelAccessorySaveInfo.Image = Images.GetImage(16, Images.Names.ArrowRightRed);
        }
        #endregion private members

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (components != null)
                    components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSave));
            this.buttonOK = new ZalleRo.AppPlatform.Gui.Button();
            this.buttonCancel = new ZalleRo.AppPlatform.Gui.Button();
            this.checkBoxSaveHI = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.checkBoxSaveDb = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.labelDescription = new System.Windows.Forms.Label();
            this.labelHISaveInfo = new ZalleRo.AppPlatform.Gui.Label();
            this.radioButtonSaveOverwriteEntry = new ZalleRo.AppPlatform.Gui.RadioButton();
            this.radioButtonSaveNewEntry = new ZalleRo.AppPlatform.Gui.RadioButton();
            this.panelSaveNoah = new ZalleRo.AppPlatform.Gui.Panel();
            this.checkBoxProtectFitting = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.groupBoxSeparationLine = new ZalleRo.AppPlatform.Gui.GroupBox();
            this.faLogExtenderProvider1 = new ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.FALogExtenderProvider();
            this.checkBoxSaveAccessory = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.labelAccessorySaveInfo = new ZalleRo.AppPlatform.Gui.Label();
            this.panelAccessory = new ZalleRo.AppPlatform.Gui.Panel();
            this.checkBoxRebootHI = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.panelSaveHI = new ZalleRo.AppPlatform.Gui.Panel();
            this.panelSaveHIOptions = new ZalleRo.AppPlatform.Gui.Panel();
            this.panelSaveDb = new ZalleRo.AppPlatform.Gui.Panel();
            this.panelRebootHI = new ZalleRo.AppPlatform.Gui.Panel();
            this.panelWirelessNotAllowed = new ZalleRo.AppPlatform.Gui.Panel();
            this.labelWirelessNotAllowed = new ZalleRo.AppPlatform.Gui.Label();
            this.panelDialogButtons.SuspendLayout();
            this.panelSaveNoah.SuspendLayout();
            this.panelAccessory.SuspendLayout();
            this.panelSaveHI.SuspendLayout();
            this.panelSaveHIOptions.SuspendLayout();
            this.panelSaveDb.SuspendLayout();
            this.panelRebootHI.SuspendLayout();
            this.panelWirelessNotAllowed.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelDialogButtons
            // 
            this.panelDialogButtons.Controls.Add(this.buttonCancel);
            this.panelDialogButtons.Controls.Add(this.buttonOK);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.panelDialogButtons, null);
            resources.ApplyResources(this.panelDialogButtons, "panelDialogButtons");
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonOK, 0);
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonCancel, 0);
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Border3DColor = System.Drawing.Color.White;
            this.buttonOK.BorderSize = 3;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.buttonOK, "OK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Border3DColor = System.Drawing.Color.White;
            this.buttonCancel.BorderSize = 3;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.buttonCancel, "Cancel");
            this.buttonCancel.Name = "buttonCancel";
            // 
            // checkBoxSaveHI
            // 
            resources.ApplyResources(this.checkBoxSaveHI, "checkBoxSaveHI");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.checkBoxSaveHI, "to the Hearing Instrument(s)");
            this.checkBoxSaveHI.Name = "checkBoxSaveHI";
            this.checkBoxSaveHI.CheckedChanged += new System.EventHandler(this.checkBoxSaveHI_CheckedChanged);
            // 
            // checkBoxSaveDb
            // 
            resources.ApplyResources(this.checkBoxSaveDb, "checkBoxSaveDb");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.checkBoxSaveDb, "to the Database");
            this.checkBoxSaveDb.Name = "checkBoxSaveDb";
            this.checkBoxSaveDb.CheckedChanged += new System.EventHandler(this.checkBoxSaveDb_CheckedChanged);
            // 
            // labelDescription
            // 
            resources.ApplyResources(this.labelDescription, "labelDescription");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.labelDescription, null);
            this.labelDescription.Name = "labelDescription";
            // 
            // labelHISaveInfo
            // 
            this.labelHISaveInfo.BackColor = System.Drawing.Color.Gainsboro;
            resources.ApplyResources(this.labelHISaveInfo, "labelHISaveInfo");
            this.labelHISaveInfo.EdgeSize = new System.Drawing.Size(8, 8);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.labelHISaveInfo, null);
            this.labelHISaveInfo.Image = null;
            this.labelHISaveInfo.Name = "labelHISaveInfo";
            // 
            // radioButtonSaveOverwriteEntry
            // 
            resources.ApplyResources(this.radioButtonSaveOverwriteEntry, "radioButtonSaveOverwriteEntry");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.radioButtonSaveOverwriteEntry, "Overwrite Current Session Entry");
            this.radioButtonSaveOverwriteEntry.Name = "radioButtonSaveOverwriteEntry";
            // 
            // radioButtonSaveNewEntry
            // 
            resources.ApplyResources(this.radioButtonSaveNewEntry, "radioButtonSaveNewEntry");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.radioButtonSaveNewEntry, "As New Session Entry");
            this.radioButtonSaveNewEntry.Name = "radioButtonSaveNewEntry";
            // 
            // panelSaveNoah
            // 
            resources.ApplyResources(this.panelSaveNoah, "panelSaveNoah");
            this.panelSaveNoah.BackColor = System.Drawing.Color.Gainsboro;
            this.panelSaveNoah.Controls.Add(this.radioButtonSaveOverwriteEntry);
            this.panelSaveNoah.Controls.Add(this.radioButtonSaveNewEntry);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.panelSaveNoah, null);
            this.panelSaveNoah.Name = "panelSaveNoah";
            // 
            // checkBoxProtectFitting
            // 
            resources.ApplyResources(this.checkBoxProtectFitting, "checkBoxProtectFitting");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.checkBoxProtectFitting, "Protect fitting");
            this.checkBoxProtectFitting.Name = "checkBoxProtectFitting";
            // 
            // groupBoxSeparationLine
            // 
            resources.ApplyResources(this.groupBoxSeparationLine, "groupBoxSeparationLine");
            this.groupBoxSeparationLine.BorderSize = 1;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.groupBoxSeparationLine, null);
            this.groupBoxSeparationLine.Name = "groupBoxSeparationLine";
            this.groupBoxSeparationLine.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.None;
            this.groupBoxSeparationLine.TabStop = false;
            // 
            // faLogExtenderProvider1
            // 
            this.faLogExtenderProvider1.Description = "Save Dialog";
            // 
            // checkBoxSaveAccessory
            // 
            resources.ApplyResources(this.checkBoxSaveAccessory, "checkBoxSaveAccessory");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.checkBoxSaveAccessory, null);
            this.checkBoxSaveAccessory.Name = "checkBoxSaveAccessory";
            this.checkBoxSaveAccessory.CheckedChanged += new System.EventHandler(this.checkBoxSaveAccessory_CheckedChanged);
            // 
            // labelAccessorySaveInfo
            // 
            resources.ApplyResources(this.labelAccessorySaveInfo, "labelAccessorySaveInfo");
            this.labelAccessorySaveInfo.BackColor = System.Drawing.Color.Gainsboro;
            this.labelAccessorySaveInfo.EdgeSize = new System.Drawing.Size(8, 8);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.labelAccessorySaveInfo, null);
            this.labelAccessorySaveInfo.Image = null;
            this.labelAccessorySaveInfo.Name = "labelAccessorySaveInfo";
            // 
            // panelAccessory
            // 
            this.panelAccessory.Controls.Add(this.labelAccessorySaveInfo);
            this.panelAccessory.Controls.Add(this.groupBoxSeparationLine);
            this.panelAccessory.Controls.Add(this.checkBoxSaveAccessory);
            resources.ApplyResources(this.panelAccessory, "panelAccessory");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.panelAccessory, null);
            this.panelAccessory.Name = "panelAccessory";
            this.panelAccessory.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.None;
            // 
            // checkBoxRebootHI
            // 
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.checkBoxRebootHI, "Protect fitting");
            resources.ApplyResources(this.checkBoxRebootHI, "checkBoxRebootHI");
            this.checkBoxRebootHI.Name = "checkBoxRebootHI";
            // 
            // panelSaveHI
            // 
            this.panelSaveHI.Controls.Add(this.checkBoxSaveHI);
            this.panelSaveHI.Controls.Add(this.panelSaveHIOptions);
            resources.ApplyResources(this.panelSaveHI, "panelSaveHI");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.panelSaveHI, null);
            this.panelSaveHI.Name = "panelSaveHI";
            this.panelSaveHI.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.None;
            // 
            // panelSaveHIOptions
            // 
            this.panelSaveHIOptions.Controls.Add(this.checkBoxProtectFitting);
            this.panelSaveHIOptions.Controls.Add(this.labelHISaveInfo);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.panelSaveHIOptions, null);
            resources.ApplyResources(this.panelSaveHIOptions, "panelSaveHIOptions");
            this.panelSaveHIOptions.Name = "panelSaveHIOptions";
            this.panelSaveHIOptions.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.None;
            // 
            // panelSaveDb
            // 
            this.panelSaveDb.Controls.Add(this.checkBoxSaveDb);
            this.panelSaveDb.Controls.Add(this.panelSaveNoah);
            resources.ApplyResources(this.panelSaveDb, "panelSaveDb");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.panelSaveDb, null);
            this.panelSaveDb.Name = "panelSaveDb";
            this.panelSaveDb.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.None;
            // 
            // panelRebootHI
            // 
            this.panelRebootHI.Controls.Add(this.checkBoxRebootHI);
            resources.ApplyResources(this.panelRebootHI, "panelRebootHI");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.panelRebootHI, null);
            this.panelRebootHI.Name = "panelRebootHI";
            this.panelRebootHI.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.None;
            // 
            // panelWirelessNotAllowed
            // 
            this.panelWirelessNotAllowed.Controls.Add(this.labelWirelessNotAllowed);
            resources.ApplyResources(this.panelWirelessNotAllowed, "panelWirelessNotAllowed");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.panelWirelessNotAllowed, null);
            this.panelWirelessNotAllowed.Name = "panelWirelessNotAllowed";
            this.panelWirelessNotAllowed.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.None;
            // 
            // labelWirelessNotAllowed
            // 
            this.labelWirelessNotAllowed.BackColor = System.Drawing.Color.Gainsboro;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.labelWirelessNotAllowed, null);
            this.labelWirelessNotAllowed.Image = null;
            resources.ApplyResources(this.labelWirelessNotAllowed, "labelWirelessNotAllowed");
            this.labelWirelessNotAllowed.Name = "labelWirelessNotAllowed";
            // 
            // FormSave
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panelSaveDb);
            this.Controls.Add(this.panelAccessory);
            this.Controls.Add(this.panelRebootHI);
            this.Controls.Add(this.panelSaveHI);
            this.Controls.Add(this.panelWirelessNotAllowed);
            this.Controls.Add(this.labelDescription);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this, null);
            this.Name = "FormSave";
            this.Controls.SetChildIndex(this.labelDescription, 0);
            this.Controls.SetChildIndex(this.panelWirelessNotAllowed, 0);
            this.Controls.SetChildIndex(this.panelSaveHI, 0);
            this.Controls.SetChildIndex(this.panelRebootHI, 0);
            this.Controls.SetChildIndex(this.panelAccessory, 0);
            this.Controls.SetChildIndex(this.panelSaveDb, 0);
            this.Controls.SetChildIndex(this.panelDialogButtons, 0);
            this.panelDialogButtons.ResumeLayout(false);
            this.panelSaveNoah.ResumeLayout(false);
            this.panelAccessory.ResumeLayout(false);
            this.panelSaveHI.ResumeLayout(false);
            this.panelSaveHIOptions.ResumeLayout(false);
            this.panelSaveDb.ResumeLayout(false);
            this.panelRebootHI.ResumeLayout(false);
            this.panelWirelessNotAllowed.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region eventhandling - definition
        /// <summary>
        /// Unchecking the database save clears every other save option. Setting
        /// checkBoxSaveHI.Checked fires its own handler, which also disables the protect option,
        /// and clearing the accessory box refreshes its info text. Re-checking the database does
        /// not restore the cleared options.
        /// </summary>
        private void checkBoxSaveDb_CheckedChanged(object sender, EventArgs e)
        {
            panelSaveNoah.Enabled = checkBoxSaveDb.Checked;

            if (!checkBoxSaveDb.Checked)
            {
                checkBoxSaveHI.Checked = false;
                checkBoxProtectFitting.Checked = false;
                
                this.checkBoxRebootHI.Checked = false;
                checkBoxSaveAccessory.Checked = false;
            }
        }

        /// <summary>
        /// Runs before the form closes with DialogResult.OK from the designer settings; Cancel
        /// skips it, so the captured fields keep their defaults.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {

            _saveDb = checkBoxSaveDb.Checked;
            _saveHi = checkBoxSaveHI.Checked;
            _protectFitting = checkBoxProtectFitting.Checked;
            _newSessionEntry = radioButtonSaveNewEntry.Checked;
            // A checked but disabled accessory box does not count as a request to save
            // accessories.
            _saveAccessory = checkBoxSaveAccessory.Enabled && checkBoxSaveAccessory.Checked;

            //Logging
            try
            {
                // Check that fitting action logging is enabled
                if (GuiConfig.LogAllFittingActions)
                {
                    // create parameter list
                    List<TraceParam> paramList = new List<TraceParam>();

                    paramList.Add(new TraceParam("SaveDB", _saveDb.ToString()));
                    paramList.Add(new TraceParam("SaveHI", _saveHi.ToString()));
                    paramList.Add(new TraceParam("RebootHI", RebootHI.ToString()));
                    paramList.Add(new TraceParam("ProtectFitting", _protectFitting.ToString()));
                    paramList.Add(new TraceParam("NewSessionEntry", _newSessionEntry.ToString()));
                    paramList.Add(new TraceParam("SaveAccessory", _saveAccessory.ToString()));

                    // Any exception thrown while building or sending the trace is swallowed below,
                    // so logging never prevents the dialog from closing with OK.
                    FALogHelper.TraceCommand(Commands.CmdSave, this, paramList);
                }
            }
            catch
            { }
        }

        private void checkBoxSaveHI_CheckedChanged(object sender, EventArgs e)
        {
            if (!checkBoxSaveHI.Checked)
            {
                checkBoxProtectFitting.Checked = false;
            }
            checkBoxProtectFitting.Enabled = checkBoxSaveHI.Checked;
        }

        /// <summary>
        /// Check accessory save checkbox with eventhandler.
        /// </summary>
        private void checkBoxSaveAccessory_CheckedChanged(object sender, EventArgs e)
        {
            UpdateAccessorySaveInfo();
        }
        #endregion eventhandling - definition

        /// <summary>
        /// Acts only when the current fitting has a pairing id whose combined value is not
        /// positive. It then generates new class and network ids and writes them to each side's
        /// wireless feature.
        /// </summary>
        private static void ValidatePairingId()
        {
            if (FittingUtils.CurrentFitting == null || !FittingUtils.CurrentFitting.HasPairingId)
            {
                return;
            }

            Byte classId = FittingUtils.CurrentFitting.PairingIdHiClass;
            Int32 networkId = FittingUtils.CurrentFitting.PairingIdNetworkId;

            Int32 pairingId = ZalleRo.AppPlatform.HIManager.PairingIdExpert.CombinePairingId(classId, networkId);

            //If active fitting already contains a pairing Id return.
            if (pairingId > 0) return;

            // Repeats until the combined id is at least 1. Random.Next(1, 4095) yields a network
            // id between 1 and 4094.
            do
            {
                Random random = new Random((int)DateTime.Now.Ticks);
                networkId = random.Next(1, 4095);

                // When several sides have selection info, the class id comes from the last side in
                // FittingSides. For example, category 2 with an offset setting of 0 gives class id
                // 3.
                foreach (Side megaSide in FittingTools.FittingSides)
                {
                    var info = FittingUtils.GetCurrentHiSelectionInfo(megaSide);

                    if (info != null)
                    {
                        var configColl = ConfigurationManager.Instance.GetConfiguration("HIManager", true);
                        int offset = configColl.GetIntSettingValue("ClassIDOffset", 0);
                        classId = Convert.ToByte((int)info.Category + 1 + offset);
                    }
                }
                pairingId = ZalleRo.AppPlatform.HIManager.PairingIdExpert.CombinePairingId(classId, networkId);
            }
            while (pairingId < 1);

            // The wireless writes run while this command object is alive, and the using block
            // disposes it after both sides are set.
            using (var command = CommonData.FacadeRoot.Command(ZalleRo.AppFramework.GUIResource.Command.CgWireless, Side.Both, false))
            {
                foreach (Side side in FittingTools.FittingSides)
                {
                    var wireless = GetIWirelessB(side);

                    if (wireless != null)
                    {
                        wireless.SetHIClass(classId);
                        wireless.SetNetworkID(networkId);
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when the fitting's feature is not an IWirelessB, and ValidatePairingId
        /// skips such sides.
        /// </summary>
        private static ZalleRo.AppPlatform.Hipi.IWirelessB GetIWirelessB(Side s)
        {
            return FittingUtils.CurrentPatient.GetCurrentFitting(s).GetFeature(typeof(ZalleRo.AppPlatform.Hipi.IWirelessB)) as ZalleRo.AppPlatform.Hipi.IWirelessB;
        }
    }
}
