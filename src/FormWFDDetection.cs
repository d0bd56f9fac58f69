/*
 * Shows the hearing instruments found by a wireless detection and lets the user give each one a
 * side before closing the dialog. Each time the form is shown or refreshed, Init filters the
 * detected entries and caches their selection info. It orders them as expected, rule-assigned,
 * same-model and other HIs, then adds one empty slot for the sides still free. Side clicks
 * re-balance the other rows and recheck compatibility, which enables or disables the buttons. The
 * OK, read and accept buttons record a DetectAction and close with OK only when every connected HI
 * has a side.
 */
using System;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;

using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;

using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Hipi;
using ZalleRo.AppPlatform.Gui;


namespace ZalleRo.FittingApp.Fentanix
{
    public class FormWFDDetection : FormDialogBase
    {
        /// <summary>
        /// Source of the detected entries, the manual-detect flag and the allowed sides; when null,
        /// Init builds no rows and only updates the buttons.
        /// </summary>
        private WFDDetectionResult _wfdDetection;
        private DetectAction _detectAction;
        /// <summary>
        /// Selection info cached by full HIID. It is filled in Init and never cleared, so entries
        /// survive a refresh. Later lookups by HIID assume every listed HI has an entry here.
        /// </summary>
        private SortedList<string, IHiSelectionInfo> _hiSelectionInfos = new SortedList<string, IHiSelectionInfo>();
        /// <summary>
        /// Sides the item controls may offer. Init sets it to NotSet when more than two HIs are
        /// detected.
        /// </summary>
        private Side _enabledSides;
        private ICurrentPatient _patient;
        /// <summary>
        /// Resource key of the warning shown when compatibility fails. CheckCompatibility resets it
        /// and GetProductID may switch it to the fitting variant.
        /// </summary>
        private string _incompatibleMsg;

        /// <summary>
        /// Last scale factor applied to the form, reused for item controls that are created after
        /// the form has been scaled.
        /// </summary>
        private System.Drawing.SizeF _factor = new System.Drawing.SizeF(1f, 1f);
        
        #region constructors

        public FormWFDDetection()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stores the detection result before the layout is built; the rows themselves are only
        /// filled once the form is shown.
        /// </summary>
        public FormWFDDetection(WFDDetectionResult wfdDetection)
        {
            _wfdDetection = wfdDetection;
            InitializeComponent();
        }

        #endregion
       
        #region KBD Handling

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

      
        private ZalleRo.AppPlatform.Gui.Button buttonCancel;
        private ZalleRo.AppPlatform.Gui.Button buttonReadHi;
        private ZalleRo.AppPlatform.Gui.Button buttonAcceptHi;
        private ZalleRo.AppPlatform.Gui.Label labelUseSettingsFrom;
        private ZalleRo.AppPlatform.Gui.GroupBox groupBox1;
        private ZalleRo.AppPlatform.Gui.Button bRefresh;
        private ZalleRo.AppPlatform.Gui.Panel panel4;
        private ZalleRo.AppPlatform.Gui.Panel panel1;
        private ZalleRo.AppPlatform.Gui.Panel pnHIList;
        private FALogExtenderProvider faLogExtenderProvider1;
        private ZalleRo.AppPlatform.Gui.Label labelWarning;
        private ZalleRo.AppPlatform.Gui.Label label7;
        private ZalleRo.AppPlatform.Gui.Label label8;
        private ZalleRo.AppPlatform.Gui.Panel panel3;
        private ZalleRo.AppPlatform.Gui.Label label5;
        private ZalleRo.AppPlatform.Gui.Label label4;
        private ZalleRo.AppPlatform.Gui.Label label2;
        private ZalleRo.AppPlatform.Gui.Label label1;
        private ZalleRo.AppPlatform.Gui.Label label3;
        private ZalleRo.AppPlatform.Gui.Panel panel2;
        private ZalleRo.AppPlatform.Gui.Button buttonOK;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Builds the fixed layout. pnHIList inside panel4 stays empty here and is filled by Init,
        /// and the three action buttons all lead to CheckForAssignedHIs.
        /// </summary>
        private void InitializeComponent()
        {
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormWFDDetection));
            this.buttonCancel = new ZalleRo.AppPlatform.Gui.Button();
            this.buttonReadHi = new ZalleRo.AppPlatform.Gui.Button();
            this.buttonAcceptHi = new ZalleRo.AppPlatform.Gui.Button();
            this.labelUseSettingsFrom = new ZalleRo.AppPlatform.Gui.Label();
            this.groupBox1 = new ZalleRo.AppPlatform.Gui.GroupBox();
            this.labelWarning = new ZalleRo.AppPlatform.Gui.Label();
            this.panel4 = new ZalleRo.AppPlatform.Gui.Panel();
            this.pnHIList = new ZalleRo.AppPlatform.Gui.Panel();
            this.panel1 = new ZalleRo.AppPlatform.Gui.Panel();
            this.label8 = new ZalleRo.AppPlatform.Gui.Label();
            this.label7 = new ZalleRo.AppPlatform.Gui.Label();
            this.panel2 = new ZalleRo.AppPlatform.Gui.Panel();
            this.panel3 = new ZalleRo.AppPlatform.Gui.Panel();
            this.label3 = new ZalleRo.AppPlatform.Gui.Label();
            this.label5 = new ZalleRo.AppPlatform.Gui.Label();
            this.label4 = new ZalleRo.AppPlatform.Gui.Label();
            this.label2 = new ZalleRo.AppPlatform.Gui.Label();
            this.label1 = new ZalleRo.AppPlatform.Gui.Label();
            this.bRefresh = new ZalleRo.AppPlatform.Gui.Button();
            this.buttonOK = new ZalleRo.AppPlatform.Gui.Button();
            this.faLogExtenderProvider1 = new ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.FALogExtenderProvider();
            this.panelDialogButtons.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelDialogButtons
            // 
            this.panelDialogButtons.Controls.Add(this.buttonCancel);
            this.panelDialogButtons.Controls.Add(this.buttonReadHi);
            this.panelDialogButtons.Controls.Add(this.buttonAcceptHi);
            this.panelDialogButtons.Controls.Add(this.buttonOK);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.panelDialogButtons, null);
            resources.ApplyResources(this.panelDialogButtons, "panelDialogButtons");
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonOK, 0);
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonAcceptHi, 0);
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonReadHi, 0);
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonCancel, 0);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.BorderSize = 3;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.EdgeSize = new System.Drawing.Size(4, 4);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.buttonCancel, "Cancel");
            this.buttonCancel.Name = "buttonCancel";
            // 
            // buttonReadHi
            // 
            resources.ApplyResources(this.buttonReadHi, "buttonReadHi");
            this.buttonReadHi.BorderSize = 3;
            this.buttonReadHi.EdgeSize = new System.Drawing.Size(4, 4);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.buttonReadHi, "Read from HI");
            this.buttonReadHi.Name = "buttonReadHi";
            this.buttonReadHi.Click += new System.EventHandler(this.buttonReadHi_Click);
            // 
            // buttonAcceptHi
            // 
            resources.ApplyResources(this.buttonAcceptHi, "buttonAcceptHi");
            this.buttonAcceptHi.BorderSize = 3;
            this.buttonAcceptHi.EdgeSize = new System.Drawing.Size(4, 4);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.buttonAcceptHi, "Use iPFG");
            this.buttonAcceptHi.Name = "buttonAcceptHi";
            this.buttonAcceptHi.Click += new System.EventHandler(this.buttonAcceptHi_Click);
            // 
            // labelUseSettingsFrom
            // 
            resources.ApplyResources(this.labelUseSettingsFrom, "labelUseSettingsFrom");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.labelUseSettingsFrom, null);
            this.labelUseSettingsFrom.FontSize = ZalleRo.AppPlatform.Gui.FontSize.Large;
            this.labelUseSettingsFrom.FontStyle = System.Drawing.FontStyle.Bold;
            this.labelUseSettingsFrom.Image = null;
            this.labelUseSettingsFrom.Name = "labelUseSettingsFrom";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BorderSize = 1;
            this.groupBox1.Controls.Add(this.labelWarning);
            this.groupBox1.Controls.Add(this.panel4);
            this.groupBox1.Controls.Add(this.bRefresh);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.groupBox1, null);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // labelWarning
            // 
            resources.ApplyResources(this.labelWarning, "labelWarning");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.labelWarning, null);
            this.labelWarning.Image = null;
            this.labelWarning.Name = "labelWarning";
            // 
            // panel4
            // 
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.BorderColor = System.Drawing.Color.DarkGray;
            this.panel4.Controls.Add(this.pnHIList);
            this.panel4.Controls.Add(this.panel1);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.panel4, null);
            this.panel4.Name = "panel4";
            // 
            // pnHIList
            // 
            resources.ApplyResources(this.pnHIList, "pnHIList");
            this.pnHIList.BackColor = System.Drawing.Color.WhiteSmoke;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.pnHIList, null);
            this.pnHIList.Name = "pnHIList";
            this.pnHIList.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.None;
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.panel3);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.panel1, null);
            this.panel1.Name = "panel1";
            this.panel1.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.None;
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.label8, null);
            this.label8.FontStyle = System.Drawing.FontStyle.Bold;
            this.label8.ForeColor = System.Drawing.Color.DarkBlue;
            this.label8.Image = null;
            this.label8.Name = "label8";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.label7, null);
            this.label7.FontStyle = System.Drawing.FontStyle.Bold;
            this.label7.ForeColor = System.Drawing.Color.DarkRed;
            this.label7.Image = null;
            this.label7.Name = "label7";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.panel2, null);
            this.panel2.Name = "panel2";
            this.panel2.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.None;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label3);
            this.panel3.Controls.Add(this.label5);
            this.panel3.Controls.Add(this.label4);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Controls.Add(this.label1);
            resources.ApplyResources(this.panel3, "panel3");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.panel3, null);
            this.panel3.Name = "panel3";
            this.panel3.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.None;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.label3, null);
            this.label3.Image = null;
            this.label3.Name = "label3";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.label5, null);
            this.label5.Image = null;
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.label4, null);
            this.label4.Image = null;
            this.label4.Name = "label4";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.label2, null);
            this.label2.Image = null;
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.label1, null);
            this.label1.Image = null;
            this.label1.Name = "label1";
            // 
            // bRefresh
            // 
            resources.ApplyResources(this.bRefresh, "bRefresh");
            this.bRefresh.BorderSize = 3;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.bRefresh, "Refresh wireless HI list");
            this.bRefresh.Name = "bRefresh";
            this.bRefresh.Click += new System.EventHandler(this.bRefresh_Click);
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.BorderSize = 3;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.EdgeSize = new System.Drawing.Size(4, 4);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.buttonOK, "OK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // faLogExtenderProvider1
            // 
            this.faLogExtenderProvider1.Description = "Lists detected wireless HIs";
            // 
            // FormWFDDetection
            // 
            this.CancelButton = this.buttonCancel;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.labelUseSettingsFrom);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this, null);
            this.Name = "FormWFDDetection";
            this.Shown += new System.EventHandler(this.FormWFDDetection_Shown);
            this.Controls.SetChildIndex(this.panelDialogButtons, 0);
            this.Controls.SetChildIndex(this.labelUseSettingsFrom, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.panelDialogButtons.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Stays at its default value until CheckForAssignedHIs finds every connected HI assigned.
        /// </summary>
        public DetectAction Action
        {
            get
            {
                return _detectAction;
            }
        }

        #endregion

        #region Event Handling

        protected override void ScaleControl(System.Drawing.SizeF factor, System.Windows.Forms.BoundsSpecified specified)
        {
            base.ScaleControl(factor, specified);
            // Stored because item controls are recreated on every Init and must be scaled by hand
            // to match the form.
            _factor = factor;            
        }
       
        private void FormWFDDetection_Shown(object sender, EventArgs e)
        {
            // Runs on Shown rather than in the constructor, so _factor already holds the scaling
            // applied to the form.
            Init();
        }
        #endregion

        #region private methods

        /// <summary>
        /// Returns the text before the first ';', so "abc;2" gives "abc" and a string without ';'
        /// comes back whole.
        /// </summary>
        private string GetBaseHIID(string fullHIID)
        {
            if (fullHIID == null) return null;
            string[] split = fullHIID.Split(';');
            return split[0];
        }

        /// <summary>
        /// Takes the product ID of the first connected row that holds this side. With none, it
        /// falls back to the current fitting's HI and switches the warning key, so the message then
        /// speaks of the fitting. Returns "" when neither source gives an ID.
        /// </summary>
        private string GetProductID(Side side)
        {
            string productID = "";
            IHiSelectionInfo hiSelectionInfo = null;
            foreach (WFDHIItemControl hiItem in pnHIList.Controls)
            {
                if (hiItem.IsHiConnected && hiItem.SelectedSide == side)
                {
                    hiSelectionInfo = _hiSelectionInfos[hiItem.DetectInfo.HIID.Id];
                    productID = hiSelectionInfo.ProductID;
                    break;
                }
            }
            
            if(String.IsNullOrEmpty(productID))
            {
               hiSelectionInfo = FittingUtils.GetCurrentHiSelectionInfo(side);
               if(hiSelectionInfo != null)
               {
                _incompatibleMsg = "Msg.HI.NotCompatibleWithFitting";
                productID = hiSelectionInfo.ProductID;
               }
            }
            return productID;
        }

        private bool CheckCompatibility()
        {
            _incompatibleMsg = "Msg.HI.NotCompatible";
            string leftHiProductId = GetProductID(Side.Left);
            string rightHiProductId = GetProductID(Side.Right);
            // Compatible whenever either side has no product ID. For example, left "" and right
            // "B" passes without querying, and only two non-empty IDs reach QueryHICompatibility.
            bool result = !(leftHiProductId != "" && rightHiProductId != "") || 
                           FittingUtils.HiSelectionNode.QueryHICompatibility(leftHiProductId, rightHiProductId);
            return result;
        }

        /// <summary>
        /// Pre-assigns sides before rows are built, and takes each used side out of unusedSides.
        /// The style rule applies only when the patient has no fitting yet. The single-fitting rule
        /// runs only if the style rule matched nothing.
        /// </summary>
        private void ApplyBusinessRules(List<IDetectInfo> detectInfoList, ref Side unusedSides)
        {
            bool matchFound = false;
            // rule supporting sets with different styles
            if (_patient != null && !_patient.HasAnyFitting)
            {
                foreach (IDetectInfo detectInfo in detectInfoList)
                {
                    // Only HIs that report a fitting side still free in unusedSides are
                    // considered, so two HIs claiming the same side do not both get it.
                    if (detectInfo != null && detectInfo.IsDetected && detectInfo.FittingSide != Side.NotSet && unusedSides.Contains(detectInfo.FittingSide))
                    {
                        string hiId = GetBaseHIID(detectInfo.HIID.Id);
                        IHiSelectionInfo selectionInfo = CommonData.FacadeRoot.GetHiNode().GetHiSelectionInfoByFullHIID(hiId);
                        if (selectionInfo.Style <= Style.L16)
                        {
                            detectInfo.AssignedSide = detectInfo.FittingSide;
                            // Masks the taken side out: starting from Both, taking Left leaves
                            // Right.
                            unusedSides = unusedSides & detectInfo.FittingSide.OtherSide;
                            matchFound = true;
                        }
                    }
                }
            }

            // if still no match and there is only one fitted hi
            if (!matchFound)
            {
                int cnt = 0;
                Side fittingSide = Side.NotSet;
                string fittingBaseHiId = "";
                IHiSelectionInfo hiSelectionInfo;
                // Counts how many still-free sides have an HI in the current fitting. The last one
                // found supplies the side and base HIID.
                foreach (Side side in unusedSides)
                {
                    hiSelectionInfo = FittingUtils.GetCurrentHiSelectionInfo(side);
                    if (hiSelectionInfo != null)
                    {
                        cnt++;
                        fittingSide = side;
                        fittingBaseHiId = GetBaseHIID(hiSelectionInfo.HIID);
                    }
                }

                // Only an unambiguous single fitted side is matched, and the loop stops after the
                // first detected HI whose base HIID is equal to it.
                if (cnt == 1)
                {
                    foreach (IDetectInfo detectInfo in detectInfoList)
                    {
                        if (detectInfo != null && detectInfo.IsDetected)
                        {
                            string baseHiId = GetBaseHIID(detectInfo.HIID.Id);
                            if (baseHiId.Equals(fittingBaseHiId))
                            {
                                detectInfo.AssignedSide = fittingSide;
                                unusedSides = unusedSides & fittingSide.OtherSide;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes the match from src, so later stages cannot list the same HI twice. Returns null
        /// when no serial matches.
        /// </summary>
        private IDetectInfo FindDetectInfoBySerial(string serialNumber, List<IDetectInfo> src)
        {
            for (int i = 0; i < src.Count; i++)
            {
                IDetectInfo detectInfo = src[i];
                if (detectInfo.SerialNumber.Equals(serialNumber))
                {
                    src.RemoveAt(i);
                    return detectInfo;
                }
            }
            return null;
        }

        private int SortByDisplayRanking(IDetectInfo di1, IDetectInfo di2)
        {
            IHiSelectionInfo si1 = _hiSelectionInfos[di1.HIID.Id];
            IHiSelectionInfo si2 = _hiSelectionInfos[di2.HIID.Id];
            // Arguments are swapped to sort in descending order: rankings 3 and 5 put the
            // ranking-5 HI first.
            return si2.DisplayRanking.CompareTo(si1.DisplayRanking);
        }

        private WFDHIItemControl NewWFDHIItemControl(IDetectInfo detectInfo)
        {
            WFDHIItemControl hiItem = new WFDHIItemControl(detectInfo, _hiSelectionInfos, _enabledSides);
            AddWFDHIItemControl(hiItem);
            return hiItem;
        }

        private WFDHIItemControl NewWFDHIItemControl(Side side)
        {
            WFDHIItemControl hiItem = new WFDHIItemControl(side, _enabledSides);
            AddWFDHIItemControl(hiItem);
            return hiItem;
        }

        /// <summary>
        /// Only styles and wires the row; Init adds it to pnHIList after the list has been
        /// reversed.
        /// </summary>
        private void AddWFDHIItemControl(WFDHIItemControl hiControl)
        {
            hiControl.Dock = DockStyle.Top;
            hiControl.BackColor = pnHIList.BackColor;
            hiControl.SideClick += OnSideClick;
        }

        /// <summary>
        /// Puts first the HIs whose serial numbers match the patient's stored left and right
        /// models. Each of these is tied to the side it was stored under, and that side is removed
        /// from unusedSides.
        /// </summary>
        private void AddExpectedHIs(List<IDetectInfo> src, List<WFDHIItemControl> dst, ref Side unusedSides)
        {
            if (_patient != null)
            {
                IPersonalData pd = _patient.GetPersonalData();
                foreach (ESide side in Side.Sides)
                {
                    Side iSide = (Side) side;
                    string elrotoSerialNumber = (iSide == Side.Left) ? pd.HiModelLeft.ElrotoSerialNumber : pd.HiModelRight.ElrotoSerialNumber;
                    IDetectInfo detectInfo = FindDetectInfoBySerial(elrotoSerialNumber, src);
                    if (detectInfo != null)
                    {
                        detectInfo.AssignedSide = iSide;
                        WFDHIItemControl hiItem = NewWFDHIItemControl(detectInfo);
                        hiItem.SetAsExpectedHI();
                        dst.Add(hiItem);
                        unusedSides = unusedSides & hiItem.SelectedSide.OtherSide;
                    }
                }
            }
        }

        /// <summary>
        /// The index only moves on when nothing is removed, because RemoveAt shifts the next item
        /// into slot i.
        /// </summary>
        private void AddAssignedHIs(List<IDetectInfo> src, List<WFDHIItemControl> dst)
        { 
            int i = 0;
            while (i < src.Count)
            {
                IDetectInfo detectInfo = src[i];
                if (detectInfo.AssignedSide != Side.NotSet)
                {
                    WFDHIItemControl hiItem = NewWFDHIItemControl(detectInfo);
                    dst.Add(hiItem);
                    src.RemoveAt(i);

                }
                else
                {
                    i++;
                }
            }
        }

        /// <summary>
        /// Rows whose product ID equals the current fitting's left or right product, kept in
        /// detection order. It reads the patient from FittingUtils, not from _patient.
        /// </summary>
        private void AddSameModelHIs(List<IDetectInfo> src, List<WFDHIItemControl> dst)
        {
            ICurrentPatient patient = FittingUtils.CurrentPatient;
            if (patient != null && patient.HasAnyFitting)
            {
                ICurrentHiNode currentHi = patient.GetCurrentHiNode();
                if (currentHi != null)
                {
                    string leftHiProductID = currentHi.GetHiProductID(Side.Left);
                    string rightHiProductID = currentHi.GetHiProductID(Side.Right);
                    int i = 0;
                    while (i < src.Count)
                    {
                        IDetectInfo detectInfo = src[i];
                        IHiSelectionInfo hiSelectionInfo = _hiSelectionInfos[detectInfo.HIID.Id];
                        if (hiSelectionInfo.ProductID == leftHiProductID || hiSelectionInfo.ProductID == rightHiProductID)
                        {
                            WFDHIItemControl hiItem = NewWFDHIItemControl(detectInfo);
                            dst.Add(hiItem);
                            src.RemoveAt(i);
                        }
                        else
                        {
                            i++;
                        }
                    }
                }
            }
        }

        private void AddOtherHIs(List<IDetectInfo> src, List<WFDHIItemControl> dst)
        {
            // Whatever earlier stages left is shown by descending display ranking.
            if (src.Count > 1)
            {
                src.Sort(SortByDisplayRanking);
            }
            foreach (IDetectInfo detectInfo in src)
            {
                WFDHIItemControl hiItem = NewWFDHIItemControl(detectInfo);
                dst.Add(hiItem);
            }
        }

        private void Init()
        {
            if (_patient == null)
            {
              _patient = FittingUtils.CurrentPatient;  
            }

            if (_wfdDetection != null)
            {
                // Manual detection shows the accept/read choice and hides OK; automatic detection
                // shows only OK.
                buttonOK.Visible = !_wfdDetection.IsManualDetect;
                buttonAcceptHi.Visible = _wfdDetection.IsManualDetect; ;
                buttonReadHi.Visible = _wfdDetection.IsManualDetect;
                labelUseSettingsFrom.Visible = _wfdDetection.IsManualDetect;

                WFDHIItemControl unassignedHIControl;
                List<IDetectInfo> normalDetectInfos = new List<IDetectInfo>();

                if (_wfdDetection.DetectInfos != null)
                {
                    foreach (IDetectInfo detectInfo in _wfdDetection.DetectInfos)
                    {
                        if (detectInfo.IsDetected)
                        {
                            // skip all HIs that are already used by another application e.g. TBS scaling
                            try
                            {
                                // OpenExisting throws when no mutex with that name exists. Any
                                // exception is therefore read as the HI being free, and success
                                // means it is skipped.
                                Mutex mutex = Mutex.OpenExisting(detectInfo.ConnectionId.ToString());
                                mutex.Close();
                                // HI is used by another application
                                continue;
                            }
                            catch { /* exception tells us that no one else is using the HI*/ }
                                                        
                            // get selection info for current fitting or for factory setting (first detection)
                            string fullHIID = (detectInfo.HIID == null ? null : detectInfo.HIID.Id);
                            if (fullHIID == null) continue; // no HIID, so no selection info can be found
                            if (!_hiSelectionInfos.ContainsKey(fullHIID))
                            {
                                IHiSelectionInfo hiSelectionInfo = CommonData.HiNode.GetHiSelectionInfoByFullHIID(fullHIID);
                                // Caches the lookup only when it returns info, so the same HIID is
                                // looked up again on a later refresh.
                                if (hiSelectionInfo == null) continue; // reject weird impossible HIs
                                _hiSelectionInfos.Add(detectInfo.HIID.Id, hiSelectionInfo);
                            }
                            // Clears any side left from an earlier Init, so assignments are
                            // rebuilt from scratch on each refresh.
                            detectInfo.AssignedSide = Side.NotSet;
                            normalDetectInfos.Add(detectInfo);
                        }
                    }
                }

                if (normalDetectInfos.Count > 2)
                {
                    // With more than two HIs in range no side can be offered, and
                    // UpdateButtonStates will report too many HIs.
                    _enabledSides = Side.NotSet;
                }
                else
                {
                    _enabledSides = _wfdDetection.EnabledSides;
                }
                // Order matters: expected HIs and business rules must claim sides before
                // AddAssignedHIs collects the rows that received them.
                Side unusedSides = Side.Both;
                List<WFDHIItemControl> hiItemControls = new List<WFDHIItemControl>();
                AddExpectedHIs(normalDetectInfos, hiItemControls, ref unusedSides);
                ApplyBusinessRules(normalDetectInfos, ref unusedSides);
                AddAssignedHIs(normalDetectInfos, hiItemControls);
                AddSameModelHIs(normalDetectInfos, hiItemControls);
                AddOtherHIs(normalDetectInfos, hiItemControls);

                // The empty slot offers whatever sides no detected HI has taken, such as Right
                // when only a left HI was matched.
                unassignedHIControl = NewWFDHIItemControl(unusedSides);

                hiItemControls.Add(unassignedHIControl);  
                
                //add to control                              
                hiItemControls.Reverse();
                pnHIList.Controls.Clear();
                foreach (WFDHIItemControl control in hiItemControls)
                {
                    control.Scale(_factor);
                    pnHIList.Controls.Add(control);
                }
            }
            UpdateButtonStates();
        }

        /// <summary>
        /// Logs the chosen action, then every connected row with its index, side, serial and model.
        /// It closes with OK only when all connected rows have a side; otherwise it shows a warning
        /// and the dialog stays open.
        /// </summary>
        private void CheckForAssignedHIs(DetectAction action)
        {
            int cnt = 0;
            int cntAssigned = 0;
            int index = 0;
            // log when buttons Use iPFG or Read from HI are clicked
            FALogHelper.TraceCommand(this, "WFDDetection", null, "DetectAction", action);
            foreach (WFDHIItemControl control in pnHIList.Controls)
            {
                if (control.IsHiConnected)
                {
                    cnt++;
                    if (control.SelectedSide != Side.NotSet)
                    {
                        cntAssigned++;
                    }
                    IDictionary<string, object> messageParts = new Dictionary<string, object>();
                    messageParts.Add("Index", index);
                    messageParts.Add("Side", control.DetectInfo.AssignedSide);
                    messageParts.Add("SerialNumber", control.DetectInfo.SerialNumber);
                    messageParts.Add("HiModel", control.HiModel);
                    FALogHelper.TraceCommand(this, "AssignedHI", null, messageParts);
                    index++;
                }
            }

            if (cnt == cntAssigned)
            {
                _detectAction = action;
                // Setting DialogResult on a modal form closes it, so the return keeps the warning
                // code from running.
                DialogResult = DialogResult.OK;
                return;
            }
            
            // Manual detection, or both sides enabled, means the user still has to assign a side.
            // Otherwise the extra HI is treated as one that should be taken out of range.
            if (_wfdDetection.IsManualDetect || _enabledSides == Side.Both)
            {
                labelWarning.Text = GuiStrings.GetString("Msg.WFD.NotAllHIAssigned");
            }
            else
            {
                labelWarning.Text = GuiStrings.GetString("Msg.WFD.RemoveHIOutOfRange");
            }
            labelWarning.Visible = true;            
        }

        /// <summary>
        /// Allows at most three rows, which is two HIs plus the empty slot. The first connected row
        /// that has a side triggers one compatibility check for both sides. With no such row the
        /// buttons stay disabled and no warning is shown.
        /// </summary>
        private void UpdateButtonStates()
        {
            string errorMsg = null;
            bool enableButtons = false;
            if (pnHIList.Controls.Count <= 3)
            {
                foreach (WFDHIItemControl control in pnHIList.Controls)
                {
                    if (control.DetectInfo.IsConnected && control.SelectedSide != Side.NotSet)
                    {
                        if (CheckCompatibility())
                        {
                            enableButtons = true;
                        }
                        else
                        {
                            errorMsg = GuiStrings.GetString(_incompatibleMsg);
                        }
                        break;
                    }
                }
            }
            else
            {
                errorMsg = GuiStrings.GetString("Msg.WFD.TooManyHIInRange");
            }
            labelWarning.Text = errorMsg;
            labelWarning.Visible = (errorMsg != null);
            buttonAcceptHi.Enabled = enableButtons;
            buttonReadHi.Enabled = enableButtons;
            buttonOK.Enabled = enableButtons;
        }

        /// <summary>
        /// Keeps the two sides apart: the side opposite the clicked one goes to the first other
        /// connected row. Later connected rows are cleared to NotSet. The empty slot gets the
        /// opposite side only if no connected row took it.
        /// </summary>
        private void OnSideClick(object sender, SideClickEventArgs e)
        {
            Side newSide = Side.NotSet;
            // A click on the empty slot leaves newSide NotSet, so connected rows other than the
            // sender are cleared.
            if (((WFDHIItemControl)sender).IsHiDetected)
            {
                newSide = e.SelectedSide.OtherSide;
            }
            
            WFDHIItemControl unassignedControl = null;
            foreach (WFDHIItemControl control in pnHIList.Controls)
            {
                if (control != sender)
                {
                    // If the opposite side is Both, connected rows fall through and are deselected
                    // instead of being given a side.
                    if (newSide != Side.Both && control.IsHiConnected)
                    {
                        control.SelectedSide = newSide;
                        newSide = Side.NotSet;
                    }
                    else
                    {
                        if (!control.IsHiDetected)
                        {
                            unassignedControl = control;
                        }
                        else
                        {
                            control.DeselectSide(e);
                        }
                    }
                }
            }

            if (unassignedControl != null)
            {
                unassignedControl.SelectedSide = newSide;
            }
            UpdateButtonStates();
        }
        
        #endregion private methods

        #region buttons' clicked events

        private void buttonOK_Click(object sender, EventArgs e)
        {
            CheckForAssignedHIs(DetectAction.Nothing);
        }

        private void buttonReadHi_Click(object sender, EventArgs e)
        {
            CheckForAssignedHIs(DetectAction.AcceptFromHI);
        }
        
        private void buttonAcceptHi_Click(object sender, EventArgs e)
        {
            CheckForAssignedHIs(DetectAction.Accept);
        }

        private void bRefresh_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // The panel is emptied before the device query, so the rows are gone even if the
                // query fails. The finally block still restores the cursor.
                pnHIList.Controls.Clear();
                // refresh detect infos to make sure we detected a virgini HI
                IDetectInfoCollection detectInfos = CommonData.FacadeRoot.GetHiNode().GetHIListFromDevice(FittingDevice.Wireless);
                _wfdDetection.DetectInfos = detectInfos;
                Init();
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
       
        

        #endregion
    }
}
