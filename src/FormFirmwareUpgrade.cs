/*
 * Runs a two-sided dialog that detects the connected HI on the left and right side, shows for each
 * side whether its firmware can be upgraded, recovered or formatted, and then carries out the
 * chosen operation. Detect calls CheckUpdate per side; CheckUpdate queries the upgrade interface,
 * caches state, serial number and versions in per-side fields, and fills that side's controls
 * through the two Set overloads. A start button detects again, checks that nothing changed since
 * the controls were filled, stores the pending job in the _performUpgrade fields and switches to a
 * warning panel. Only the trigger button on that panel runs PerformUpgrade or PerformFormat, and
 * once either has started, its finally block resets both sides and, unless the connected HI
 * changed, detects again. Per-side arrays are indexed by the integer value of the side.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.Hipi;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;
using Button = ZalleRo.AppPlatform.Gui.Button;
using ComboBox = ZalleRo.AppPlatform.Gui.ComboBox;
using Label = ZalleRo.AppPlatform.Gui.Label;

namespace ZalleRo.FittingApp.Fentanix
{
    public partial class FormFirmwareUpgrade : FormToolsDialogBase
    {

        #region members

        /// <summary>
        /// Each ListEntry in the combo boxes stores one of these names as a string, and the
        /// handlers turn it back with Enum.Parse; Undefined is what they keep when parsing fails,
        /// for example for the empty placeholder entry.
        /// </summary>
        public enum UpgradeTypes
        {
            Upgrade,
            Recover,
            Format,
            Undefined
        }

        /// <summary>
        /// Upgrade state last written by CheckUpdate for the left side through its out parameter;
        /// buttonStart_Click passes it along and compares it with a fresh query, so it must come
        /// from the same detection that filled the controls.
        /// </summary>
        private ZalleRo.AppPlatform.Hipi.HiUpgradeState _StateLeft = ZalleRo.AppPlatform.Hipi.HiUpgradeState.NotSet;


        private ZalleRo.AppPlatform.Hipi.HiUpgradeState _StateRight = ZalleRo.AppPlatform.Hipi.HiUpgradeState.NotSet;


        /// <summary>
        /// Serial numbers reported by GetHiUpgradeState during detection; Reset(Side) sets them to
        /// null, and buttonStart_Click rejects the start if the serial number connected now
        /// differs.
        /// </summary>
        private string _UpgradeSerialNumberLeft;
        private string _UpgradeSerialNumberRight;
        /// <summary>
        /// Set to true only after UpgradeToNewest returns Ok; the next CheckUpdate for that side
        /// then reconfigures the current fitting's HIP version. PerformUpgrade clears the entry
        /// first, so a failed attempt never leaves an earlier true behind.
        /// </summary>
        private bool[] _hiUpgraded = new bool[] { false, false };
        /// <summary>
        /// Returns the field itself, not a copy, so callers see later changes and can also change
        /// the entries.
        /// </summary>
        public bool[] IsHiUpgraded { get { return _hiUpgraded; } }
        /// <summary>
        /// Side of the operation being run; PerformUpgrade and PerformFormat set it, and SaveToHI,
        /// ShowConflictList and the format conflict check read it. While it is NotSet,
        /// ShowConflictList accepts every conflict list without asking.
        /// </summary>
        private ZalleRo.AppFramework.Side _side = Side.NotSet;
        /// <summary>
        /// Last detection result per side, stored by CheckUpdate and read by the battery check, the
        /// start handler, the upgrade methods and the trigger handler.
        /// </summary>
        ZalleRo.AppPlatform.Facade.DetectionResult[] _detectionResult = new ZalleRo.AppPlatform.Facade.DetectionResult[2];
        /// <summary>
        /// Versions shown for each side when its controls were filled; Set(Side, ...) writes them
        /// and Reset(Side) empties them. buttonStart_Click compares them with what the HI reports
        /// now to catch a swapped or changed instrument.
        /// </summary>
        string[] _versionCurrent = new string[Side.Sides.Length];
        string[] _versionUpgrade = new string[Side.Sides.Length];

        /// <summary>
        /// Set when the battery check shows its message; the next start that passes the battery
        /// check clears it and resets and detects again before going on.
        /// </summary>
        private bool _badBatteryMsgDisplayed = false;
        /// <summary>
        /// Copied from the constructor's bFormat. Per side it puts the Format entry first in the
        /// combo box and lets OnLoad start that side automatically; when both entries are false,
        /// PerformFormat asks for confirmation first.
        /// </summary>
        private bool[] _Format = new bool[2];
        /// <summary>
        /// Starts true; the first start click on a side sets it false if HiProductIDs had no entry
        /// for that side. While false, SaveToHI writes nothing, CheckUpdate skips reconfiguring the
        /// fitting and ShowConflictList accepts conflicts without a dialog.
        /// </summary>
        private bool[] _HIsInitialized = new bool[] { true, true };
        /// <summary>
        /// Limits the product id check in buttonStart_Click to the first start click per side.
        /// </summary>
        private bool[] _firstTime = new bool[] { true, true };

        /// <summary>
        /// If true, perform configuration automatically
        /// </summary>
        private bool _isAutoFormatEnabled;

        /// <summary>
        /// If true, perform configuration automatically
        /// </summary>
        public bool AutoFormat
        {
            get { return _isAutoFormatEnabled; }
            set { _isAutoFormatEnabled = value; }
        }

        /// <summary>
        /// Result of the original operation, shown after formatting on a save operation.
        /// </summary>
        private ZalleRo.AppPlatform.Facade.BiResult _originalBiResult;

        /// <summary>
        /// Result of the original operation, shown after formatting on a save operation.
        /// </summary>
        public ZalleRo.AppPlatform.Facade.BiResult OriginalBiResult
        {
            get { return _originalBiResult; }
            set { _originalBiResult = value; }
        }

        /// <summary>
        /// If true, save the data immediately after formatting the HG.
        /// </summary>
        private bool _isFormatOnSaveOperation;

        /// <summary>
        /// If true, save the data immediately after formatting the HG.
        /// </summary>
        public bool FormatOnSaveOperation
        {
            get { return _isFormatOnSaveOperation; }
            set { _isFormatOnSaveOperation = value; }
        }

        /// <summary>
        /// Determines if extended upgrade options are enabled.
        /// </summary>
        private bool _useExtendedUpgradeOptions;

        /// <summary>
        /// Normal color for fields.
        /// </summary>
        private Color _normalColor = Color.LightGreen;

        /// <summary>
        /// Warning color for fields.
        /// </summary>
        private Color _warningColor = Color.FromArgb(255, 255, 153);

        /// <summary>
        /// alert color for fields.
        /// </summary>
        private Color _alertColor = Color.Orange;

        /// <summary>
        /// Error color for fields.
        /// </summary>
        private Color _errorColor = Color.Red;
        #endregion

        #region private vars for configWorkflow
        /// <summary>
        /// Pending job recorded by buttonStart_Click once all its checks pass, and read by
        /// buttonTriggerUpgrade_Click when the user confirms on the warning panel.
        /// </summary>
        private Side _performUpgradeSide;
        private DetectionResult _performUpgradeDetRes;
        private HiUpgradeState _performUpgradeHiState = HiUpgradeState.NotSet;
        private string _performUpgradeSerialNumber;
        private ZalleRo.AppPlatform.Hipi.IUpgrade _performUpgradeUpgrade;
        /// <summary>
        /// Object rather than bool so that null can mean not decided yet: CheckUpdate fills each
        /// entry once with a boxed bool, and SaveToHI writes to the HI only when the entry holds
        /// true.
        /// </summary>
        private object[] _mustSaveFitting = new object[2];
        #endregion

        #region constructor destructor

        /// <summary>
        /// Class constructor.
        /// </summary>
        public FormFirmwareUpgrade(DetectionResult result, string[] hiProductIDs, string[] serialNumbers, bool[] bFormat)
            : base(result, hiProductIDs, serialNumbers)
        {
            // Must run before the caption panels below are used, since it creates them.
            InitializeComponent();


            // Caption colors come from the same side color table that PerformUpgrade and
            // PerformFormat use for the progress bar.
            captionPanelRight.TextBackColor = SideColor.Get(Side.Right);
            captionPanelLeft.TextBackColor = SideColor.Get(Side.Left);

            // bFormat needs at least two entries; only indexes 0 and 1 are read.
            _Format[0] = bFormat[0];
            _Format[1] = bFormat[1];
            _useExtendedUpgradeOptions = (ZalleRo.AppFramework.Utils.ChinookConfig.IsLabVersion()
                                         || ZalleRo.AppFramework.Utils.ChinookConfig.IsDevelopmentVersion()
                                         || ZalleRo.AppFramework.Utils.ChinookConfig.IsProGoVersion());
            // Resets both sides so the controls start empty and disabled until OnLoad detects.
            InitialiseFields();
        }
        #endregion

        protected override void OnLoad(EventArgs e)
        {
            // Set before base.OnLoad runs.
            CommonData.SaveBehavior = SaveBehavior.NoSave;
            base.OnLoad(e);
            // The designer also runs OnLoad; detection and all HI access are skipped there.
            if (this.DesignMode == false)
            {
                Reset(Side.Left);
                Reset(Side.Right);
                // Detection fills the state, serial and version fields and the combo boxes that
                // the automatic path below relies on.
                Detect(Side.Both);

                // Automatic path: the dialog starts the operation itself instead of waiting for a
                // click.
                if (_isAutoFormatEnabled == true)
                {
                    // A failed battery check shows its own message; the else branch then hides and
                    // closes the dialog.
                    if (CheckAndAnnounceBatteryLevel(Side.Both) == true)
                    {
                        Text = GuiStrings.GetString("Msg.AccessToHiFailed.Title");

                        // With both states NotSet neither side is usable, so the dialog stays open
                        // for manual use.
                        if ((_StateLeft != ZalleRo.AppPlatform.Hipi.HiUpgradeState.NotSet) || (_StateRight != ZalleRo.AppPlatform.Hipi.HiUpgradeState.NotSet))
                        {
                            // The right side wins when both are marked. SelectedIndex above -1
                            // means Set added at least one entry for that side, which
                            // buttonStart_Click needs to read the chosen operation.
                            if (_Format.Length > (int)Side.Right && (_Format[(int)Side.Right] == true) && comboBoxUpgradeRight.SelectedIndex > -1)
                            {
                                buttonStart_Click(Side.Right, _StateRight, _UpgradeSerialNumberRight);
                            }
                            else if (_Format.Length > (int)Side.Left && _Format[(int)Side.Left] == true && comboBoxUpgradeLeft.SelectedIndex > -1)
                            {
                                buttonStart_Click(Side.Left, _StateLeft, _UpgradeSerialNumberLeft);
                            }
                            else
                            {
                                //we cannot GUI-automagically configure the BTE
                                return;
                            }

                            //hide elements which disturb for the process
                            this.ShowControlSet(false);
                            // Without the cancel button the user can only go on; the trigger
                            // button is moved to the middle instead.
                            this.buttonCancelUpgrade.Hide();
                            // Centers the button with a 10 pixel shift to the left: for a form 600
                            // wide and a button 100 wide the left edge goes to 600/2 - 100/2 - 10
                            // = 240.
                            this.buttonTriggerUpgrade.Location = new System.Drawing.Point(this.Width / 2 - this.buttonTriggerUpgrade.Width / 2 - 10, this.buttonTriggerUpgrade.Location.Y);
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        // Setting Opacity to 0 first keeps the form from being seen while it
                        // closes.
                        this.Opacity = 0;
                        this.Close();
                    }
                }
            }
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            return;
        }


        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Refreshes the requested sides by running CheckUpdate for each; Side.Both runs left, then
        /// right, each in its own try block so one failing side doesn't stop the other.
        /// </summary>
        private void Detect(Side side)
        {
            // Lets pending window messages run first so the form repaints before the wait cursor
            // and the HI calls.
            GuiTools.ProcessPendingMessages(true);
            using (AppCursor.Wait())
            {
                if (side == Side.Left || side == Side.Both)
                {
                    try
                    {
                        // The out parameters refer to the fields themselves, so _StateLeft and
                        // _UpgradeSerialNumberLeft already hold NotSet and null as soon as
                        // CheckUpdate starts, and keep whatever it last wrote if it throws.
                        CheckUpdate(Side.Left, out _StateLeft, out _UpgradeSerialNumberLeft);
                    }
                    catch (Exception ex)
                    {
                        // The exception is discarded; the side then shows whatever CheckUpdate
                        // last wrote to its controls.
                        ex.ToString();
                    }
                }
                if (side == Side.Right || side == Side.Both)
                {
                    try
                    {
                        CheckUpdate(Side.Right, out _StateRight, out _UpgradeSerialNumberRight);
                    }
                    catch (Exception ex)
                    {
                        ex.ToString();
                    }
                }
            }
        }
        /// <summary>
        /// Returns one side's controls to the empty state: nothing to choose, start disabled, texts
        /// empty, warning hidden and styled bold red for the next message.
        /// </summary>
        private void Reset(Side side, Button buttonStart, ComboBox comboBoxUpgrade, Label versionCurrent, Label upgradeState, Label upgradeWarning)
        {
            buttonStart.Enabled = false;
            comboBoxUpgrade.Items.Clear();
            comboBoxUpgrade.Enabled = false;
            versionCurrent.Text = String.Empty;
            upgradeState.Text = String.Empty;
            upgradeWarning.Font = new System.Drawing.Font(upgradeWarning.Font.Name, upgradeWarning.Font.Size, System.Drawing.FontStyle.Bold);
            upgradeWarning.ForeColor = System.Drawing.Color.Firebrick;
            upgradeWarning.Text = String.Empty;
            upgradeWarning.Hide();
        }
        /// <summary>
        /// Fills one side's controls from an upgrade state. The combo box gets ListEntry items
        /// whose values are UpgradeTypes names; setting SelectedIndex to 0 fires the selection
        /// handler, which shows the matching warning and enables or disables the start button.
        /// Items are only added here, so callers reset the controls first.
        /// </summary>
        private void Set(ZalleRo.AppPlatform.Hipi.HiUpgradeState state, Button buttonStart, ComboBox comboBoxUpgrade, Label versionCurrent, Label upgradeState, Label upgradeWarning, String currentVersion, String upgradeVersion, bool isRefittingRequired, bool isUpgradeMandatory, bool format, bool isSupported)
        {
            // Option texts are the localized label followed by two spaces and a version in
            // brackets: with upgradeVersion "2.1" the upgrade and recover entries end in "[2.1]",
            // while the format entry shows the current version.
            versionCurrent.Text = currentVersion;string upgrade = string.Format("{0}  [{1}]", GetString("FirmwareUpgrade.Recover"), upgradeVersion);
            string upgradeApply = string.Format("{0}  [{1}]", GetString("FirmwareUpgrade.ButtonUpgrade"), upgradeVersion);
            string formatApply = string.Format("{0}  [{1}]", GetString("FirmwareUpgrade.ButtonFormat"), currentVersion);
            switch (state)
            {
                #region --- Invalid ---
                // NotSet covers both no usable HI and, with isSupported false, a fitting device
                // that CheckUpdate offers no upgrade for.
                case HiUpgradeState.NotSet:
                    comboBoxUpgrade.Enabled = false;
                    buttonStart.Enabled = false;
                    if (isSupported == true)
                    {
                        upgradeState.Text = GetString("Msg.NoOrWrongHi");
                    }
                    else
                    {
                        upgradeState.Text = GetString("Msg.WFD.NoHIFirmwareUpgrade");
                    }
                    upgradeState.BackColor = _warningColor;
                    upgradeWarning.Text = String.Empty;
                    break;
                #endregion
                #region --- Possible Recovery ---
                // A single option, Recover, is offered, carrying the upgrade version.
                case HiUpgradeState.PossibleRecovery:
                    upgradeState.Text = GetString("FirmwareUpgrade.RecoverState");
                    comboBoxUpgrade.Items.Add(new ListEntry(upgrade, UpgradeTypes.Recover.ToString()));
                    upgradeState.Text += GetString("FirmwareUpgrade.RecoverState.RecoverOption");

                    comboBoxUpgrade.SelectedIndex = 0;
                    comboBoxUpgrade.Enabled = true;
                    buttonStart.Enabled = true;
                    upgradeState.BackColor = _alertColor;
                    break;
                #endregion
                #region --- No Recovery ---
                // Nothing can be started here; only the state text and the warning are shown.
                case HiUpgradeState.NoRecovery:
                    comboBoxUpgrade.Enabled = false;
                    buttonStart.Enabled = false;
                    upgradeState.Text = GetString("FirmwareUpgrade.NoRecoverState");
                    upgradeState.BackColor = _alertColor;
                    upgradeWarning.Text = GetString("FirmwareUpgrade.ReturnToElroto");
                    upgradeWarning.Show();
                    break;
                #endregion
                #region --- DeltaImageNotInDatabase ---
                case HiUpgradeState.DeltaImageNotInDatabase:
                    comboBoxUpgrade.Enabled = false;
                    buttonStart.Enabled = false;
                    upgradeState.Text = GetString("FirmwareUpgrade.DeltaImageNotInDB");
                    upgradeState.BackColor = _alertColor;
                    break;
                #endregion
                #region --- Format
                // The format flag decides which entry comes first and so which one is selected by
                // default; the other one stays available in the list.
                case HiUpgradeState.Format:
                    if (format)
                    {
                        comboBoxUpgrade.Items.Add(new ListEntry(formatApply, UpgradeTypes.Format.ToString()));
                        comboBoxUpgrade.Items.Add(new ListEntry(upgradeApply, UpgradeTypes.Upgrade.ToString()));
                    }
                    else
                    {
                        comboBoxUpgrade.Items.Add(new ListEntry(upgradeApply, UpgradeTypes.Upgrade.ToString()));
                        comboBoxUpgrade.Items.Add(new ListEntry(formatApply, UpgradeTypes.Format.ToString()));
                    }

                    comboBoxUpgrade.SelectedIndex = 0;
                    comboBoxUpgrade.Enabled = true;
                    buttonStart.Enabled = true;
                    // The refitting and mandatory flags only change texts and colors, not which
                    // options exist.
                    if (isRefittingRequired)
                    {
                        upgradeWarning.Text = GetString("FirmwareUpgrade.RefittingRequired");
                        upgradeWarning.Show();
                    }
                    if (isUpgradeMandatory)
                    {
                        upgradeState.Text = GetString("FirmwareUpgrade.UpgradeMandatory");
                        upgradeState.BackColor = _alertColor;
                    }
                    else
                    {
                        upgradeState.Text = GetString("FirmwareUpgrade.UpgradeAvailable");
                        upgradeState.BackColor = _warningColor;
                    }
                    break;
                #endregion
                #region --- UpToDate ---
                // The empty string is a plain item, not a ListEntry, so parsing it gives
                // Undefined. When format is false it is selected by default and the start button
                // stays disabled until the user picks the Format entry.
                case HiUpgradeState.UpToDate:
                    if (format)
                    {
                        comboBoxUpgrade.Items.Add(new ListEntry(formatApply, UpgradeTypes.Format.ToString()));
                        comboBoxUpgrade.Items.Add(string.Empty);
                    }
                    else
                    {
                        comboBoxUpgrade.Items.Add(string.Empty);
                        comboBoxUpgrade.Items.Add(new ListEntry(formatApply, UpgradeTypes.Format.ToString()));
                    }

                    comboBoxUpgrade.SelectedIndex = 0;
                    comboBoxUpgrade.Enabled = true;
                    // Matches what the selection handler set for index 0: enabled only when the
                    // Format entry was selected.
                    buttonStart.Enabled = format;
                    upgradeState.Text = GetString("FirmwareUpgrade.UpToDateState");
                    upgradeState.BackColor = _normalColor;
                    break;
                #endregion
                #region --- SystemAndRecoveryNewer & SystemNewer ---
                // Only Format is offered; no state text or color is set, so the label keeps what
                // Reset left.
                case HiUpgradeState.SystemAndRecoveryNewer:
                case HiUpgradeState.SystemNewer:
                    {
                        comboBoxUpgrade.Items.Add(new ListEntry(formatApply, UpgradeTypes.Format.ToString()));
                        comboBoxUpgrade.SelectedIndex = 0;
                        comboBoxUpgrade.Enabled = true;
                        buttonStart.Enabled = true;

                        break;
                    }
                #endregion
                #region --- Invalid ---
                // Any other state leaves nothing to start.
                default:
                    comboBoxUpgrade.Enabled = false;
                    upgradeState.Text = String.Empty;
                    buttonStart.Enabled = false;
                    break;
                #endregion
            }
        }

        /// <summary>
        /// Clears one side and, through ShowControlSet(true), switches the dialog back from the
        /// warning panel to the upgrade controls, re-enabling the trigger and cancel buttons and
        /// zeroing the progress bar.
        /// </summary>
        private void Reset(Side side)
        {
            ShowControlSet(true);
            buttonTriggerUpgrade.Enabled = true;
            buttonCancelUpgrade.Enabled = true;
            progressBar.Value = 0;
            // Any side other than Left takes the else branch.
            if (side == Side.Left)
            {
                _UpgradeSerialNumberLeft = null;
                Reset(side, buttonStartLeft, comboBoxUpgradeLeft, labelCurrentVersionLeft, labelUpgradeStateLeft, labelWarningLeft);
                captionPanelLeft.Text = GetString("FirmwareUpgrade.Left");
            }
            else
            {
                _UpgradeSerialNumberRight = null;
                Reset(side, buttonStartRight, comboBoxUpgradeRight, labelCurrentVersionRight, labelUpgradeStateRight, labelWarningRight);
                captionPanelRight.Text = GetString("FirmwareUpgrade.Right");
            }
            // The version cache is emptied so a stale value can't match in buttonStart_Click.
            _versionCurrent[(int)side] = string.Empty;
            _versionUpgrade[(int)side] = string.Empty;
        }
        /// <summary>
        /// Defaults isSupported to true; only the WFD branch of CheckUpdate passes false.
        /// </summary>
        private void Set(Side side, ZalleRo.AppPlatform.Hipi.HiUpgradeState state, String family, String currentVersion, String upgradeVersion, bool isRefittingRequired, bool isUpgradeMandatory)
        {
            Set(side, state, family, currentVersion, upgradeVersion, isRefittingRequired, isUpgradeMandatory, true);
        }
        /// <summary>
        /// Records the versions being shown and fills the side's controls; the caption becomes the
        /// side name, a colon and two spaces, then the family text, which CheckUpdate passes as the
        /// product id.
        /// </summary>
        private void Set(Side side, ZalleRo.AppPlatform.Hipi.HiUpgradeState state, String family, String currentVersion, String upgradeVersion, bool isRefittingRequired, bool isUpgradeMandatory, bool isSupported)
        {
            ShowControlSet(true);
            _versionCurrent[(int)side] = currentVersion;
            _versionUpgrade[(int)side] = upgradeVersion;

            tableControlWarnings.Hide();
            tableControlUpdateCtrls.Show();

            if (side == Side.Left)
            {
                // This side's entry of _Format decides the option order.
                Set(state, buttonStartLeft, comboBoxUpgradeLeft, labelCurrentVersionLeft, labelUpgradeStateLeft, labelWarningLeft, currentVersion, upgradeVersion, isRefittingRequired, isUpgradeMandatory, _Format[(int)side], isSupported);
                captionPanelLeft.Text = String.Concat(GetString("FirmwareUpgrade.Left"), ":  ", family);
            }
            else
            {
                Set(state, buttonStartRight, comboBoxUpgradeRight, labelCurrentVersionRight, labelUpgradeStateRight, labelWarningRight, currentVersion, upgradeVersion, isRefittingRequired, isUpgradeMandatory, _Format[(int)side], isSupported);
                captionPanelRight.Text = String.Concat(GetString("FirmwareUpgrade.Right"), ":  ", family);
            }
        }
        /// <summary>
        /// Overwrites the state label while an operation runs; Reset(Side) clears it afterwards.
        /// </summary>
        private void SetMessage(Side side, String msgId)
        {
            String message = GetString(msgId);
            if (side == Side.Left)
                labelUpgradeStateLeft.Text = message;
            else
                labelUpgradeStateRight.Text = message;
        }

        /// <summary>
        /// Return update state for specified side.
        /// </summary>
        /// <param name="side">Side.</param>
        /// <param name="state">Returned state.</param>
        /// <param name="serialNumber">Serial number.</param>
        private void CheckUpdate(Side side, out ZalleRo.AppPlatform.Hipi.HiUpgradeState state, out string serialNumber)
        {
            // The out values start as null and NotSet so every early return below reports nothing
            // to do.
            serialNumber = null;
            state = HiUpgradeState.NotSet;
            string upgradeVersion = null;
            string productId = null;

            IWorkflowContext workflowContext = null;
            DetectionResult result = NonFittingTools.Detect(ref workflowContext, Side.Both, false); //we should detect all sides, it can be the case that Right got the required HiMode but left is disconnected somewhere outside a detection
            if (result.DetailedSituationID[(int)side] == DetailedSituation.CalculatedDetect1)//one step too much already..
            {
                result = new DetectionResult(side);//no huge time-consuming operation is needed here to prepare everything
            }
            // Stored for the battery check, the start handler and the trigger handler; only the
            // entry for this side is read from it below.
            _detectionResult[(int)side] = result;
            // No fitting device: the side shows NotSet and nothing more is queried.
            if (_detectionResult[(int)side].Device == ZalleRo.AppFramework.FittingDevice.FDNone)
            {
                Set(side, HiUpgradeState.NotSet, productId, null, null, false, false);
                return;
            }

            // Decided only once per side: true when only the HI fitting situation was detected and
            // the connected HI matches; SaveToHI writes back only when this is true.
            if (_mustSaveFitting[(int)side] == null)
            {
                _mustSaveFitting[(int)side] = _detectionResult[(int)side].SituationID == DetectSituation.DS_HIFittingOnly && IsConnectedHICorrect(side, _detectionResult[(int)side], false);
            }

            if (IsHiDetectionAllowed(side, _detectionResult[(int)side], false) == false)
            {
                Set(side, HiUpgradeState.NotSet, productId, null, null, false, false);//often the situation has currently no HI so exit here
                return;
            }

            IUpgrade upgrade = NonFittingTools.GetUpgrade(side);

            // A product id is recorded for the side and differs from the detected one. Only the
            // automatic format path queries the upgrade state in this case; otherwise the side
            // shows NotSet. Both paths return here.
            if ((CommonData.CurrentHiProductIDs[(int)side] != null)
             && (CommonData.CurrentHiProductIDs[(int)side] != string.Empty)
             && (CommonData.CurrentHiProductIDs[(int)side] != _detectionResult[(int)side].HiProductID[(int)side]))
            {
                if (_isAutoFormatEnabled == true)
                {
                    try
                    {
                        state = ValidateHiUpgradeState(upgrade.GetHiUpgradeState(ref productId, ref serialNumber, ref upgradeVersion), _detectionResult[(int)side].HIID[(int)side]);
                        string version = (_detectionResult[(int)side].HIID[(int)side] != null && _detectionResult[(int)side].HIID[(int)side] != string.Empty) ? _detectionResult[(int)side].HIID[(int)side] : ZalleRo.AppFramework.Utils.IdInterpreter.ConstructId(productId, upgradeVersion);

                        // The family gets the product id and both versions get the version from
                        // the query, so the Format entry shows the version now on the HI.
                        Set(side, state, productId, upgradeVersion, upgradeVersion, false, false);
                    }
                    catch
                    {
                        // Any failure shows NotSet; state keeps whatever was assigned before the
                        // exception.
                        Set(side, HiUpgradeState.NotSet, null, null, null, false, false);
                    }
                }
                else
                {
                    Set(side, HiUpgradeState.NotSet, productId, null, null, false, false);
                }
                return;
            }

            // After a successful upgrade in this dialog, the current fitting is reconfigured to
            // the composed HIID now reported by detection, before the new state is read.
            if ((_hiUpgraded[(int)side] == true) && _HIsInitialized[(int)side] && (FittingTools.GetCurrentFitting(side) != null))
            {
                FittingTools.GetCurrentFitting(side).ReconfigureHipVersion(_detectionResult[(int)side].ComposedHiid[(int)side].Id, _detectionResult[(int)side].ComposedHiid[(int)side].Options);
            }

            try
            {
                // When the query throws, state stays NotSet, so the check below shows NotSet and
                // returns.
                state = ValidateHiUpgradeState(upgrade.GetHiUpgradeState(ref productId, ref serialNumber, ref upgradeVersion), _detectionResult[(int)side].HIID[(int)side]);
            }
            catch
            {
                Set(side, HiUpgradeState.NotSet, null, null, null, false, false);
            }

            // NotSet and DeltaImageNotInDatabase are shown as they are, with no versions.
            if ((state == HiUpgradeState.NotSet) || (state == HiUpgradeState.DeltaImageNotInDatabase))
            {
                Set(side, state, null, null, null, false, false);
                // Logging failures are swallowed so they can't change the result shown.
                try
                {
                    if (GuiConfig.LogAllFittingActions == true)
                    {
                        FALogHelper.TraceCommand("FirmwareUpgrade", this, new TraceParam("Product ID", productId), new TraceParam("State", state.ToString()));
                    }
                }
                catch { }
                return;
            }

            // This device type gets NotSet with isSupported false, which shows a dedicated message
            // instead of the generic one.
            if (_detectionResult[(int)side].Device == ZalleRo.AppFramework.FittingDevice.WFD)
            {
                Set(side, HiUpgradeState.NotSet, productId, null, null, false, false, false);
                return;
            }


            // For these states the latest package version decides what is offered.
            if ((state == HiUpgradeState.Format) || (state == HiUpgradeState.UpToDate))
            {
                    string availableUpdate = upgrade.AvailableUpdate(_detectionResult[(int)side].HIID[(int)side]);
                    string latestVersion = upgrade.AvailableUpdateVersion(_detectionResult[(int)side].HIID[(int)side]);
                    // No newer package: the side is shown as UpToDate whatever the queried state
                    // was.
                    if (latestVersion == null)
                    {
                        Set(side, HiUpgradeState.UpToDate, productId, upgradeVersion, upgradeVersion, false, false);
                        try
                        {
                            if (GuiConfig.LogAllFittingActions == true)
                            {
                                FALogHelper.TraceCommand("FirmwareUpgrade", this, new TraceParam("Latest Version: null"));
                            }
                        }
                        catch { }
                        return;
                    }
                    bool isRefittingRequired = upgrade.IsUpgradeRefittingRequired(_detectionResult[(int)side].HIID[(int)side], availableUpdate);
                    bool isUpgradeMandatory = upgrade.IsUpgradeMandatory(_detectionResult[(int)side].HIID[(int)side]);

                    // The current version is the queried one and the upgrade version the latest
                    // package; buttonStart_Click later compares both against the HI again.
                    Set(side, state, productId, upgradeVersion, latestVersion, isRefittingRequired, isUpgradeMandatory);
                    try
                    {
                        if (GuiConfig.LogAllFittingActions == true)
                        {
                            FALogHelper.TraceCommand("FirmwareUpgrade", this, new TraceParam("Product ID", productId), new TraceParam("Side", side.ToString()), new TraceParam("Connected Version", upgradeVersion), new TraceParam("Latest Version", latestVersion), new TraceParam("Refitting Requiered", isRefittingRequired.ToString()), new TraceParam("Upgrade Mandatory", isUpgradeMandatory.ToString()));
                        }
                    }
                    catch { }
                    return;
            }
            // Recovery states show the queried version as both current and upgrade version.
            if ((state == HiUpgradeState.PossibleRecovery) || (state == HiUpgradeState.NoRecovery))
            {
                string version = (_detectionResult[(int)side].HIID[(int)side] != null && _detectionResult[(int)side].HIID[(int)side] != string.Empty) ? _detectionResult[(int)side].HIID[(int)side] : ZalleRo.AppFramework.Utils.IdInterpreter.ConstructId(productId, upgradeVersion);
                Set(side, state, productId, upgradeVersion, upgradeVersion, false, false);
                try
                {
                    if (GuiConfig.LogAllFittingActions == true)
                    {
                        FALogHelper.TraceCommand("FirmwareUpgrade", this, new TraceParam("Product ID", productId), new TraceParam("Side", side.ToString()), new TraceParam("Connected Version", upgradeVersion), new TraceParam("Latest Version", upgradeVersion), new TraceParam("Refitting Requiered", "false"), new TraceParam("Upgrade Mandatory", "false"));
                    }
                }
                catch { }
                return;
            }
            // These states offer only Format, so the queried version is shown for both.
            if ((state == HiUpgradeState.SystemAndRecoveryNewer) || (state == HiUpgradeState.SystemNewer))
            {
                string version = (_detectionResult[(int)side].HIID[(int)side] != null && _detectionResult[(int)side].HIID[(int)side] != string.Empty) ? _detectionResult[(int)side].HIID[(int)side] : ZalleRo.AppFramework.Utils.IdInterpreter.ConstructId(productId, upgradeVersion);
                Set(side, state, productId, upgradeVersion, upgradeVersion, false, false);
                return;
            }
        }

        /// <summary>
        /// Check IPFG for AMM feature
        /// </summary>
        private static bool IsAmmImage(IUpgrade upgrade, string hiid)
        {
            // Null inputs, a failed lookup or an empty list of replacement HIIDs all give false.
            if (upgrade == null || hiid == null)
            {
                return false;
            }

            string[] availableReplacementHiIDs = null;
            try
            {
                availableReplacementHiIDs = upgrade.GetReplacementHIVersions(hiid, false);
            }
            catch { }

            if (availableReplacementHiIDs == null || availableReplacementHiIDs.Length < 1)
            {
                return false;
            }

            ZalleRo.AppPlatform.Facade.IHiNode hiNode = CommonData.FacadeRoot.GetHiNode();

            // Returns true at the first replacement HIID that the HI node resolves to selection
            // info; lookups that throw are skipped.
            foreach (string replacementHiID in availableReplacementHiIDs)
            {
                ZalleRo.AppFramework.BusinessTypes.IHiSelectionInfo hiSelectionInfo = null;

                try
                {
                    hiSelectionInfo = hiNode.GetHiSelectionInfoByFullHIID(replacementHiID);
                }
                catch { }

                if (hiSelectionInfo != null)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Change <paramref name="state"/> to <see cref="ZalleRo.AppPlatform.Hipi.HiUpgradeState.DeltaImageNotInDatabase"/> if
        /// we don't know such a HIID in our database.
        /// </summary>
        /// <param name="state">State of current HI upgrade</param>
        /// <param name="hiid">HIID from the HI</param>
        private ZalleRo.AppPlatform.Hipi.HiUpgradeState ValidateHiUpgradeState(ZalleRo.AppPlatform.Hipi.HiUpgradeState state, string hiid)
        {
            // Only UpToDate with a non-empty HIID is checked; every other state, and an empty
            // HIID, passes through unchanged.
            if (state != HiUpgradeState.UpToDate
             || string.IsNullOrEmpty(hiid))
            {
                //ready
                return state;
            }

            // Searches every HIID of every HI of every line in the catalog; the first exact,
            // case-sensitive match keeps the state. For example, UpToDate with a HIID listed under
            // any line stays UpToDate, while one found nowhere becomes DeltaImageNotInDatabase,
            // which disables the side.
            foreach (ZalleRo.AppFramework.Data.IHILineInfo hiLine in ZalleRo.AppFramework.DAL.TheCatalogDAL.HIProvider.GetHILines())
            {
                foreach (ZalleRo.AppFramework.Data.IHIInfo hiInfo in ZalleRo.AppFramework.DAL.TheCatalogDAL.HIProvider.GetHIInfos(hiLine.Name))
                {
                    foreach (string id in ZalleRo.AppFramework.DAL.TheCatalogDAL.HIProvider.GetHIIDs(hiInfo.HIID))
                    {
                        if (id == hiid)
                        {
                            return state;
                        }
                    }
                }
            }

            return HiUpgradeState.DeltaImageNotInDatabase;
        }

        /// <summary>
        /// Disables or enables only the chosen side's combo box and start button.
        /// </summary>
        private void EnableButtons(bool enable, Side side)
        {
            ComboBox comboBoxUpgrade = (side == Side.Left ? comboBoxUpgradeLeft : comboBoxUpgradeRight);
            comboBoxUpgrade.Enabled = enable;

            Button buttonStart = (side == Side.Left ? buttonStartLeft : buttonStartRight);
            buttonStart.Enabled = enable;
        }

        /// <summary>
        /// Runs an upgrade or a recovery for one side. The work is chosen by the state captured at
        /// start time, not by type, so states other than Format, UpToDate and PossibleRecovery go
        /// straight to cleanup. hiid is only read for recovery.
        /// </summary>
        private void PerformUpgrade(Side side, HiUpgradeState state, string serialNumber, IUpgrade upgrade, string hiid, UpgradeTypes type)
        {
            _side = side;
            string resultMessageKey = null;
            string resultMessageText = null;
            _hiUpgraded[(int)side] = false;
            GuiTools.ProcessPendingMessages(true);
            // Called with the serial number captured at detection, before the HI is touched.
            FittingTools.DeleteHideUpgradeRecommended(serialNumber);


            // Set by the handlers for a changed HI; it suppresses the final Detect.
            bool restartAtRemoveEar = false;
            using (AppCursor.Wait())
            {
                try
                {
                    // The close button stays disabled until the finally block.
                    buttonClose.Enabled = false;
                    EnableButtons(false, side);

                    progressBar.Value = 0;
                    progressBar.BarColor = SideColor.Get((int)side);
                    // Update repaints now rather than at the next idle moment, so the empty bar is
                    // shown before the work starts.
                    Update();
                    // Subscribed before the work and removed in the finally block; removing with a
                    // new delegate instance works because delegates with the same target and
                    // method compare equal.
                    upgrade.UpgradeProgress += new UpgradeProgressEventHandler(upgrade_UpgradeProgress);

                    switch (state)
                    {
                        #region --- Upgrade ---
                        //update to Newest
                        case HiUpgradeState.Format:
                        case HiUpgradeState.UpToDate:
                            {
                                //before we do a HIP-change, we have to recalculate the options, since these
                                // might change with the credential since 2.5!
                                ComposedHiid newHiid = upgrade.GetComposedHiidAfterUpgradeToNewestPackage(_detectionResult[(int)_side].ComposedHiid[(int)_side]);
                                
                                //validate if the fitting might not be compatible with the new HiVersion
                                CheckHiVersionConflicts(_side, newHiid, "HiVersionConflict.FeatureNotSupportedNewHiVersion");

                                // The state label shows the progress text until Reset clears it.
                                SetMessage(side, "FirmwareUpgrade.UpgradeInProgressText");
                                // The delegate lets the upgrade ask this form about model
                                // conversion conflicts;
                                // AreModelConversionConflictsAcceptable_Called answers true when
                                // there are none or the user accepts them.
                                UpgradeResult ok = upgrade.UpgradeToNewest(new AreModelConversionConflictsAcceptableDelegate(this.AreModelConversionConflictsAcceptable_Called), serialNumber);
                                // Fills the bar once the call returns, whatever the last progress
                                // event reported.
                                progressBar.Value = progressBar.Maximum;
                                Update();
                                // Hilup is shown as a version conflict; only Ok marks the side
                                // upgraded and saves the fitting back.
                                if (ok == UpgradeResult.Hilup)
                                {
                                    resultMessageKey = "FirmwareUpgrade.HiVersionConflict";
                                }

                                if (ok == UpgradeResult.Ok)
                                {
                                    _hiUpgraded[(int)side] = true;
                                    SaveToHI();
                                }
                                break;
                            }
                        #endregion
                        #region --- Recover ---
                        case HiUpgradeState.PossibleRecovery:
                            {
                                SetMessage(side, "FirmwareUpgrade.RecoveryInProgressText");
                                upgrade.Recover();
                                // After recovery the fitting is saved back only when IsAmmImage
                                // finds no resolvable replacement HIID.
                                if (IsAmmImage(upgrade, hiid) == false)
                                {
                                    SaveToHI();
                                }
                                break;
                            }
                        #endregion
                    }
                }
                #region --- Exception Handling ---
                catch (PackageInstallFailedToRecoverOldStateException ex)
                {
                    // Package exceptions get their text key from the facade, the others fixed
                    // keys; clauses are tried in order, so the general Exception clause at the end
                    // only takes what no earlier clause matched.
                    resultMessageKey = FacadeRoot.GetExceptionString(ex);
                }
                catch (PackageInstallFailedOldStateRecoveredException ex)
                {
                    resultMessageKey = FacadeRoot.GetExceptionString(ex);
                }
                catch (PackageInstallFailedToRecoverException ex)
                {
                    resultMessageKey = FacadeRoot.GetExceptionString(ex);
                }
                catch (PackageInstallFailedException ex)
                {
                    resultMessageKey = FacadeRoot.GetExceptionString(ex);
                }
                catch (PackageInstallCannotDeleteRecoveryInfoException ex)
                {
                    // Already formatted text with the path, so it skips the key lookup in the
                    // finally block.
                    resultMessageText = GuiStrings.GetString("FirmwareUpgrade.CannotDeleteRecoveryInformation", ex.Path);
                }
                catch (HiVersionConflictException)
                {
                    resultMessageKey = "FirmwareUpgrade.HiVersionConflict";
                }
                catch (WrongHiConnectedException)
                {
                    resultMessageKey = "FirmwareUpgrade.HiStatusChanged";
                    // The connected HI changed, so no automatic Detect follows.
                    restartAtRemoveEar = true;
                }
                catch (HiFittedWithoutFinalSaveToHiException)
                {
                    resultMessageText = GuiStrings.GetString("FirmwareUpgrade.HiFittedWithoutFinalSaveToHi");
                    restartAtRemoveEar = true;
                }
                catch (Exception)
                {
                    resultMessageKey = "FirmwareUpgrade.Failed";
                }
                #endregion
                finally
                {
                    #region --- Cleanup ---
                    // Text wins over key; a key is only looked up when no text was set.
                    if ((resultMessageKey != null) || (resultMessageText != null))
                    {
                        if (resultMessageText == null)
                        {
                            resultMessageText = GuiStrings.GetString(resultMessageKey);
                        }
                        MsgBox.Show(resultMessageText, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    upgrade.UpgradeProgress -= new UpgradeProgressEventHandler(upgrade_UpgradeProgress);
                    buttonClose.Enabled = true;
                    // Both sides are cleared, which also returns to the upgrade controls; Detect
                    // then fills them again.
                    Reset(Side.Left);
                    Reset(Side.Right);
                    if (restartAtRemoveEar == false)
                    {
                        Detect(Side.Both);
                    }
                    #endregion
                }
            }
        }

        /// <summary>
        /// Formats one side for any state that offers Format, then saves the fitting back or, in
        /// the automatic path, merges the save result into OriginalBiResult and closes the dialog.
        /// Failures and cleanup follow the same pattern as PerformUpgrade.
        /// </summary>
        private void PerformFormat(Side side, HiUpgradeState state, string serialNumber, IUpgrade upgrade, UpgradeTypes type)
        {
            // Confirmation is asked only when neither side was marked for formatting by the
            // caller.
            if (!_Format[0] && !_Format[1])
            {
                String message = GetString("FirmwareUpgrade.FittingLostMsg");
                // The resource text holds a backslash-r-backslash-n sequence as plain characters;
                // these become real line breaks.
                message = message.Replace("\\r\\n", Environment.NewLine);
                DialogResult msgResult = MsgBox.Show(message, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                if (msgResult != DialogResult.OK)
                {
                    // Cancel keeps the warning panel shown and makes its buttons usable again,
                    // since the trigger handler disabled them.
                    ShowControlSet(false);

                    buttonCancelUpgrade.Enabled = true;
                    buttonTriggerUpgrade.Enabled = true;
                    return;
                }
            }
            _side = side;
            string resultMessageKey = null;
            string resultMessageText = null;
            GuiTools.ProcessPendingMessages(true);
            FittingTools.DeleteHideUpgradeRecommended(serialNumber);
            bool restartAtRemoveEar = false;
            using (AppCursor.Wait())
            {
                try
                {
                    buttonClose.Enabled = false;
                    EnableButtons(false, side);

                    progressBar.Value = 0;
                    progressBar.BarColor = SideColor.Get((int)side);
                    Update();
                    upgrade.UpgradeProgress += new UpgradeProgressEventHandler(upgrade_UpgradeProgress);

                    switch (state)
                    {
                        #region --- Format ---
                        case HiUpgradeState.PossibleRecovery:
                        case HiUpgradeState.Format:
                        case HiUpgradeState.UpToDate:
                        case HiUpgradeState.SystemAndRecoveryNewer:
                        case HiUpgradeState.SystemNewer:
                            {
                                SetMessage(side, "FirmwareUpgrade.FormatInProgressText");
                                // The same conflict delegate as in PerformUpgrade decides whether
                                // model conversion conflicts are accepted.
                                UpgradeResult ok = upgrade.Format(new AreModelConversionConflictsAcceptableDelegate(this.AreModelConversionConflictsAcceptable_Called), serialNumber);
                                progressBar.Value = progressBar.Maximum;
                                Update();

                                // The fitting check below runs only when the side has a current
                                // fitting with a composed HIID.
                                if (FittingTools.GetCurrentFitting(_side) != null
                                    && FittingTools.GetCurrentFitting(_side).ComposedHiid != null)
                                {
                                    IFittingNode fitting = FittingTools.GetCurrentFitting(_side);
                                    ComposedHiid fittingHiidOptions = fitting.ComposedHiid;
                                    ComposedHiid postHiidOptions = _detectionResult[(int)_side].ComposedHiid[(int)_side];


                                    //validate if the fitting might not be compatible with the new HiVersion
                                    //compare only the hiid, not the HIP
                                    if (ZalleRo.AppFramework.Utils.IdInterpreter.GetBaseId(fittingHiidOptions.Id) == ZalleRo.AppFramework.Utils.IdInterpreter.GetBaseId(postHiidOptions.Id))
                                    {
                                        // Reached only when the fitting and the detected composed
                                        // HIID share the same base id, ignoring the HIP part.
                                        CheckHiVersionConflicts(_side, _detectionResult[(int)_side].ComposedHiid[(int)_side], "HiVersionConflict.FeatureNotSupportedNewHiVersion");

                                    }
                                }




                                // Hilup is shown as a version conflict; any other result goes on
                                // to save.
                                if (ok == UpgradeResult.Hilup)
                                {
                                    resultMessageKey = "FirmwareUpgrade.HiVersionConflict";
                                }
                                else
                                {

                                    if (_isAutoFormatEnabled == true)
                                    {


                                        // The form is made invisible and pending messages
                                        // processed so the save and the result display run while
                                        // the dialog isn't seen.
                                        this.Opacity = 0;
                                        Application.DoEvents();

                                        if (_isFormatOnSaveOperation == true)
                                        {
                                            // SaveToHI returns null when nothing was saved; the
                                            // original result is then shown unchanged.
                                            BiResult biResult = SaveToHI();

                                            if (biResult != null)
                                            {
                                                // Only this side's exception and warning entries are
                                                // replaced; the other side keeps its original
                                                // outcome.
                                                _originalBiResult.ex[(int)_side] = biResult.ex[(int)_side];
                                                _originalBiResult.Warning[(int)_side] = biResult.Warning[(int)_side];
                                            }

                                            FittingTools.ShowResult(_originalBiResult, _originalBiResult.Side, "Command.SaveToHi");
                                        }

                                        // The finally block still runs after Close, so both sides
                                        // are reset and detected again.
                                        this.DialogResult = DialogResult.OK;
                                        Close();
                                    }
                                    else
                                    {
                                        // Manual path: the fitting is saved back if this side is
                                        // marked for it.
                                        SaveToHI();
                                    }

                                }

                                break;
                            }
                            #endregion
                    }
                }
                #region --- Exception Handling ---
                catch (PackageInstallFailedToRecoverOldStateException ex)
                {
                    resultMessageKey = FacadeRoot.GetExceptionString(ex);
                }
                catch (PackageInstallFailedOldStateRecoveredException ex)
                {
                    resultMessageKey = FacadeRoot.GetExceptionString(ex);
                }
                catch (PackageInstallFailedToRecoverException ex)
                {
                    resultMessageKey = FacadeRoot.GetExceptionString(ex);
                }
                catch (PackageInstallFailedException ex)
                {
                    resultMessageKey = FacadeRoot.GetExceptionString(ex);
                }
                catch (PackageInstallCannotDeleteRecoveryInfoException ex)
                {
                    resultMessageText = GuiStrings.GetString("FirmwareUpgrade.CannotDeleteRecoveryInformation", ex.Path);
                }
                catch (HiVersionConflictException)
                {
                    resultMessageKey = "FirmwareUpgrade.HiVersionConflict";
                }
                catch (WrongHiConnectedException)
                {
                    resultMessageKey = "FirmwareUpgrade.HiStatusChanged";
                    restartAtRemoveEar = true;
                }
                catch (Exception)
                {
                    resultMessageKey = "FirmwareUpgrade.FormatFailed";
                }
                #endregion
                finally
                {
                    #region --- Cleanup ---
                    if ((resultMessageKey != null) || (resultMessageText != null))
                    {
                        if (resultMessageText == null)
                        {
                            resultMessageText = GuiStrings.GetString(resultMessageKey);
                        }
                        MsgBox.Show(resultMessageText, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    upgrade.UpgradeProgress -= new UpgradeProgressEventHandler(upgrade_UpgradeProgress);
                    buttonClose.Enabled = true;
                    Reset(Side.Left);
                    Reset(Side.Right);
                    if (restartAtRemoveEar == false)
                    {
                        Detect(Side.Both);
                    }
                    #endregion
                }
            }
        }

        /// <summary>
        /// Saves the current fitting of the current side to the HI and reads it back.
        /// </summary>
        private ZalleRo.AppPlatform.Facade.BiResult SaveToHI()
        {
            ZalleRo.AppPlatform.Facade.IWorkflowContext iWorkflowContext;
            // Writes only when the side is initialized and _mustSaveFitting holds true; the
            // is-bool check guards the cast, which would throw on any other object.
            if (_HIsInitialized[(int)_side] && _mustSaveFitting[(int)_side] != null && _mustSaveFitting[(int)_side] is bool && (bool)_mustSaveFitting[(int)_side])
            {
                // Both using scopes end after the read-back and are disposed in reverse order.
                using (ICommandCaller cc = CommonData.FacadeRoot.Command(ZalleRo.AppFramework.GUIResource.Command.Configure_SaveToHi, _side, false))
                using (NonFittingTools.HiDetatcher())
                {
                    iWorkflowContext = null;
                    FittingUtils.CurrentPatient.GetCurrentHiNode().SaveNvm(ref iWorkflowContext, _side, false);
                    // The save result is taken before ReadNvm reuses the same context.
                    BiResult biResult = iWorkflowContext.Result;

                    //CHECK WHAT HAS BEEN SAVED by activating a .Read operation
                    FittingUtils.CurrentPatient.GetCurrentHiNode().ReadNvm(ref iWorkflowContext, _side, false);
                    return biResult;
                }
            }

            // null means nothing was written.
            return null;
        }

        private void upgrade_UpgradeProgress(object sender, UpgradeProgressEventArgs eventArgs)
        {
            // Forwards only increases and never passes Maximum, which is 99: at bar value 50 an
            // event with 40 is ignored and one with 120 sets 99. Negative values are ignored too.
            if ((eventArgs.PercentComplete >= 0) && (eventArgs.PercentComplete > progressBar.Value))
            {
                progressBar.Value = Math.Min(eventArgs.PercentComplete, progressBar.Maximum);
                Update();
                // Processes pending messages so the bar repaints while the operation runs.
                GuiTools.ProcessPendingMessages(true);
            }
        }

        private void InitialiseFields()
        {
            Reset(Side.Left);
            Reset(Side.Right);

            Update();
        }

        /// <summary>
        /// Gets string from resource manager.
        /// </summary>
        /// <param name="key">String resource key.</param>
        /// <returns>String.</returns>
        private static string GetString(String key)
        {
            return GuiStrings.GetString(key);
        }

        /// <summary>
        /// Gets the facade root object.
        /// </summary>
        private static IFacadeRoot FacadeRoot { get { return CommonData.FacadeRoot; } }

        /// <summary>
        /// Called by the upgrade with the conflicts it found; none at any tolerance means accept.
        /// </summary>
        private bool AreModelConversionConflictsAcceptable_Called(IConfigureFromConflicts conflicts)
        {
            if (conflicts.HasConflicts(ConfigureFromTolerance.Any) == false)
            {
                return true;
            }
            else
            {
                return ShowConflictList(conflicts);
            }
        }
        /// <summary>
        /// Returns true to accept when there is nothing to show: no conflicts, no side set, side
        /// not initialized or no current fitting, and also when the HI node returns no exception.
        /// Otherwise the user decides in FormHiVersionMismatch; OK accepts, any other result
        /// declines.
        /// </summary>
        private bool ShowConflictList(IConfigureFromConflicts conflicts)
        {
            if (conflicts.Count < 1
             || _side == Side.NotSet
             || _HIsInitialized[(int)_side] == false
             || FittingUtils.CurrentPatient.GetCurrentFitting(_side) == null
             )
            {
                return true;
            }
            HiVersionConflictException hiVersionConflictException = FittingUtils.CurrentPatient.GetCurrentHiNode().GetExceptionAllConflicts(conflicts, _side);
            if (hiVersionConflictException != null)
            {
                FormHiVersionMismatch formHiVersionMismatch = new FormHiVersionMismatch(hiVersionConflictException, true, false, "HiVersionConflict.FeatureNotSupportedNewHiVersion");
                formHiVersionMismatch.ShowDialog();
                if (formHiVersionMismatch.DialogResult == DialogResult.OK)
                {
                    return true;
                }
                return false;
            }
            return true;
        }

        #region --- Other ---
        private void buttonStartRight_Click(object sender, EventArgs e)
        {
            buttonStart_Click(Side.Right, _StateRight, _UpgradeSerialNumberRight);
        }

        private void buttonStartLeft_Click(object sender, EventArgs e)
        {
            buttonStart_Click(Side.Left, _StateLeft, _UpgradeSerialNumberLeft);
        }
        /// <summary>
        /// Validates a start request and switches to the warning panel; no HI operation runs yet.
        /// state and serialNumber are those captured at detection time.
        /// </summary>
        private void buttonStart_Click(Side side, HiUpgradeState state, string serialNumber)
        {
            ComboBox comboBoxUpgrade = (side == Side.Left ? comboBoxUpgradeLeft : comboBoxUpgradeRight);
            ZalleRo.AppPlatform.Facade.DetectionResult result = null;
            ListEntry currentItem = null;
            // currentItem stays null when nothing is selected or the item isn't a ListEntry; the
            // parse then throws and is caught, leaving Undefined, so the click does nothing.
            if (comboBoxUpgrade.SelectedIndex > -1)
            {
                currentItem = comboBoxUpgrade.Items[comboBoxUpgrade.SelectedIndex] as ListEntry;
            }
            UpgradeTypes t = UpgradeTypes.Undefined;
            try
            {
                t = (UpgradeTypes)Enum.Parse(typeof(UpgradeTypes), currentItem.Value.ToString());
            }
            catch
            {
            }
            if (t == UpgradeTypes.Undefined)
            {
                return;
            }

            using (AppCursor.Wait())
            {
                try
                {
                    // Cleared again in the finally block, even if detection throws.
                    _suppressMsgBox = true;
                    IWorkflowContext workflowContext = null;

                    result = NonFittingTools.Detect(ref workflowContext, side, false);
                    // A command failure during detection triggers a reset and a full CheckUpdate
                    // for this side, and the result it stored replaces the one just read.
                    if (result != null && result.Device == ZalleRo.AppFramework.FittingDevice.FDNone && result.DetectInfos[(int)side].DetectionException is HipCommandException)
                    {
                        Reset(side);
                        Detect(side);
                        result = _detectionResult[(int)side];
                    }
                }
                finally
                {
                    _suppressMsgBox = false;
                }
            }
            if (_firstTime[(int)side])
            {
                // An empty product id for the side marks it as not initialized, which stops later
                // saves and fitting reconfiguration.
                if (HiProductIDs[(int)side] == "")
                {
                    _HIsInitialized[(int)side] = false;
                }
                // The empty product id is then filled from detection, so this runs once per side.
                if (HiProductIDs[(int)side] == "" && result != null && result.HiProductID[(int)side] != null)
                {
                    HiProductIDs[(int)side] = result.HiProductID[(int)side];
                }
                _firstTime[(int)side] = false;
            }


            // Without a device nothing can be compared, so the user is told and the start ends.
            if ((result == null) || (result.Device == ZalleRo.AppFramework.FittingDevice.FDNone))
            {
                MsgBox.Show(GuiStrings.GetString("Msg.NoHiConnected"), GetSideErrorTitle(side), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            IUpgrade upgrade = null;
            string connectedSerialNumber = null;
            string productId = null;
            HiUpgradeState currentState = HiUpgradeState.NotSet;

            try
            {
                using (AppCursor.Wait())
                {
                    /* NOTE: GetHiUpgradeState() return serialNumber for product to be upgraded,
                     * so method must be called before any attempt to retur serial number from
                     * detection result. */
                    upgrade = NonFittingTools.GetUpgrade(side);
                    // The fresh state goes through the same catalog check as in CheckUpdate, here
                    // with productId as the HIID.
                    currentState = ValidateHiUpgradeState(upgrade.GetHiUpgradeState(ref connectedSerialNumber, ref productId), productId);
                }
            }
            catch (ZalleRo.AppFramework.ChinookBaseException ex)
            {
                var args = new WorkflowEventArgs(WorkflowEventArgs.EAction.Error, ex);

                GuiTools.ShowException(args);
                return;
            }
            catch (Exception ex)
            {
                // When the facade has no text for the exception it returns the message itself, and
                // the generic no-HI key is used instead.
                string msg = CommonData.FacadeRoot.GetExceptionString(ex);
                if (msg == ex.Message)
                {
                    msg = "Msg.NoHiConnected";
                }
                MsgBox.Show(GuiStrings.GetString(msg), GetSideErrorTitle(side), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Any change in state or serial number since detection stops the start.
            if ((state != currentState) || (connectedSerialNumber != serialNumber))
            {
                MsgBox.Show(GuiStrings.GetString("FirmwareUpgrade.HiStatusChanged"), GetSideErrorTitle(side), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // HIID and serial number come from the fresh query when detection didn't provide them.
            if (result.HIID[(int)side] == null)
            {
                result.SerialNumber[(int)side] = connectedSerialNumber;
                result.HIID[(int)side] = productId;
            }

            // The version inside the HIID must equal the version shown; if "2.0" was shown but the
            // HI now reports "2.1", the start stops as a wrong HI.
            if (ZalleRo.AppFramework.Utils.IdInterpreter.GetVersion(result.HIID[(int)side]) != _versionCurrent[(int)side])
            {
                MsgBox.Show(GuiStrings.GetString("Msg.WrongHiConnected"), GetSideErrorTitle(side), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // For upgrades the latest package version must still equal the one shown; recovery and
            // format don't depend on it.
            if ((state != HiUpgradeState.PossibleRecovery) && (t != UpgradeTypes.Format))
            {
                string availableUpdate = upgrade.AvailableUpdateVersion(result.HIID[(int)side]);
                if (availableUpdate != _versionUpgrade[(int)side])
                {
                    MsgBox.Show(GuiStrings.GetString("Msg.WrongHiConnected"), GetSideErrorTitle(side), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            if (!CheckAndAnnounceBatteryLevel(side))
            {
                return;
            }

            // An earlier failed battery check left the controls in doubt, so both sides are reset
            // and this side is detected again.
            if (_badBatteryMsgDisplayed == true)
            {
                _badBatteryMsgDisplayed = false;
                Reset(Side.Left);
                Reset(Side.Right);
                Detect(side);
            }

            // The validated job is kept for buttonTriggerUpgrade_Click.
            _performUpgradeSide = side;
            _performUpgradeDetRes = result;
            _performUpgradeHiState = state;
            _performUpgradeSerialNumber = serialNumber;
            _performUpgradeUpgrade = upgrade;

            pictureBoxNotInEar.Image = GuiTools.GetImage("Images200.HG_Ohr.png");
            pictureBoxTakesTime.Image = GuiTools.GetImage("Images200.Time.png");
            labelTakesTime.Text = GetString("FirmwareUpgrade.TakesLongTime");
            // Images and texts on the warning panel depend on whether this side's fitting device
            // is WFD.
            if (_detectionResult[(int)side] != null && _detectionResult[(int)side].Device == ZalleRo.AppFramework.FittingDevice.WFD)
            {
                pictureBoxNotDisconnect.Image = GuiTools.GetImage("Images200.connect_HG_WFD.png");
                labelNotInEar.Text = GetString("FirmwareUpgrade.RemoveFromClientsEarWFD");
                labelNotDisconnect.Text = GetString("FirmwareUpgrade.DoNotDisconnectWFD");
            }
            else
            {
                pictureBoxNotDisconnect.Image = GuiTools.GetImage("Images200.connect_HG.png");
                labelNotInEar.Text = GetString("FirmwareUpgrade.RemoveFromClientsEar");
                labelNotDisconnect.Text = GetString("FirmwareUpgrade.DoNotDisconnect");
            }
            // Shows the warning panel with the trigger, cancel and progress controls.
            ShowControlSet(false);

        }

        /// <summary>
        /// The localized side text is passed to GuiStrings.GetString again as a key, and that
        /// result becomes the message box title.
        /// </summary>
        private static string GetSideErrorTitle(Side side)
        {
            String sideResID = (side == Side.Left ? GuiStrings.GetString("Msg.Side.Left") : GuiStrings.GetString("Msg.Side.Right")); ;
            return GuiStrings.GetString(sideResID);
        }

        /// <summary>
        /// Shows the warning that fits the chosen option and enables the start button for any
        /// option that parses.
        /// </summary>
        private void comboBoxUpgrade_SelectedIndexChanged(Side side)
        {
            ComboBox comboBoxUpgrade = (side == Side.Left ? comboBoxUpgradeLeft : comboBoxUpgradeRight);
            Label labelWarning = (side == Side.Left ? labelWarningLeft : labelWarningRight);
            Button buttonStart = (side == Side.Left ? buttonStartLeft : buttonStartRight);

            // Reads Items at SelectedIndex directly, so a selection must exist; a placeholder
            // string gives a null currentItem and the parse falls back to Undefined.
            ListEntry currentItem = comboBoxUpgrade.Items[comboBoxUpgrade.SelectedIndex] as ListEntry;
            UpgradeTypes t = UpgradeTypes.Undefined;
            try
            {
                t = (UpgradeTypes)Enum.Parse(typeof(UpgradeTypes), currentItem.Value.ToString());
            }
            catch
            {
            }

            if (t == UpgradeTypes.Undefined)
            {
                labelWarning.Hide();
                buttonStart.Enabled = false;
            }
            else if (t == UpgradeTypes.Format)
            {
                labelWarning.Font = new System.Drawing.Font(labelWarning.Font.Name, labelWarning.Font.Size, System.Drawing.FontStyle.Bold);
                labelWarning.ForeColor = System.Drawing.Color.Firebrick;
                string msg = GetString("FirmwareUpgrade.FittingLost");
                IFittingNode fitting = FittingUtils.GetCurrentFitting(side);
                if (fitting != null)
                {
                    msg = msg + Environment.NewLine + GetString("FirmwareUpgrade.SaveCurrentFittingAfterFormat");
                }

                labelWarning.Text = msg;
                labelWarning.Show();
                buttonStart.Enabled = true;
            }
            else
            {
                labelWarning.Font = new System.Drawing.Font(labelWarning.Font.Name, labelWarning.Font.Size, System.Drawing.FontStyle.Regular);
                labelWarning.ForeColor = System.Drawing.Color.Black;
                labelWarning.Text = GetString("FirmwareUpgrade.FittingNotLost");
                labelWarning.Show();
                buttonStart.Enabled = true;
            }
        }

        private void comboBoxUpgradeRight_SelectedIndexChanged(object sender, EventArgs e)
        {
            comboBoxUpgrade_SelectedIndexChanged(Side.Right);
        }

        private void comboBoxUpgradeLeft_SelectedIndexChanged(object sender, EventArgs e)
        {
            comboBoxUpgrade_SelectedIndexChanged(Side.Left);
        }
        #endregion
        #region --- Battery stuff

        /// <summary>
        /// Switches between the upgrade controls and the warning panel and resizes group box and
        /// form to fit the shown set. Example: captionPanelRight.Top 10, Height 150 and container
        /// Top 20 give a group box height of 10 + 150 + 20 + 19 = 199, and a form height of 199 +
        /// groupBox1.Top + 82.
        /// </summary>
        private void ShowControlSet(bool showUpgradeControls)
        {
            const int spaceBelowOneControl = 19;
            const int spaceBelowForm = 82;
            if (showUpgradeControls == true)
            {
                tableControlWarnings.Hide();
                tableControlUpdateCtrls.Show();
                this.buttonTriggerUpgrade.Hide();
                this.buttonCancelUpgrade.Hide();
                this.progressBar.Hide();
                this.groupBox1.Height = this.captionPanelRight.Top + this.captionPanelRight.Height + this.panelSwitchedControlsContainer.Top + spaceBelowOneControl;
            }
            else
            {
                tableControlWarnings.Show();
                tableControlUpdateCtrls.Hide();
                this.buttonTriggerUpgrade.Show();
                this.buttonCancelUpgrade.Show();
                this.progressBar.Show();
                this.groupBox1.Height = this.progressBar.Top + this.progressBar.Height + this.panelSwitchedControlsContainer.Top + spaceBelowOneControl;
            }

            this.Height = this.groupBox1.Height + this.groupBox1.Top + spaceBelowForm;
        }

        /// <summary>
        /// Returns false after one message at the first requested side whose device reports a
        /// battery level below FDRechargeable50 or whose level can't be read. Sides without a
        /// detection result, with no device, with the simulator or with an empty HIID are skipped;
        /// true otherwise.
        /// </summary>
        private bool CheckAndAnnounceBatteryLevel(Side side)
        {
            foreach (ESide sideEnum in Side.Sides)
            {
                int sideIndex = (int)sideEnum;
                if (_detectionResult[sideIndex] != null)
                {
                    // Side.Both matches each side; any other value only the side with the same
                    // index.
                    if (side == Side.Both || sideIndex == side)
                    {
                        ZalleRo.AppFramework.FittingDevice fitDev = _detectionResult[sideIndex].Device;
                        if (fitDev == ZalleRo.AppFramework.FittingDevice.FDNone)
                        {
                            continue;
                        }
                        if (fitDev == ZalleRo.AppFramework.FittingDevice.FDSimulator)
                        {
                            continue;
                        }
                        if (!string.IsNullOrEmpty(_detectionResult[sideIndex].HIID[sideIndex]))
                        {
                            string message = null;
                            string applicationName = Application.ProductName;
                            try
                            {
                                ZalleRo.AppFramework.BatteryLevel b = HiTools.GetFitDevBatteryLevel(fitDev);
                                // Compares the integer values of the enum, so the order of
                                // BatteryLevel defines below.
                                if ((int)b < (int)ZalleRo.AppFramework.BatteryLevel.FDRechargeable50)
                                {
                                    message = GuiStrings.GetString("Msg.NoahLink.LowBatteryHiUpgrade");
                                }
                            }
                            catch (Exception ex)
                            {
                                // A failure to read the level is shown with the exception's
                                // message, and its source as the title.
                                message = ex.Message;
                                applicationName = ex.Source;
                            }

                            if (message != null)
                            {
                                // The flag makes the next successful start reset and detect again.
                                _badBatteryMsgDisplayed = true;
                                MsgBox.Show(this, message, applicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                        }
                    }
                }
            }
            return true;
        }

        #endregion

        /// <summary>
        /// Returns to the upgrade controls; the pending job fields stay as they are until the next
        /// start.
        /// </summary>
        private void buttonCancelUpgrade_Click(object sender, EventArgs e)
        {
            this.ShowControlSet(true);
        }

        /// <summary>
        /// Runs the pending job. Both buttons are disabled first so the job can't be started twice;
        /// a cancelled format confirmation or the Reset in the cleanup enables them again.
        /// </summary>
        private void buttonTriggerUpgrade_Click(object sender, EventArgs e)
        {
            this.buttonTriggerUpgrade.Enabled = false;
            this.buttonCancelUpgrade.Enabled = false;

            ComboBox comboBoxUpgrade = (_performUpgradeSide == Side.Left ? comboBoxUpgradeLeft : comboBoxUpgradeRight);
            // Reads the current selection of the stored side; the Recover case below passes the
            // HIID from the stored detection for IsAmmImage.
            ListEntry currentItem = comboBoxUpgrade.Items[comboBoxUpgrade.SelectedIndex] as ListEntry;
            UpgradeTypes t = UpgradeTypes.Undefined;
            try
            {
                t = (UpgradeTypes)Enum.Parse(typeof(UpgradeTypes), currentItem.Value.ToString());
            }
            catch
            {
            }

            if (t == UpgradeTypes.Undefined)
            {
                return;
            }

            switch (t)
            {
                case UpgradeTypes.Format:
                    this.PerformFormat(_performUpgradeSide, _performUpgradeHiState, _performUpgradeSerialNumber, _performUpgradeUpgrade, t);
                    break;
                case UpgradeTypes.Upgrade:
                    // Upgrade and Recover both go to PerformUpgrade, which picks its work by the
                    // stored state.
                    this.PerformUpgrade(_performUpgradeSide, _performUpgradeHiState, _performUpgradeSerialNumber, _performUpgradeUpgrade, null, t);
                    break;
                case UpgradeTypes.Recover:
                    this.PerformUpgrade(_performUpgradeSide, _performUpgradeHiState, _performUpgradeSerialNumber, _performUpgradeUpgrade, _performUpgradeDetRes.HIID[(int)_performUpgradeSide], t);
                    break;
                default:
                    return;
            }
        }

    }
}
