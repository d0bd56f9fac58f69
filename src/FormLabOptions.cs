/*
 * A two-sided (left/right) dialog reads lab options and serial numbers from the connected devices
 * and writes the user's edits back. The constructor pairs each left/right control into two-element
 * arrays indexed by the side and hides them all; OnLoad then fills each detected side from its
 * ILabOptionsNode and records which sides loaded in _availableSide. On OK, UpdateSettings writes
 * each loaded side's checked option codes and sanitized displayed serial and saves the node. If
 * anything was saved, the current fittings are saved and the t-coil and ePS flags taken at load
 * are compared with the new fittings, which may reset a sound program item.
 */
namespace ZalleRo.FittingApp.Fentanix
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using ZalleRo.AppFramework;
    using ZalleRo.AppFramework.BusinessTypes;
    using ZalleRo.AppPlatform.Facade;
    using ZalleRo.AppPlatform.Gui;
    using System.Text.RegularExpressions;
    using Button = ZalleRo.AppPlatform.Gui.Button;
    using CheckBox = ZalleRo.AppPlatform.Gui.CheckBox;
    using Label = ZalleRo.AppPlatform.Gui.Label;
    using TabControl = ZalleRo.AppPlatform.Gui.TabControl;
    using TextBox = ZalleRo.AppPlatform.Gui.TextBox;

    public class FormLabOptions : FormToolsDialogBase
    {
        #region Variables

        /// <summary>
        /// Sides whose options loaded in OnLoad: NotSet, Left, Right or Both; buttonOK_Click walks
        /// it to find sides with a current fitting.
        /// </summary>
        ZalleRo.AppFramework.Side _availableSide = Side.NotSet;
        /// <summary>
        /// Each array holds the left control at index 0 and the right at index 1, so (int)side must
        /// be 0 or 1 for every indexing below.
        /// </summary>
        CheckBox[] checkBoxTC;
        CheckBox[] checkBoxVC;
        CheckBox[] checkBoxTTS;
        CheckBox[] checkBoxEPS;
        CheckBox[] checkBoxO;
        Label[] labelElrotoSerial;
        TextBox[] tbDisplaySerial;
        /// <summary>
        /// Single-letter option codes as they appear in the node's supported and configured lists;
        /// the switch and GetConfiguredSettings translate between them and the checkboxes.
        /// </summary>
        const string VOLUME = "V";
        const string PRGSWITCH = "P";
        const string OVERTUNED = "O";
        const String TCOIL = "T";
        const String READSWITCH = "R";
        /// <summary>
        /// Whether either side had the t-coil option configured at load; buttonOK_Click compares it
        /// with the saved fittings.
        /// </summary>
        bool _tcoilOld = false;
        /// <summary>
        /// Whether either side had the read-switch option configured at load, compared on OK with
        /// the fittings' HasEasyTC.
        /// </summary>
        bool _easyTCOld = false;
        /// <summary>
        /// Created on first use by ValidateDisplayedSerialNumber and reused after that.
        /// </summary>
        private Regex _validatorDisplayedSerialNumber;
        /// <summary>
        /// Set while the TextChanged handler rewrites a text box, so the change it causes does not
        /// run the handler again.
        /// </summary>
        private bool _isHandlingDisplayedSerialNumberChange;

        #endregion

        #region Constructor

        /// <summary>
        /// Control arrays must exist before ResetControls runs, since it reaches every control
        /// through them.
        /// </summary>
        public FormLabOptions(DetectionResult result, string[] hiProductIDs, string[] serialNumbers) : base(result, hiProductIDs, serialNumbers)
        {
            InitializeComponent();

            checkBoxTC = new CheckBox[] { checkBoxTCL, checkBoxTCR };
            checkBoxVC = new CheckBox[] { checkBoxVCL, checkBoxVCR };
            checkBoxTTS = new CheckBox[] { checkBoxTTSL, checkBoxTTSR };
            checkBoxEPS = new CheckBox[] { checkBoxEPSL, checkBoxEPSR };
            checkBoxO = new CheckBox[] { checkBoxOL, checkBoxOR };
            labelElrotoSerial = new Label[] { labelElrotoSerialLeft, labelElrotoSerialRight };
            tbDisplaySerial = new TextBox[] { tbDisplaySerialLeft, tbDisplaySerialRight };

            ResetControls(Side.Left);
            ResetControls(Side.Right);
        }

        /// <summary>
        /// Hides every option box and blanks and disables both serial fields for one side; the
        /// disabled serial box is what OptionsChanged later reads as "this side did not load".
        /// </summary>
        private void ResetControls(Side side)
        {
            checkBoxVC[(int)side].Visible = false;
            checkBoxTTS[(int)side].Visible = false;
            checkBoxO[(int)side].Visible = false;
            checkBoxTC[(int)side].Visible = false;
            checkBoxEPS[(int)side].Visible = false;
            labelElrotoSerial[(int)side].Text = String.Empty;
            tbDisplaySerial[(int)side].Text = String.Empty;
            tbDisplaySerial[(int)side].Enabled = false;
        }

        /// <summary>
        /// Returns true only when the side is detected, is the expected device and reports a
        /// non-null supported list; only then is the serial box enabled. Each supported code shows
        /// and enables its checkbox, checked when the same code is in the configured list, and
        /// unknown codes are ignored.
        /// </summary>
        private bool EnableSupportedCheckboxes(Side side)
        {
            DetectionResult detected = IsHiConnected(side, false);
            if (detected == null)
            {
                return false;
            }

            if (!IsConnectedHICorrect(side, detected, true))
            {
                return false;
            }

            ILabOptionsNode node = GetLabOptionsNode(side);
            string[] supported = node.GetSupportedOptions();
            if (supported == null)
            {
                return false;
            }

            // Enabling the text box marks this side as loaded; UpdateSettings relies on that
            // through OptionsChanged.
            labelElrotoSerial[(int)side].Text = node.GetSerialNumber();
            this.tbDisplaySerial[(int)side].Text = node.GetDisplayedSerialNumber();
            this.tbDisplaySerial[(int)side].Enabled = true;

            string[] current = node.GetConfiguredOptions();

            IHiSelectionInfo hsi;
            foreach (string option in supported)
            {
                switch (option)
                {
                    case VOLUME:
                        checkBoxVC[(int)side].Visible = true;
                        checkBoxVC[(int)side].Enabled = true;
                        checkBoxVC[(int)side].Checked = Array.IndexOf<String>(current, VOLUME) >= 0;
                        break;

                    case PRGSWITCH:
                        checkBoxTTS[(int)side].Visible = true;
                        checkBoxTTS[(int)side].Enabled = true;
                        checkBoxTTS[(int)side].Checked = Array.IndexOf<String>(current, PRGSWITCH) >= 0;
                        break;

                    case OVERTUNED:
                        checkBoxO[(int)side].Visible = true;
                        checkBoxO[(int)side].Enabled = true;
                        checkBoxO[(int)side].Checked = Array.IndexOf<String>(current, OVERTUNED) >= 0;
                        break;

                    case TCOIL:
                        // For the listed families the t-coil box gets a localized program caption;
                        // with no selection info or another family the caption set in the designer
                        // stays.
                        hsi = CommonData.HiNode.GetHiSelectionInfoByFullHIID(detected.HIID[(int)side]);
                        if (hsi != null)
                        {
                            if (hsi.Family == FamilyInfo.Venus || GuiOption.GetIsFlorenceArtLike(hsi) || hsi.Family == FamilyInfo.Vitus || hsi.Family == FamilyInfo.PureCore)
                            {
                                this.checkBoxTC[(int)side].Text = GuiStrings.GetString("Text.PrgTCoil");
                            }
                        }

                        checkBoxTC[(int)side].Visible = true;
                        checkBoxTC[(int)side].Enabled = true;
                        checkBoxTC[(int)side].Checked = Array.IndexOf<String>(current, TCOIL) >= 0;
                        // OR-ed across both calls, so one side having t-coil configured is enough
                        // to make the flag true.
                        _tcoilOld |= checkBoxTC[(int)side].Checked;
                        break;

                    case READSWITCH:
                        checkBoxEPS[(int)side].Visible = true;
                        checkBoxEPS[(int)side].Enabled = true;
                        checkBoxEPS[(int)side].Checked = Array.IndexOf<String>(current, READSWITCH) >= 0;
                        _easyTCOld |= checkBoxEPS[(int)side].Checked;
                        break;
                }
            }
            return true;
        }

        protected override void OnLoad(EventArgs e)
        {
            // Set before base.OnLoad runs.
            CommonData.SaveBehavior = SaveBehavior.NoSave;
            base.OnLoad(e);

            if (DesignMode)
            {
                return;
            }

            // Pending messages are processed before the wait cursor is shown and the devices are
            // read.
            GuiTools.ProcessPendingMessages(true);
            
            using (AppCursor wait = AppCursor.Wait())
            {
                try
                {
                    RestoreSnapshotOnClose = false;
                    if (EnableSupportedCheckboxes(Side.Left))
                    {
                        _availableSide = Side.Left;
                    }

                    // Left loads first: left only gives Left, right only gives Right, both give
                    // Both, neither leaves NotSet.
                    if (EnableSupportedCheckboxes(Side.Right))
                    {
                        if (_availableSide != Side.NotSet)
                        {
                            _availableSide = Side.Both;
                        }
                        else
                        {
                            _availableSide = Side.Right;
                        }
                    }
                }
                catch (ChinookBaseException exc)
                {
                    // An exception on the left skips the right side entirely, leaving
                    // _availableSide as it was before that call.
                    MsgBox.Show(GuiStrings.GetString(CommonData.FacadeRoot.GetExceptionString(exc)), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Collects the codes of the checked boxes in the fixed order V, P, T, O, R; for example,
        /// with volume and t-coil checked the result is {"V", "T"}, and with nothing checked it is
        /// an empty array.
        /// </summary>
        private string[] GetConfiguredSettings(Side side)
        {
            ArrayList settings = new ArrayList();
            if (checkBoxVC[(int)side].Checked)
            {
                settings.Add(VOLUME);
            }

            if (checkBoxTTS[(int)side].Checked)
            {
                settings.Add(PRGSWITCH);
            }

            if (checkBoxTC[(int)side].Checked)
            {
                settings.Add(TCOIL);
            }

            if (checkBoxO[(int)side].Checked)
            {
                settings.Add(OVERTUNED);
            }

            if (checkBoxEPS[(int)side].Checked)
            {
                settings.Add(READSWITCH);
            }
            
            return (string[])settings.ToArray(typeof(string));
        }

        /// <summary>
        /// True for every side whose options loaded, whether or not the user edited anything.
        /// </summary>
        private bool OptionsChanged(Side side)
        {
            return tbDisplaySerial[(int)side].Enabled;
        }

        /// <summary>
        /// Returns true only when this side was loaded, is still connected and correct, and its
        /// node was saved.
        /// </summary>
        private bool UpdateSettings(Side side)
        {
            DetectionResult detected = IsHiConnected(side, OptionsChanged(side));
            if (!OptionsChanged(side) || detected == null)
            {
                return false;
            }

            if (!IsConnectedHICorrect(side, detected, true))
            {
                return false;
            }

            // Get configuration for possible checks
            if (detected.HIID[(int)side] != null)
            {
                // The HIID is combined with the option codes from the current checkboxes so
                // version conflicts are checked for the new configuration before anything is
                // written.
                ZalleRo.AppPlatform.Hipi.ComposedHiid hiid2 = new ZalleRo.AppPlatform.Hipi.ComposedHiid(detected.HIID[(int)side], GetConfiguredSettings(side));
                CheckHiVersionConflicts(side, hiid2, "");
            }
          
            ILabOptionsNode node = GetLabOptionsNode(side);
            
            int firstOccurrence = 0;
            // The serial is sanitized again here, since the text box handler may not have seen
            // every value; the caret position it reports is ignored.
            node.SetDisplayedSerialNumber(this.ValidateDisplayedSerialNumber(this.tbDisplaySerial[(int)side].Text, out firstOccurrence));
            
            node.SetConfiguredOptions(GetConfiguredSettings(side));
            // Save follows both setters so the serial and the options are persisted together.
            node.Save();
            return true;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            using (AppCursor wait = AppCursor.Wait())
            {
                try
                {
                    bool required = false;
                    // done becomes true only after the left side finished, so a read exception can
                    // be attributed to the side that threw it.
                    bool done = false;
                    try
                    {
                        required |= UpdateSettings(Side.Left);
                        done = true;
                        required |= UpdateSettings(Side.Right);
                    }
                    catch (ZalleRo.AppPlatform.Hipi.HipMapperReadException exc)
                    {
                        // The two-element result array places the error at index 0 when the left
                        // side failed and at index 1 when the right side failed; the dialog then
                        // closes without saving fittings.
                        CommonData.FormatHiNeeded(new FittingResult[] { done ? null : new FittingResult(false, CommonData.FacadeRoot.GetExceptionString(exc)), done ? new FittingResult(false, CommonData.FacadeRoot.GetExceptionString(exc)) : null }, GuiStrings.GetString("Command.Save"));
                        Close();
                        return;
                    }

                    // The fitting save and program changes run inside the scope returned by
                    // HiDetatcher.
                    using (NonFittingTools.HiDetatcher())
                    {
                        if (required)
                        {
                            if (OptionsChanged(Side.Left) || OptionsChanged(Side.Right))
                            {
                                Side inFitting2 = Side.NotSet;
                                // Only sides that loaded and also have a current fitting are
                                // collected, so SaveFitting is given just those.
                                foreach (Side side in _availableSide)
                                {
                                    if (FittingTools.GetCurrentFitting(side) != null)
                                    {
                                        inFitting2 |= side;
                                    }
                                }

                                FittingTools.SaveFitting(null, inFitting2, false);

                                bool tcoilnew = false;
                                bool easyTCnew = false;
                                // OR-ed over the fitting sides, so one side reporting t-coil or
                                // easy t-coil is enough.
                                foreach (Side side in inFitting2)
                                {
                                    IFittingNode fitting = FittingTools.GetCurrentFitting(side);
                                    tcoilnew |= fitting.HasTCoil;
                                    easyTCnew |= fitting.HasEasyTC;
                                }

                                // Add or suppress ePS
                                if ((!_easyTCOld && easyTCnew) || (_easyTCOld && easyTCnew && _tcoilOld && !tcoilnew))
                                {
                                    // Runs when easy t-coil is newly present, or stays present
                                    // while t-coil was there at load and is now gone. Every item
                                    // is assigned to orig; with t-coil present the loop stops at
                                    // the first NotURC or URC item, otherwise orig ends as the
                                    // last item. With no items nothing is changed.
                                    IProgramItem orig = null;
                                    IProgramManagerNode pmn = FittingUtils.CurrentPatient.ProgramManagerNode;
                                    IProgramItem[] programItems = pmn.GetPossibleProgramItems(ProgramSelectorID.Sound);
                                    foreach (IProgramItem pi in programItems)
                                    {
                                        orig = pi;
                                        if (tcoilnew)
                                        {
                                            if (pi.Type == ProgramTypeBaseType.NotURC || pi.Type == ProgramTypeBaseType.URC)
                                            {
                                                orig = pi;
                                                break;
                                            }
                                        }
                                    }

                                    if (orig != null)
                                    {
                                        pmn.SetProgramItem(ProgramSelectorID.Sound, orig, false, false);
                                        pmn.EnableSniffer(ProgramSelectorID.Sound);
                                        pmn.ApplyChanges();
                                    }
                                }

                                // OK is set only on the path where a save happened and at least
                                // one side loaded.
                                DialogResult = DialogResult.OK;
                            }
                        }
                    }
                }
                catch (Exception exc)
                {
                    // Any other failure in the save path is reported for the sides that loaded;
                    // the dialog still closes afterwards.
                    FittingTools.ShowResult(exc, _availableSide, "Command.Save");
                }
            }

            Close();
        }

        private ILabOptionsNode GetLabOptionsNode(Side side)
        {
            return NonFittingTools.GetLabOptions(side);
        }

        /// <summary>
        /// Device-detection requests are answered by a modal FormWFDDetection whose result and
        /// chosen action go back through the event args; every other action goes to the base
        /// handler.
        /// </summary>
        protected override void FacadeRoot_OnWorkflowEvent(object sender, WorkflowEventArgs e)
        {
            switch (e.Action)
            {
                case WorkflowEventArgs.EAction.WFDDetection:
                    using (FormWFDDetection form = new FormWFDDetection(e.WFDDetection))
                    {
                        e.Answer = form.ShowDialog();
                        e.WFDDetection.Action = form.Action;
                    }
                    break;

                default:
                    base.FacadeRoot_OnWorkflowEvent(sender, e);
                    break;
            }
        }

        /// <summary>
        /// Both serial text boxes share this handler, so the sender decides which box is rewritten.
        /// </summary>
        private void tbDisplaySerial_TextChanged(object sender, EventArgs e)
        {
            if ((this._isHandlingDisplayedSerialNumberChange))
            {
                return;
            }
            int firstOccurrence = -1;
            string value = ((TextBox)sender).Text;
            string result = this.ValidateDisplayedSerialNumber(value, out firstOccurrence);
            if ((value != result))
            {
                // Example: typing "AB-C" gives result "ABC" and firstOccurrence 2, so the caret
                // lands at 2, where the dash was; the value is clamped into 0 to result.Length.
                this._isHandlingDisplayedSerialNumberChange = true;
                ((TextBox)sender).Text = result;
                ((TextBox)sender).SelectionStart = Math.Min(Math.Max(0, firstOccurrence), (result.Length));
                this._isHandlingDisplayedSerialNumberChange = false;
            }
        }

        /// <summary>
        /// Removes every character other than ASCII letters, digits and underscore, and reports in
        /// firstOccurrence the index of the first one removed, or -1 if none. Null or empty input
        /// is returned unchanged. Example: "a b!c" yields "abc" with firstOccurrence 1.
        /// </summary>
        private string ValidateDisplayedSerialNumber(string displayedSerialNumber, out int firstOccurrence)
        {
            firstOccurrence = -1;
            if ((!String.IsNullOrEmpty(displayedSerialNumber)))
            {
                if ((this._validatorDisplayedSerialNumber == null))
                {
                    this._validatorDisplayedSerialNumber = new Regex("[^a-zA-Z_0-9]");
                }
                string invalidChar = this._validatorDisplayedSerialNumber.Match(displayedSerialNumber).ToString();
                if ((!String.IsNullOrEmpty(invalidChar)))
                {
                    // The regex match is the leftmost invalid character, so IndexOf on that
                    // character gives its position.
                    firstOccurrence = displayedSerialNumber.IndexOf(invalidChar);
                }
                displayedSerialNumber = this._validatorDisplayedSerialNumber.Replace(displayedSerialNumber, String.Empty);
            }
            return displayedSerialNumber;
        }

        /// <summary>
        /// Disposes the designer component container when disposing is true, then hands off to the
        /// base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer

        private System.ComponentModel.Container components = null;
        private Button buttonOK;
        private Button buttonCancel;
        private TabControl tabControl1;
        private TabPage tabPageLabOptions;
        private TabPage tabPageExchange;
        private CheckBox checkBoxTCL;
        private CheckBox checkBoxVCL;
        private CheckBox checkBoxTTSL;
        private CheckBox checkBoxEPSL;
        private CheckBox checkBoxTCR;
        private CheckBox checkBoxVCR;
        private CheckBox checkBoxTTSR;
        private CheckBox checkBoxEPSR;
        private CheckBox checkBoxOL;
        private CheckBox checkBoxOR;
        private Label labelRight;
        private Label labelLeft;
        private TextBox tbDisplaySerialLeft;
        private TextBox tbDisplaySerialRight;
        private Label labelElrotoSerialLeft;
        private Label labelElrotoSerialRight;
        CaptionPanel serialNumberPanel;
        private CaptionPanel internalSerialNumberPanel;


        /// <summary>
        /// Builds the two tabs: option checkboxes on one, and the serial panels on the other. It
        /// wires OK to buttonOK_Click and both serial boxes to one TextChanged handler, and sets OK
        /// and Cancel as the form's accept and cancel buttons.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLabOptions));
            this.buttonOK = new ZalleRo.AppPlatform.Gui.Button();
            this.buttonCancel = new ZalleRo.AppPlatform.Gui.Button();
            this.tabControl1 = new ZalleRo.AppPlatform.Gui.TabControl();
            this.tabPageLabOptions = new System.Windows.Forms.TabPage();
            this.labelLeft = new ZalleRo.AppPlatform.Gui.Label();
            this.labelRight = new ZalleRo.AppPlatform.Gui.Label();
            this.checkBoxOR = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.checkBoxOL = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.checkBoxEPSR = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.checkBoxTTSR = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.checkBoxVCR = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.checkBoxTCR = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.checkBoxEPSL = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.checkBoxTTSL = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.checkBoxVCL = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.checkBoxTCL = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.tabPageExchange = new System.Windows.Forms.TabPage();
            this.internalSerialNumberPanel = new ZalleRo.AppPlatform.Gui.CaptionPanel();
            this.tbDisplaySerialLeft = new ZalleRo.AppPlatform.Gui.TextBox();
            this.tbDisplaySerialRight = new ZalleRo.AppPlatform.Gui.TextBox();
            this.serialNumberPanel = new ZalleRo.AppPlatform.Gui.CaptionPanel();
            this.labelElrotoSerialRight = new ZalleRo.AppPlatform.Gui.Label();
            this.labelElrotoSerialLeft = new ZalleRo.AppPlatform.Gui.Label();
            this.panelDialogButtons.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPageLabOptions.SuspendLayout();
            this.tabPageExchange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.internalSerialNumberPanel)).BeginInit();
            this.internalSerialNumberPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.serialNumberPanel)).BeginInit();
            this.serialNumberPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelDialogButtons
            // 
            this.panelDialogButtons.Controls.Add(this.buttonCancel);
            this.panelDialogButtons.Controls.Add(this.buttonOK);
            resources.ApplyResources(this.panelDialogButtons, "panelDialogButtons");
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonOK, 0);
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonCancel, 0);
            // 
            // buttonOK
            // 
            this.buttonOK.BorderSize = 3;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.BorderSize = 3;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabPageLabOptions);
            this.tabControl1.Controls.Add(this.tabPageExchange);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.TabEdgeSize = new System.Drawing.Size(12, 12);
            // 
            // tabPageLabOptions
            // 
            this.tabPageLabOptions.Controls.Add(this.labelLeft);
            this.tabPageLabOptions.Controls.Add(this.labelRight);
            this.tabPageLabOptions.Controls.Add(this.checkBoxOR);
            this.tabPageLabOptions.Controls.Add(this.checkBoxOL);
            this.tabPageLabOptions.Controls.Add(this.checkBoxEPSR);
            this.tabPageLabOptions.Controls.Add(this.checkBoxTTSR);
            this.tabPageLabOptions.Controls.Add(this.checkBoxVCR);
            this.tabPageLabOptions.Controls.Add(this.checkBoxTCR);
            this.tabPageLabOptions.Controls.Add(this.checkBoxEPSL);
            this.tabPageLabOptions.Controls.Add(this.checkBoxTTSL);
            this.tabPageLabOptions.Controls.Add(this.checkBoxVCL);
            this.tabPageLabOptions.Controls.Add(this.checkBoxTCL);
            resources.ApplyResources(this.tabPageLabOptions, "tabPageLabOptions");
            this.tabPageLabOptions.Name = "tabPageLabOptions";
            this.tabPageLabOptions.UseVisualStyleBackColor = true;
            // 
            // labelLeft
            // 
            this.labelLeft.FontStyle = System.Drawing.FontStyle.Bold;
            this.labelLeft.ForeColor = System.Drawing.Color.Blue;
            this.labelLeft.Image = null;
            resources.ApplyResources(this.labelLeft, "labelLeft");
            this.labelLeft.Name = "labelLeft";
            // 
            // labelRight
            // 
            this.labelRight.FontStyle = System.Drawing.FontStyle.Bold;
            this.labelRight.ForeColor = System.Drawing.Color.Red;
            this.labelRight.Image = null;
            resources.ApplyResources(this.labelRight, "labelRight");
            this.labelRight.Name = "labelRight";
            // 
            // checkBoxOR
            // 
            resources.ApplyResources(this.checkBoxOR, "checkBoxOR");
            this.checkBoxOR.Name = "checkBoxOR";
            // 
            // checkBoxOL
            // 
            resources.ApplyResources(this.checkBoxOL, "checkBoxOL");
            this.checkBoxOL.Name = "checkBoxOL";
            // 
            // checkBoxEPSR
            // 
            resources.ApplyResources(this.checkBoxEPSR, "checkBoxEPSR");
            this.checkBoxEPSR.Name = "checkBoxEPSR";
            // 
            // checkBoxTTSR
            // 
            resources.ApplyResources(this.checkBoxTTSR, "checkBoxTTSR");
            this.checkBoxTTSR.Name = "checkBoxTTSR";
            // 
            // checkBoxVCR
            // 
            resources.ApplyResources(this.checkBoxVCR, "checkBoxVCR");
            this.checkBoxVCR.Name = "checkBoxVCR";
            // 
            // checkBoxTCR
            // 
            resources.ApplyResources(this.checkBoxTCR, "checkBoxTCR");
            this.checkBoxTCR.Name = "checkBoxTCR";
            // 
            // checkBoxEPSL
            // 
            resources.ApplyResources(this.checkBoxEPSL, "checkBoxEPSL");
            this.checkBoxEPSL.Name = "checkBoxEPSL";
            // 
            // checkBoxTTSL
            // 
            resources.ApplyResources(this.checkBoxTTSL, "checkBoxTTSL");
            this.checkBoxTTSL.Name = "checkBoxTTSL";
            // 
            // checkBoxVCL
            // 
            resources.ApplyResources(this.checkBoxVCL, "checkBoxVCL");
            this.checkBoxVCL.Name = "checkBoxVCL";
            // 
            // checkBoxTCL
            // 
            resources.ApplyResources(this.checkBoxTCL, "checkBoxTCL");
            this.checkBoxTCL.Name = "checkBoxTCL";
            // 
            // tabPageExchange
            // 
            this.tabPageExchange.Controls.Add(this.internalSerialNumberPanel);
            this.tabPageExchange.Controls.Add(this.serialNumberPanel);
            resources.ApplyResources(this.tabPageExchange, "tabPageExchange");
            this.tabPageExchange.Name = "tabPageExchange";
            this.tabPageExchange.UseVisualStyleBackColor = true;
            // 
            // internalSerialNumberPanel
            // 
            this.internalSerialNumberPanel.BackColor = System.Drawing.Color.Silver;
            this.internalSerialNumberPanel.BorderSize = 3;
            this.internalSerialNumberPanel.ButtonImage = null;
            this.internalSerialNumberPanel.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.internalSerialNumberPanel.Controls.Add(this.tbDisplaySerialLeft);
            this.internalSerialNumberPanel.Controls.Add(this.tbDisplaySerialRight);
            resources.ApplyResources(this.internalSerialNumberPanel, "internalSerialNumberPanel");
            this.internalSerialNumberPanel.Name = "internalSerialNumberPanel";
            this.internalSerialNumberPanel.TextHeight = 20;
            // 
            // tbDisplaySerialLeft
            // 
            resources.ApplyResources(this.tbDisplaySerialLeft, "tbDisplaySerialLeft");
            this.tbDisplaySerialLeft.Name = "tbDisplaySerialLeft";
            this.tbDisplaySerialLeft.TextChanged += new System.EventHandler(this.tbDisplaySerial_TextChanged);
            // 
            // tbDisplaySerialRight
            // 
            resources.ApplyResources(this.tbDisplaySerialRight, "tbDisplaySerialRight");
            this.tbDisplaySerialRight.Name = "tbDisplaySerialRight";
            this.tbDisplaySerialRight.TextChanged += new System.EventHandler(this.tbDisplaySerial_TextChanged);
            // 
            // serialNumberPanel
            // 
            this.serialNumberPanel.BackColor = System.Drawing.Color.Silver;
            this.serialNumberPanel.BorderSize = 3;
            this.serialNumberPanel.ButtonImage = null;
            this.serialNumberPanel.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.serialNumberPanel.Controls.Add(this.labelElrotoSerialRight);
            this.serialNumberPanel.Controls.Add(this.labelElrotoSerialLeft);
            resources.ApplyResources(this.serialNumberPanel, "serialNumberPanel");
            this.serialNumberPanel.Name = "serialNumberPanel";
            this.serialNumberPanel.TextHeight = 20;
            // 
            // labelElrotoSerialRight
            // 
            this.labelElrotoSerialRight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(220)))), ((int)(((byte)(56)))), ((int)(((byte)(24)))));
            this.labelElrotoSerialRight.Image = null;
            resources.ApplyResources(this.labelElrotoSerialRight, "labelElrotoSerialRight");
            this.labelElrotoSerialRight.Name = "labelElrotoSerialRight";
            // 
            // labelElrotoSerialLeft
            // 
            this.labelElrotoSerialLeft.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(24)))), ((int)(((byte)(64)))), ((int)(((byte)(212)))));
            this.labelElrotoSerialLeft.Image = null;
            resources.ApplyResources(this.labelElrotoSerialLeft, "labelElrotoSerialLeft");
            this.labelElrotoSerialLeft.Name = "labelElrotoSerialLeft";
            // 
            // FormLabOptions
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tabControl1);
            this.Name = "FormLabOptions";
            this.Controls.SetChildIndex(this.panelDialogButtons, 0);
            this.Controls.SetChildIndex(this.tabControl1, 0);
            this.panelDialogButtons.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPageLabOptions.ResumeLayout(false);
            this.tabPageExchange.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.internalSerialNumberPanel)).EndInit();
            this.internalSerialNumberPanel.ResumeLayout(false);
            this.internalSerialNumberPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.serialNumberPanel)).EndInit();
            this.serialNumberPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
