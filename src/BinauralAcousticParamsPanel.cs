/*
 * Shows and edits the acoustic coupling settings of a left and a right hearing instrument side by
 * side. It holds one parameter panel and one coupling code panel per ear, plus an earpiece picture
 * and a proposed vent for each ear. Init must run before anything else, because it fills the
 * per-ear arrays that every other method indexes by Side. Only ears whose info is valid take part.
 * Whenever a section is shown or hidden, or a list grows, the control resizes itself and reports
 * the height change through ViewSizeChanged so the host can re-layout.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;
using Label = ZalleRo.AppPlatform.Gui.Label;
using Panel = ZalleRo.AppPlatform.Gui.Panel;
using GroupBox = ZalleRo.AppPlatform.Gui.GroupBox;

namespace ZalleRo.FittingApp.Fentanix {
    public class BinauralAcousticParamsPanel : UserControl
    {
        // control
        private CaptionPanel captionPanel1;
        private Label labelProposedVent;
        private Panel panelAcousticParams;
        private Panel panelVentProposal;
        private AcousticParamsPanel acousticParamsPanelRight;
        private AcousticParamsPanel acousticParamsPanelLeft;
        private Label labelRight;
        private Label labelLeft;
        private CaptionPanel captionPanel2;
        private Label labelProposedVentRight;
        private Label labelProposedVentLeft;
        private Panel panelPictures;
        private GroupBox groupBoxRight;
        private GroupBox groupBoxLeft;
        private Label labelCode;
        private AcousticalCouplingCodePanel acousticalCouplingCodePanelLeft;
        private AcousticalCouplingCodePanel acousticalCouplingCodePanelRight;
        private Label labelCodeErrorRight;
        private Label labelCodeErrorLeft;
        private CaptionPanel panelCouplingCode;
        private System.ComponentModel.Container components;
        
        /// <summary>
        /// Each per-ear array is ordered left then right and indexed by a Side value; they stay
        /// null until Init runs.
        /// </summary>
        private AcousticParamsPanel[] _acousticParamsPanel;
        private AcousticalCouplingCodePanel[] _acousticCodePanel;
        private AcousticParamsInfo[] _acousticParamsInfo;
        private bool _extendedList;
        /// <summary>
        /// These three flags start true and record what is currently on screen. The show and hide
        /// methods act only when the wanted state differs from them, so the first update that hides
        /// a section shrinks the control by that section's height.
        /// </summary>
        private bool _showPictureBoxes = true;
        private bool _showProposedVent = true;
        private bool _showCouplingCodePanel = true;
        
        public BinauralAcousticParamsPanel() {
            InitializeComponent();

            // Lets the control use a transparent BackColor.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            labelLeft.ForeColor = SideColor.GetLeft();
            labelRight.ForeColor = SideColor.GetRight();
        }

        /// <summary>
        /// acParams is indexed by Side the same way as acousticParamsInfo. The arrays must be built
        /// before UpdateButtonImage and UpdateLayout, which read them through HiSide.
        /// UpdateVentCategory runs last, once the panels hold their selections.
        /// </summary>
        public void Init(AcousticParamsInfo[] acousticParamsInfo, AcousticalCouplingParameters[] acParams) {
            _acousticParamsInfo = acousticParamsInfo;
            _acousticParamsPanel = new AcousticParamsPanel[] {acousticParamsPanelLeft, acousticParamsPanelRight};
            _acousticCodePanel = new AcousticalCouplingCodePanel[] { acousticalCouplingCodePanelLeft, acousticalCouplingCodePanelRight };
            acousticalCouplingCodePanelLeft.CouplingCodeChanged += OnCouplingCodeChanged;
            acousticalCouplingCodePanelRight.CouplingCodeChanged += OnCouplingCodeChanged;
            UpdateButtonImage();
            UpdateLayout(acParams);
            // Attached after both ear panels are initialized: a change raised while one is set up reads both.
            acousticParamsPanelLeft.ParamChanged += OnParamChanged;
            acousticParamsPanelRight.ParamChanged += OnParamChanged;
            UpdateVentCategory();
        }

        private void UpdateVentCategory() {
            UpdatePictures();
            UpdateProposedVents();
        }

        /// <summary>
        /// True if any valid ear's panel reports a change; an ear whose info is invalid is never
        /// asked.
        /// </summary>
        public bool HaveParamsChanged {
            get {
                var changed = false;
                foreach (var side in HiSide)
                    changed |= _acousticParamsPanel[side].HaveParamsChanged;
                return changed;
            }
        }

        /// <summary>
        /// Builds a Side from the IsValid flag of each ear's info, so iterating it visits only the
        /// valid ears.
        /// </summary>
        public Side HiSide {
            get { return new Side(new[] { _acousticParamsInfo[Side.Left].IsValid, _acousticParamsInfo[Side.Right].IsValid }); }
        }

        /// <summary>
        /// The expand button is needed only outside the wizard, and only when some valid ear has
        /// more parameters in its extended list than in its short list.
        /// </summary>
        bool ShowButton {
            get {
                if (CommonData.IsWizard)
                    return false;
                foreach (var side in HiSide)
                    if (_acousticParamsInfo[side].GetParamList(true).Count > _acousticParamsInfo[side].GetParamList(false).Count)
                        return true;
                return false;
            }
        }

        /// <summary>
        /// Works out a picture name per ear from the selected vent and receiver and, when the
        /// coupling code is valid, its earpiece sub-code. It then shows or hides the whole picture
        /// strip and, per ear, either an error text or the picture.
        /// </summary>
        private void UpdatePictures() {
            var picName = new string[] {string.Empty, string.Empty};
            var pictureVisible = false;
            var showCodeError = false;
            foreach(var side in HiSide) {
                // Zero is passed when the code is not valid or is absent.
                EarpieceCode earpieceCode = 0;
                if (_acousticCodePanel[side].CouplingCodeState == CouplingCodeState.Valid && _acousticCodePanel[side].CouplingCode != null) {
                    earpieceCode = _acousticCodePanel[side].CouplingCode.EarpieceSubCode;
                }
                picName[side] = _acousticParamsInfo[side].GetPictureName(_acousticParamsPanel[side].SelectedVent, _acousticParamsPanel[side].SelectedReceiver, earpieceCode);

                // Any state other than ValidationNotSet or Valid counts as a code error. An error
                // on either ear keeps the strip visible even if no picture name was found.
                if (_acousticCodePanel[side].CouplingCodeState != CouplingCodeState.ValidationNotSet 
                    && _acousticCodePanel[side].CouplingCodeState != CouplingCodeState.Valid)
                {
                    showCodeError = true;
                }

                if (picName[side] != string.Empty || showCodeError) 
                    pictureVisible = true;
            }

            // Resizes only on a change. For example, if the strip is 120 high, hiding it moves the
            // controls below its bottom up by 120 and shrinks this control by 120. Showing it
            // moves the controls below its top down by 120 and grows the control by 120.
            if (pictureVisible != _showPictureBoxes) {
                SuspendLayout();
                panelPictures.Visible = pictureVisible;
                var dy = pictureVisible ? panelPictures.Height : -panelPictures.Height;
                if (!pictureVisible)
                    MoveControls(panelPictures.Bottom, dy);
                else
                    MoveControls(panelPictures.Top, dy);
                Height += dy;
                OnViewSizeChanged(this, new ViewSizeChangedEventArgs(dy));
                ResumeLayout(false);
            }
            _showPictureBoxes = pictureVisible;

            // The left and right blocks are identical. An error state replaces the picture with a
            // message. Otherwise an empty name hides that ear's box.
            if (_acousticCodePanel[Side.Left].CouplingCodeState != CouplingCodeState.ValidationNotSet
                && _acousticCodePanel[Side.Left].CouplingCodeState != CouplingCodeState.Valid)
            {
                ShowCouplingCodeErrorInPicture(_acousticCodePanel[Side.Left].CouplingCodeState, groupBoxLeft, labelCodeErrorLeft);
            }
            else
            {
                labelCodeErrorLeft.Visible = false;
                if(picName[Side.Left] != string.Empty)
                    ShowPicture(groupBoxLeft, picName[Side.Left]);
                else
                    groupBoxLeft.Visible = false;
            }

            if (_acousticCodePanel[Side.Right].CouplingCodeState != CouplingCodeState.ValidationNotSet
                && _acousticCodePanel[Side.Right].CouplingCodeState != CouplingCodeState.Valid)
            {
                ShowCouplingCodeErrorInPicture(_acousticCodePanel[Side.Right].CouplingCodeState, groupBoxRight, labelCodeErrorRight);
            }
            else
            {
                labelCodeErrorRight.Visible = false;
                if (picName[Side.Right] != string.Empty)
                    ShowPicture(groupBoxRight, picName[Side.Right]);
                else
                    groupBoxRight.Visible = false;
            }
        }

        /// <summary>
        /// NotComplete gets the enter-code prompt; every other state passed in gets the
        /// invalid-code text. Both are looked up through GuiStrings.
        /// </summary>
        private void ShowCouplingCodeErrorInPicture(CouplingCodeState codeState, GroupBox groupBox, Label label)
        {
            groupBox.Visible = true;
            label.Visible = true;

            var errorText = "";
            if (codeState == CouplingCodeState.NotComplete)
            {
                errorText = "AcParamType.AovAcousticalMass.EnterCodePrompt";
            }
            else
            {
                errorText = "AcParamType.AovAcousticalMass.InvalidCode";
            }
            label.Text = GuiStrings.GetString(errorText);
        }

        /// <summary>
        /// The image is fetched under the "AcousticalCoupling." prefix. An empty name clears the
        /// image but leaves the box's visibility unchanged.
        /// </summary>
        private void ShowPicture(GroupBox groupBox, string name)
        {
            if (!string.IsNullOrEmpty(name))
            {
                groupBox.BackgroundImage = GuiTools.GetImage("AcousticalCoupling." + name);
                groupBox.Visible = true;
            }
            else
            {
                groupBox.BackgroundImage = null;
            }
        }

        /// <summary>
        /// Shifts only the direct children whose Top is strictly below y. The control whose edge
        /// was passed, for example panelPictures itself when showing, stays in place.
        /// </summary>
        private void MoveControls(int y, int dy) {
            foreach (Control control in Controls)
                if (control.Top > y)
                    control.Top += dy;
        }

        /// <summary>
        /// Commits each valid ear's panel and compares its unit size with the patient's stored
        /// receiver length for that ear. Every differing ear is written back and collected. The
        /// returned Side lists the ears whose panel reported a change.
        /// </summary>
        public Side UpdateParams(Side sides) {
            var accessories = CommonData.FacadeRoot.GetPatientNode().GetCurrentPatient().GetAccessories();
            var paramChanged = new bool[] { false, false};
            Side xReceiverLengthChanged = Side.NotSet;
            foreach (var side in HiSide) {
                paramChanged[side] = _acousticParamsPanel[side].UpdateParams();
                if (side == Side.Left) {
                    if (accessories.XReceiverLengthLeft != _acousticParamsPanel[side].SelectedUnitSize) {
                        xReceiverLengthChanged |= side;
                        accessories.XReceiverLengthLeft = _acousticParamsPanel[side].SelectedUnitSize;
                    }
                }
                else {
                    if (accessories.XReceiverLengthRight != _acousticParamsPanel[side].SelectedUnitSize) {
                        xReceiverLengthChanged |= side;
                        accessories.XReceiverLengthRight = _acousticParamsPanel[side].SelectedUnitSize;
                    }
                }
            }

            // A single MouldsChanged command covers all ears that changed. UpdateAccessories runs
            // inside its using scope, so the command is disposed after the update.
            if (xReceiverLengthChanged != Side.NotSet) {
                using (CommonData.FacadeRoot.Command(GUIResource.Command.MouldsChanged, xReceiverLengthChanged, true)) {
                    FittingUtils.CurrentPatient.UpdateAccessories();
                }
            }

            return new Side(paramChanged);
        }

        /// <summary>
        /// Initializes each valid ear's parameter panel with its info, its parameters, the stored
        /// receiver length and the combined row map. A coupling code panel is initialized only when
        /// its ear has selection info.
        /// </summary>
        void UpdateLayout(AcousticalCouplingParameters[] acParams) {
            var accessories = CommonData.FacadeRoot.GetPatientNode().GetCurrentPatient().GetAccessories();
            foreach (var side in HiSide) {
                var xMould = side == Side.Left ? accessories.XReceiverLengthLeft : accessories.XReceiverLengthRight;
                _acousticParamsPanel[side].Init(_acousticParamsInfo[side], acParams[side], xMould, GetCombinedParameters());
            }
            if(_acousticParamsInfo[Side.Left].HiSelectionInfo != null) {
                acousticalCouplingCodePanelLeft.Init(_acousticParamsInfo[Side.Left].HiSelectionInfo,
                    Side.Left, acParams[Side.Left]);
            }
            if(_acousticParamsInfo[Side.Right].HiSelectionInfo != null) {
                acousticalCouplingCodePanelRight.Init(_acousticParamsInfo[Side.Right].HiSelectionInfo,
                    Side.Right, acParams[Side.Right]);
            }


            // Each valid ear's code panel is made visible. Enabling depends only on which valid
            // ears have AOV available in the fitting: one side enables just that side, both enable
            // both. With none, both are disabled and the whole coupling code section is hidden.
            Side sideWithCode = Side.NotSet;
            _acousticCodePanel[Side.Right].Visible = false;
            _acousticCodePanel[Side.Left].Visible = false;
            foreach (var side in HiSide)
            {
                if (_acousticParamsInfo[side].IsAovAvailableInFitting())
                {
                    sideWithCode = sideWithCode == Side.NotSet ? side : (Side)Side.Both;
                }
                _acousticCodePanel[side].Visible = true;
            }
            panelCouplingCode.Visible = true;
            _showCouplingCodePanel = true;
            _acousticCodePanel[Side.Left].Enabled = true;
            _acousticCodePanel[Side.Right].Enabled = true;
            // Side is a class, so its values are compared instead of switched on.
            if (sideWithCode == Side.Left)
            {
                _acousticCodePanel[Side.Left].Enabled = true;
                _acousticCodePanel[Side.Right].Enabled = false;
            }
            else if (sideWithCode == Side.Right)
            {
                _acousticCodePanel[Side.Left].Enabled = false;
                _acousticCodePanel[Side.Right].Enabled = true;
            }
            else if (sideWithCode == Side.Both)
            {
                _acousticCodePanel[Side.Left].Enabled = true;
                _acousticCodePanel[Side.Right].Enabled = true;
            }
            else
            {
                _acousticCodePanel[Side.Left].Enabled = false;
                _acousticCodePanel[Side.Right].Enabled = false;
                panelCouplingCode.Visible = false;
                _showCouplingCodePanel = false;
            }

            // Labels are placed before the height is computed; HeightChange reads
            // _showCouplingCodePanel, which was just set above.
            UpdateParamNames();
            UpdateHeight();
        }

        /// <summary>
        /// Maps each parameter key in either valid ear's extended list to Left, Right or Both, in
        /// the order of GetAllPossibleParams. For example, a key in both lists becomes Both, and a
        /// key only in the right list becomes Right. An invalid ear contributes an empty list.
        /// </summary>
        Dictionary<string,Side> GetCombinedParameters()
        {
            // Erstellen einer gesammelten Liste von Parametern zum Ermöglichen von angepassten Abständen
            var combinedDict = new Dictionary<string, Side>();
            var allParams = AcousticParamsInfo.GetAllPossibleParams();
            var listLeft = new ArrayList();
            var listRight = new ArrayList();
            if(HiSide.Contains(Side.Left))
                listLeft = _acousticParamsInfo[Side.Left].GetParamList(true);
            if(HiSide.Contains(Side.Right))
                listRight = _acousticParamsInfo[Side.Right].GetParamList(true);
            foreach (var param in allParams)
            {
                if(listLeft.Contains(param.Key.ToString()))
                {
                    combinedDict.Add(param.Key.ToString(), Side.Left);
                }
                if (listRight.Contains(param.Key.ToString()))
                {
                    if(combinedDict.ContainsKey(param.Key.ToString()))
                    {
                        combinedDict[param.Key.ToString()] = Side.Both;
                    }
                    else
                    {
                        combinedDict.Add(param.Key.ToString(), Side.Right);
                    }
                }
            }
            return combinedDict;
        }

        /// <summary>
        /// Adds one shared name label per combined row, in the gap between the right panel's right
        /// edge and the left panel's left edge. Row i is aligned with combo i of the panel on the
        /// row's side. Both uses the left panel. With ComboBoxYOffset 26, each label is 26 high and
        /// starts 13 above the combo's Y.
        /// </summary>
        void UpdateParamNames()
        {
            var side = Side.NotSet;
            var rect = new Rectangle();
            rect.X = acousticParamsPanelRight.Right + 1;
            rect.Width = acousticParamsPanelLeft.Left - rect.X;
            var i = 0;
            foreach(var param in GetCombinedParameters())
            {
                if (param.Value == Side.Both)
                    side = Side.Left;
                else
                    side = param.Value;
                rect.Y = _acousticParamsPanel[side].Top + 
                            _acousticParamsPanel[side].ComboY(i) - 
                            _acousticParamsPanel[side].ComboBoxYOffset / 2;
                rect.Height = _acousticParamsPanel[side].ComboBoxYOffset;
                ShowParamName(param.Key, rect);

                i++;
            }

        }

        void ShowParamName(string param, Rectangle rect)
        {
            AddLabel(param, rect);
        }

        /// <summary>
        /// The label's Name is the parameter key, and its text is the localized "AcParamType."
        /// entry for that key.
        /// </summary>
        private void AddLabel(string param, Rectangle rect)
        {
            var label = new System.Windows.Forms.Label();
            panelAcousticParams.Controls.Add(label);
            label.Location = new Point(rect.X,rect.Y);
            label.Size = new Size(rect.Width, rect.Height);
            label.Name = param;
            label.TabIndex = 1;
            label.Text = GuiStrings.GetString("AcParamType." + param);
            label.TextAlign = ContentAlignment.MiddleCenter;
        }



        /// <summary>
        /// Takes the lower bottom edge of the two valid ear panels for the current list mode and
        /// resizes by its distance from the current panel height. For example, bottoms of 200 and
        /// 250 against a height of 220 give +30. With no valid ear the result is 0, which shrinks
        /// the panel by its full height.
        /// </summary>
        private void UpdateHeight()
        {
            var height = panelAcousticParams.Height;
            var heightRight = 0;
            var heightBottomRight = 0;
            var heightLeftCount = 0;
            var heightBottomLeft = 0;
            var maxHeight = 0;
            if (HiSide.Contains(Side.Left))
            {
                heightLeftCount = _acousticParamsInfo[Side.Left].GetParamList(_extendedList).Count;
                heightBottomLeft = _acousticParamsPanel[Side.Left].Top + _acousticParamsPanel[Side.Left].GetHeight(heightLeftCount);
            }
            if (HiSide.Contains(Side.Right))
            {
                heightRight = _acousticParamsInfo[Side.Right].GetParamList(_extendedList).Count;
                heightBottomRight = _acousticParamsPanel[Side.Right].Top + _acousticParamsPanel[Side.Right].GetHeight(heightRight);
            }

            maxHeight = heightBottomLeft > heightBottomRight ? heightBottomLeft : heightBottomRight;

            HeightChange(maxHeight - height);
        }

        /// <summary>
        /// Grows the parameter area, pushes the vent proposal down by the same amount, and grows
        /// the caption panel and this control.
        /// </summary>
        void HeightChange(int dy)
        {
            var h = Height;
            panelAcousticParams.Height += dy;
            panelVentProposal.Top += dy;
            captionPanel1.Height += dy;
            Height += dy;
            
            // Without the coupling code section, the caption panel is moved up to sit right under
            // labelRight. The control shrinks by the distance moved, and the reported delta
            // includes that shift.
            if (!_showCouplingCodePanel)
            {
                var top = captionPanel1.Top;
                captionPanel1.Top = labelRight.Top + labelRight.Height;
                Height -= top - captionPanel1.Top;
            }

            OnViewSizeChanged(this, new ViewSizeChangedEventArgs(Height - h));
        }

        /// <summary>
        /// Shows minus while extended and plus while collapsed. When the button is not needed, it
        /// is cleared and hidden.
        /// </summary>
        void UpdateButtonImage() {
            if (ShowButton) {
                captionPanel1.ButtonImage = GuiTools.GetImage("ImagesMisc." + (_extendedList ? "var_minus.png" : "var_plus.png"));
            }
            else {
                captionPanel1.ButtonImage = null;
                captionPanel1.ButtonVisible = false;
            }
        }

        /// <summary>
        /// A Roundel style on any valid ear hides the vent proposal even when a vent text exists.
        /// </summary>
        private void UpdateProposedVents() {
            var vents = new string[] { string.Empty, string.Empty };
            var showVent = true;
            foreach (var side in HiSide) {
                vents[side] = GetProposedVentString(side);
                if (_acousticParamsInfo[side].HiSelectionInfo.Style == Style.Roundel)
                    showVent = false;
            }
            // if vent info is empty, show no panel
            ShowPanelVentProposal(vents[Side.Left] != string.Empty || vents[Side.Right] != string.Empty ? showVent : false);

            labelProposedVentLeft.Text = vents[Side.Left];
            labelProposedVentRight.Text = vents[Side.Right];
        }

        /// <summary>
        /// An ear with AOV selected shows no proposal. Otherwise the vent proposed without AOV is
        /// logged and localized under the "Vent." prefix.
        /// </summary>
        string GetProposedVentString(Side side) {
            if (_acousticParamsPanel[side].IsAOVSelected)
                return string.Empty;
            var vent = _acousticParamsInfo[side].GetProposedVentWithoutAOV(new CurrentSelectionInfo(false, false, Receiver.Undef));
            FALogHelper.TraceCommand(this, "GetProposedVent", null, side + "Vent", vent);
            return GuiStrings.GetString("Vent." + vent);
        }


        /// <summary>
        /// Acts only on a change of state, adding or removing the proposal panel's height from the
        /// caption panel and this control.
        /// </summary>
        void ShowPanelVentProposal(bool showPanel) {
            if (_showProposedVent != showPanel) {
                panelVentProposal.Visible = showPanel;
                var dy = showPanel ? panelVentProposal.Height : -panelVentProposal.Height;
                captionPanel1.Height += dy;
                Height += dy;
                _showProposedVent = showPanel;
                OnViewSizeChanged(this, new ViewSizeChangedEventArgs(dy));
            }
        }

        /// <summary>
        /// Toggled by the caption button. A real change swaps the button image and recomputes the
        /// height for the longer or shorter list.
        /// </summary>
        bool ExtendedList
        {
            get{ return _extendedList; }
            set {
                if (value != _extendedList) {
                    _extendedList = value;
                    UpdateButtonImage();
                    UpdateHeight();
                }
            }
        }

        /// <summary>
        /// Detaches the handlers that Init attached to the ear panels' ParamChanged events.
        /// </summary>
        void CleanUp() {
            acousticParamsPanelLeft.ParamChanged -= OnParamChanged;
            acousticParamsPanelRight.ParamChanged -= OnParamChanged;
        }

        protected override void Dispose( bool disposing ) {
            if (disposing) {
                CleanUp();
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

		
        #region Component Designer generated code
        
        /// <summary>
        /// Designer-built layout. Sizes and positions come from the resource file, and the
        /// ComboBoxYOffset of 26 set here drives the row spacing used by UpdateParamNames.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(BinauralAcousticParamsPanel));
            this.captionPanel1 = new ZalleRo.AppPlatform.Gui.CaptionPanel();
            this.panelVentProposal = new ZalleRo.AppPlatform.Gui.Panel();
            this.captionPanel2 = new ZalleRo.AppPlatform.Gui.CaptionPanel();
            this.labelProposedVentRight = new ZalleRo.AppPlatform.Gui.Label();
            this.labelProposedVentLeft = new ZalleRo.AppPlatform.Gui.Label();
            this.panelAcousticParams = new ZalleRo.AppPlatform.Gui.Panel();
            this.labelProposedVent = new ZalleRo.AppPlatform.Gui.Label();
            this.labelLeft = new ZalleRo.AppPlatform.Gui.Label();
            this.labelRight = new ZalleRo.AppPlatform.Gui.Label();
            this.panelPictures = new ZalleRo.AppPlatform.Gui.Panel();
            this.groupBoxLeft = new ZalleRo.AppPlatform.Gui.GroupBox();
            this.labelCodeErrorLeft = new ZalleRo.AppPlatform.Gui.Label();
            this.groupBoxRight = new ZalleRo.AppPlatform.Gui.GroupBox();
            this.labelCodeErrorRight = new ZalleRo.AppPlatform.Gui.Label();
            this.labelCode = new ZalleRo.AppPlatform.Gui.Label();
            this.acousticalCouplingCodePanelLeft = new ZalleRo.FittingApp.Fentanix.AcousticalCouplingCodePanel();
            this.acousticalCouplingCodePanelRight = new ZalleRo.FittingApp.Fentanix.AcousticalCouplingCodePanel();
            this.acousticParamsPanelRight = new ZalleRo.FittingApp.Fentanix.AcousticParamsPanel();
            this.acousticParamsPanelLeft = new ZalleRo.FittingApp.Fentanix.AcousticParamsPanel();
            this.panelCouplingCode = new ZalleRo.AppPlatform.Gui.CaptionPanel();
            ((System.ComponentModel.ISupportInitialize)(this.captionPanel1)).BeginInit();
            this.captionPanel1.SuspendLayout();
            this.panelVentProposal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.captionPanel2)).BeginInit();
            this.captionPanel2.SuspendLayout();
            this.panelAcousticParams.SuspendLayout();
            this.panelPictures.SuspendLayout();
            this.groupBoxLeft.SuspendLayout();
            this.groupBoxRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelCouplingCode)).BeginInit();
            this.panelCouplingCode.SuspendLayout();
            this.SuspendLayout();
            // 
            // captionPanel1
            // 
            this.captionPanel1.BorderSize = 1;
            this.captionPanel1.BorderVisibility = ZalleRo.AppPlatform.Gui.BorderVisibility.Surrounding;
            this.captionPanel1.ButtonImage = null;
            this.captionPanel1.ButtonVisible = true;
            this.captionPanel1.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.captionPanel1.CaptionPanelStyle = ZalleRo.AppPlatform.Gui.CaptionPanelStyles.ReversedBackground;
            this.captionPanel1.Controls.Add(this.panelVentProposal);
            this.captionPanel1.Controls.Add(this.panelAcousticParams);
            resources.ApplyResources(this.captionPanel1, "captionPanel1");
            this.captionPanel1.Name = "captionPanel1";
            this.captionPanel1.Text = null;
            this.captionPanel1.TextBackColor = System.Drawing.Color.Transparent;
            this.captionPanel1.TextHeight = 20;
            this.captionPanel1.ButtonClick += new System.EventHandler(this.captionPanel1_ButtonClick);
            // 
            // panelVentProposal
            // 
            this.panelVentProposal.Controls.Add(this.captionPanel2);
            resources.ApplyResources(this.panelVentProposal, "panelVentProposal");
            this.panelVentProposal.Name = "panelVentProposal";
            // 
            // captionPanel2
            // 
            this.captionPanel2.BorderSize = 1;
            this.captionPanel2.BorderVisibility = ZalleRo.AppPlatform.Gui.BorderVisibility.Surrounding;
            this.captionPanel2.ButtonImage = null;
            this.captionPanel2.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.captionPanel2.CaptionPanelStyle = ZalleRo.AppPlatform.Gui.CaptionPanelStyles.Body;
            this.captionPanel2.Controls.Add(this.labelProposedVentRight);
            this.captionPanel2.Controls.Add(this.labelProposedVentLeft);
            resources.ApplyResources(this.captionPanel2, "captionPanel2");
            this.captionPanel2.Name = "captionPanel2";
            this.captionPanel2.TextBackColor = System.Drawing.Color.Transparent;
            this.captionPanel2.TextFontSize = ZalleRo.AppPlatform.Gui.FontSize.Sizeb;
            this.captionPanel2.TextForeColor = System.Drawing.Color.Black;
            this.captionPanel2.TextHeight = 20;
            // 
            // labelProposedVentRight
            // 
            this.labelProposedVentRight.Image = null;
            resources.ApplyResources(this.labelProposedVentRight, "labelProposedVentRight");
            this.labelProposedVentRight.Name = "labelProposedVentRight";
            // 
            // labelProposedVentLeft
            // 
            this.labelProposedVentLeft.Image = null;
            resources.ApplyResources(this.labelProposedVentLeft, "labelProposedVentLeft");
            this.labelProposedVentLeft.Name = "labelProposedVentLeft";
            // 
            // panelAcousticParams
            // 
            this.panelAcousticParams.Controls.Add(this.acousticParamsPanelRight);
            this.panelAcousticParams.Controls.Add(this.acousticParamsPanelLeft);
            resources.ApplyResources(this.panelAcousticParams, "panelAcousticParams");
            this.panelAcousticParams.Name = "panelAcousticParams";
            // 
            // labelProposedVent
            // 
            this.labelProposedVent.Image = null;
            resources.ApplyResources(this.labelProposedVent, "labelProposedVent");
            this.labelProposedVent.Name = "labelProposedVent";
            // 
            // labelLeft
            // 
            this.labelLeft.FontStyle = System.Drawing.FontStyle.Bold;
            this.labelLeft.Image = null;
            resources.ApplyResources(this.labelLeft, "labelLeft");
            this.labelLeft.Name = "labelLeft";
            // 
            // labelRight
            // 
            this.labelRight.FontStyle = System.Drawing.FontStyle.Bold;
            this.labelRight.Image = null;
            resources.ApplyResources(this.labelRight, "labelRight");
            this.labelRight.Name = "labelRight";
            // 
            // panelPictures
            // 
            this.panelPictures.Controls.Add(this.groupBoxLeft);
            this.panelPictures.Controls.Add(this.groupBoxRight);
            resources.ApplyResources(this.panelPictures, "panelPictures");
            this.panelPictures.Name = "panelPictures";
            // 
            // groupBoxLeft
            // 
            this.groupBoxLeft.BackColor = System.Drawing.Color.White;
            this.groupBoxLeft.BorderSize = 1;
            this.groupBoxLeft.Controls.Add(this.labelCodeErrorLeft);
            this.groupBoxLeft.ImageDrawMode = ZalleRo.AppPlatform.Gui.ImageDrawMode.Scale;
            resources.ApplyResources(this.groupBoxLeft, "groupBoxLeft");
            this.groupBoxLeft.Name = "groupBoxLeft";
            this.groupBoxLeft.TabStop = false;
            // 
            // labelCodeErrorLeft
            // 
            resources.ApplyResources(this.labelCodeErrorLeft, "labelCodeErrorLeft");
            this.labelCodeErrorLeft.Image = null;
            this.labelCodeErrorLeft.Name = "labelCodeErrorLeft";
            // 
            // groupBoxRight
            // 
            this.groupBoxRight.BackColor = System.Drawing.Color.White;
            this.groupBoxRight.BorderSize = 1;
            this.groupBoxRight.Controls.Add(this.labelCodeErrorRight);
            this.groupBoxRight.ImageDrawMode = ZalleRo.AppPlatform.Gui.ImageDrawMode.Scale;
            resources.ApplyResources(this.groupBoxRight, "groupBoxRight");
            this.groupBoxRight.Name = "groupBoxRight";
            this.groupBoxRight.TabStop = false;
            // 
            // labelCodeErrorRight
            // 
            resources.ApplyResources(this.labelCodeErrorRight, "labelCodeErrorRight");
            this.labelCodeErrorRight.Image = null;
            this.labelCodeErrorRight.Name = "labelCodeErrorRight";
            // 
            // labelCode
            // 
            resources.ApplyResources(this.labelCode, "labelCode");
            this.labelCode.Image = null;
            this.labelCode.Name = "labelCode";
            // 
            // acousticalCouplingCodePanelLeft
            // 
            this.acousticalCouplingCodePanelLeft.CouplingCodeString = null;
            resources.ApplyResources(this.acousticalCouplingCodePanelLeft, "acousticalCouplingCodePanelLeft");
            this.acousticalCouplingCodePanelLeft.Name = "acousticalCouplingCodePanelLeft";
            // 
            // acousticalCouplingCodePanelRight
            // 
            this.acousticalCouplingCodePanelRight.CouplingCodeString = null;
            resources.ApplyResources(this.acousticalCouplingCodePanelRight, "acousticalCouplingCodePanelRight");
            this.acousticalCouplingCodePanelRight.Name = "acousticalCouplingCodePanelRight";
            // 
            // acousticParamsPanelRight
            // 
            this.acousticParamsPanelRight.ComboBoxYOffset = 26;
            resources.ApplyResources(this.acousticParamsPanelRight, "acousticParamsPanelRight");
            this.acousticParamsPanelRight.Name = "acousticParamsPanelRight";
            this.acousticParamsPanelRight.SelectedReceiver = "Undef";
            this.acousticParamsPanelRight.SelectedUnitSize = "0";
            this.acousticParamsPanelRight.SelectedVent = "Undef";
            // 
            // acousticParamsPanelLeft
            // 
            this.acousticParamsPanelLeft.ComboBoxYOffset = 26;
            resources.ApplyResources(this.acousticParamsPanelLeft, "acousticParamsPanelLeft");
            this.acousticParamsPanelLeft.Name = "acousticParamsPanelLeft";
            this.acousticParamsPanelLeft.SelectedReceiver = "Undef";
            this.acousticParamsPanelLeft.SelectedUnitSize = "0";
            this.acousticParamsPanelLeft.SelectedVent = "Undef";
            // 
            // panelCouplingCode
            // 
            this.panelCouplingCode.BorderSize = 1;
            this.panelCouplingCode.BorderVisibility = ZalleRo.AppPlatform.Gui.BorderVisibility.Surrounding;
            this.panelCouplingCode.ButtonImage = null;
            this.panelCouplingCode.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.panelCouplingCode.CaptionPanelStyle = ZalleRo.AppPlatform.Gui.CaptionPanelStyles.ReversedBackground;
            this.panelCouplingCode.Controls.Add(this.labelCode);
            this.panelCouplingCode.Controls.Add(this.acousticalCouplingCodePanelLeft);
            this.panelCouplingCode.Controls.Add(this.acousticalCouplingCodePanelRight);
            resources.ApplyResources(this.panelCouplingCode, "panelCouplingCode");
            this.panelCouplingCode.Name = "panelCouplingCode";
            this.panelCouplingCode.TextBackColor = System.Drawing.Color.Transparent;
            this.panelCouplingCode.TextHeight = 20;
            // 
            // BinauralAcousticParamsPanel
            // 
            this.Controls.Add(this.labelRight);
            this.Controls.Add(this.panelCouplingCode);
            this.Controls.Add(this.labelLeft);
            this.Controls.Add(this.captionPanel1);
            this.Controls.Add(this.panelPictures);
            this.Name = "BinauralAcousticParamsPanel";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.captionPanel1)).EndInit();
            this.captionPanel1.ResumeLayout(false);
            this.panelVentProposal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.captionPanel2)).EndInit();
            this.captionPanel2.ResumeLayout(false);
            this.panelAcousticParams.ResumeLayout(false);
            this.panelPictures.ResumeLayout(false);
            this.groupBoxLeft.ResumeLayout(false);
            this.groupBoxRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelCouplingCode)).EndInit();
            this.panelCouplingCode.ResumeLayout(false);
            this.panelCouplingCode.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region eventHandling

        private void captionPanel1_ButtonClick(object sender, EventArgs e) {
            ExtendedList = !ExtendedList;
        }
        public event CouplingCodeChangedHandler CouplingCodeChanged;
        /// <summary>
        /// The pictures are refreshed first, then the new code is applied to the matching ear's
        /// parameter panel, and finally the event is forwarded with the original sender.
        /// </summary>
        private void OnCouplingCodeChanged(object sender, CouplingCodeChangedEventArgs eventArgs)
        {
            UpdatePictures();
            _acousticParamsPanel[eventArgs.Side].SetParamsFromAcousticalCouplingCode(_acousticCodePanel[eventArgs.Side].CouplingCode, eventArgs.State);
            if (CouplingCodeChanged != null)
                CouplingCodeChanged(sender, eventArgs);
        }
        
        public event ParamChangedEventHandler ParamChanged;
        /// <summary>
        /// Only Vent or DomeShell changes refresh the pictures and vent proposals; every change is
        /// forwarded.
        /// </summary>
        private void OnParamChanged(object sender, ParamChangedEventArgs args) {
            if (args.AcParamType == AcParamType.Vent || args.AcParamType == AcParamType.DomeShell)
                UpdateVentCategory();
            if (ParamChanged != null)
                ParamChanged(sender, args);
        }

        public event ViewSizeChangedEventHandler ViewSizeChanged;
        private void OnViewSizeChanged(object sender, ViewSizeChangedEventArgs args) {
            if (ViewSizeChanged != null)
                ViewSizeChanged(sender, args);
        }

        /// <summary>
        /// Returns a flat list in which each valid ear contributes "Side:", its name and then its
        /// panel's selection. The right ear comes before the left.
        /// </summary>
        public ArrayList GetParamSelection() {
            var list = new ArrayList();
            if (HiSide.Contains(Side.Right)) {
                list.Add("Side:");
                list.Add("Right");
                list.AddRange(acousticParamsPanelRight.GetParamSelection());
            }
            if (HiSide.Contains(Side.Left)) {
                list.Add("Side:");
                list.Add("Left");
                list.AddRange(acousticParamsPanelLeft.GetParamSelection());
            }
            return list;
        }

        #endregion
    }
}
